/*
 * Builds glyph libraries and searches them to recognize characters by shape. char_lattice_list
 * draws code page 936 characters in one font into 32x32 black and white lattices with initword. It
 * keeps every glyph in charlist, keeps digit and letter glyphs in extra lists, and scores an
 * unknown lattice against them with up to three similarity methods in turn. The add, delete and
 * clear methods raise its change flag, and only a reported save or a load that read bytes lowers
 * it. char_lattice_lists holds several such lists saved under a version mark and picks bestlist
 * for a sample of glyphs. personchangechar saves an extra glyph list that findsimilarmethod1
 * searches after charlist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Compression;
using System.Drawing;


namespace orc_getchars
{
    /// <summary>
    /// Holds one rendering of a single character per font and two size parameters, and ranks the
    /// renderings by how similar each is to a sample lattice.
    /// </summary>
    public class char_lattice_singlestylelist
    {
        /// <summary>
        /// Orders higher similar values first. Scores are scaled by 10000 and truncated, so 0.91234
        /// becomes 9123 and 0.9 becomes 9000. 9000 - 9123 is negative, which puts the 0.91234 item
        /// earlier. Scores that truncate to the same integer compare equal.
        /// </summary>
        private int comparebysimilar(char_lattice_singlestyle x, char_lattice_singlestyle y)
        {
            int cx= (int)(x.similar * 10000);
            int cy = (int)(y.similar * 10000);

            return cy-cx;
        }
        /// <summary>
        /// Rebuilds lists from scratch for one character. Each font family is tried with i from 10
        /// to 20 and j*10 from 100 to 240, which is up to 11 × 15 = 165 candidates per font. Any
        /// combination whose constructor throws is left out without notice, so the final count
        /// depends on which combinations succeed.
        /// </summary>
        public void init(char word)
        {
            lists.Clear();

            char_lattice_singlestyle temp;

            System.Drawing.Text.InstalledFontCollection fonts = new System.Drawing.Text.InstalledFontCollection();
            
            foreach (System.Drawing.FontFamily font in fonts.Families)
            {
                // Families whose name contains this character are skipped entirely.
                if (font.Name.IndexOf("繁") >= 0) continue;

                for (int i = 10; i <= 20; i++)
                {

                    for (int j = 10; j < 25; j++)
                    {

                        try
                        {
                            temp = new char_lattice_singlestyle(font.Name, i, j * 10, word);
                            lists.Add(temp);
                        }
                        catch { }
                    }
                }
            }
        }
        /// <summary>
        /// Scores each candidate against compare through similarchar, with a new pointnumindex for
        /// each one. It then sorts lists by each candidate's similar value, highest first.
        /// </summary>
        public void similar(char_lattice compare)
        {
            pointnumindex numindex = null;
            foreach (char_lattice_singlestyle a in lists)
            {
                numindex = new pointnumindex();
                a.similarchar(compare, numindex);
            }

            lists.Sort(comparebysimilar);
        }
        /// <summary>
        /// Filled in the font, i and j loop order by init until similar reorders it.
        /// </summary>
        public List<char_lattice_singlestyle> lists = new List<char_lattice_singlestyle>();
    }
    /// <summary>
    /// Glyph library for one font and size. charlist is the full set. charlistnum and charlistchar
    /// hold the glyphs that the digit and letter searches use. findstore and wordstore are
    /// dictionaries keyed by the hex string of a lattice.
    /// </summary>
    public class char_lattice_list
    {
        /// <summary>
        /// Adds a glyph to charlist. If the letter or digit list already holds a glyph for the same
        /// character, the first such entry is replaced by this one, which moves to the end of that
        /// list. The break after each swap is required, because the list was changed inside foreach
        /// and a further step of the loop would throw.
        /// </summary>
        public void addsingle(char_lattice single)
        {
            if (single!=null) charlist.Add(single);
            foreach (char_lattice a in charlistchar)
            {
                if (a.showchar() == single.showchar())
                {
                    charlistchar.Remove(a);
                    charlistchar.Add(single);

                    break;
                }
            }
            foreach (char_lattice a in charlistnum)
            {
                if (a.showchar() == single.showchar())
                {
                    charlistnum.Remove(a);
                    charlistnum.Add(single);
                    break;
                }
            }
           change = true;
        }
        /// <summary>
        /// Adds only to the digit list and leaves charlist untouched, so initword also calls
        /// addsingle for each digit.
        /// </summary>
        public void addnumsingle(char_lattice single)
        {
            if (single != null) charlistnum.Add(single);
            change = true;
        }
        /// <summary>
        /// Adds only to the letter list; charlist is not touched.
        /// </summary>
        public void addcharsingle(char_lattice single)
        {
            if (single != null) charlistchar.Add(single);

            change = true;
        }
        /// <summary>
        /// Returns the character of the charlist glyph at index i. Any index outside 0..Count-1
        /// gives a space.
        /// </summary>
        public char showchar(int i)
        {
            if (i >= 0 && i < charlist.Count)
            {
                return charlist[i].showchar();
            }
            return ' ';
        }
        /// <summary>
        /// Searches charlist from the end, so the match with the highest index is returned. Every
        /// other glyph with the same character is removed from charlist, leaving at most one, and
        /// change is not raised for these removals. For entries [a0, b, a1] and 'a', it returns a1
        /// and removes a0. It returns null when nothing matches.
        /// </summary>
        public char_lattice findchar(char temp)
        {
            char_lattice findone=null;
            for (int i = charlist.Count-1; i >=0; i--)
            {
                if (charlist[i].showchar() == temp)
                {
                    if (findone == null) findone = charlist[i];
                    else
                    {
                        charlist.RemoveAt(i);                  
                    }
                }
            }
            
            return findone;
        }
        /// <summary>
        /// Removes only the first glyph with that character and raises change. When nothing
        /// matches, the list and change stay as they were. Returning right after Remove keeps the
        /// loop off the shifted indices.
        /// </summary>
        public void delchar(char temp)
        {
           
            for (int i = 0; i < charlist.Count; i++)
            {
                if (charlist[i].showchar() == temp)
                {
                    change=true;
                    charlist.Remove(charlist[i]);
                    return;
                }
            }
        }
        public int showcount()
        {
            return charlist.Count;
        }
        public int shownumcount()
        {
            return charlistnum.Count;
        }
        public int showcharcount()
        {
            return charlistchar.Count;
        }
        /// <summary>
        /// Empties all three glyph lists and findstore, and zeroes maxwidth and maxheight so that
        /// init can rebuild them as maxima over the loaded glyphs.
        /// </summary>
        public void clear()
        {
            maxwidth = 0;
            maxheight = 0;
            charlist.Clear();
            charlistnum.Clear();
            charlistchar.Clear();
            findstore.Clear();
            change = true;
        }
         /// <summary>
         /// Drops only the digit and letter lists; charlist keeps all its glyphs.
         /// </summary>
         public void clearnumchar()
        {
            charlistnum.Clear();
            charlistchar.Clear();
            change = true;
        }
        /// <summary>
        /// True after any add, delete or clear since the last reported save or the last file load.
        /// </summary>
        public bool showneedsave()
        {
            return change;
        }
      
        /// <summary>
        /// Writes one "charlist", "charlistnum" or "charlistchar" entry per glyph in list order,
        /// one "findstore" entry per stored result, the font name in code page 936, and three
        /// settings. init finds entries by these key names, so renaming a key stops existing files
        /// from loading. A glyph held in both charlist and a digit or letter list is written twice,
        /// and init reads it back as two separate objects. maxwidth, maxheight and wordstore are
        /// not written; init rebuilds them from the charlist entries.
        /// </summary>
        public byte[] madetobyte()
        {

            dalridor.belnelix_classsave_function saves = new dalridor.belnelix_classsave_function();
            for (int i = 0; i < charlist.Count; i++)
            {
                saves.addsingle("charlist", charlist[i].madetobyte());
            }
            for (int i = 0; i < charlistnum.Count; i++)
            {
                saves.addsingle("charlistnum", charlistnum[i].madetobyte());
            }
            for (int i = 0; i < charlistchar.Count; i++)
            {
                saves.addsingle("charlistchar", charlistchar[i].madetobyte());
            }
            foreach (System.Collections.Generic.KeyValuePair<string, singleresult> csp in findstore)
            {
                saves.addsingle("findstore", csp.Value.madetobyte());
            }
            saves.addsingle("wordstyle", System.Text.Encoding.GetEncoding(936).GetBytes(wordstyle));
            saves.addsingle("wordsize", BitConverter.GetBytes(wordsize));
            saves.addsingle("dealwithlongline", BitConverter.GetBytes(dealwithlongline));
            saves.addsingle("minpass", BitConverter.GetBytes(minpass));
           return saves.makebyte();
        }
        /// <summary>
        /// Writes each byte as two uppercase hex digits, so {0x0A, 0xFF} gives "0AFF". The result
        /// keys wordstore and findstore, so two lattices share a key only when their bytes are
        /// identical.
        /// </summary>
        public static string bytetostr(byte[] bytes)
        {
            StringBuilder sb = new StringBuilder();

            foreach (byte bt in bytes)
                sb.Append(bt.ToString("X2"));

            return sb.ToString();
        }
        /// <summary>
        /// Restores a list from madetobyte output. It clears first, then reads each group by
        /// calling find again from one past the previous hit until it returns -1. Entries whose
        /// init fails are skipped. It returns false when wordstyle or wordsize is missing, but
        /// everything found is still loaded. A missing yuzhi, dealwithlongline or minpass falls
        /// back to 170, 0 or 0.7.
        /// </summary>
        public bool init(byte[] con)
        {
            charstore mid= new charstore();
            bool result = true;
            // clear zeroes maxwidth and maxheight, so the loop below leaves them at the largest
            // loaded size. Glyphs with show_weight 20 and 28 give maxwidth 28.
            this.clear();
            

            dalridor.belnelix_classsave_function hkwcon = new dalridor.belnelix_classsave_function();
            hkwcon.initfrombyte(con );
            int beg = 0;
            int pos=hkwcon.find("charlist", beg);
            char_lattice one;
            string key;

            while (pos >= 0)
            {
                one = new char_lattice();
                if (one.init(hkwcon.savelist[pos].con,mid ))
                {
                    charlist.Add(one);
                    if (maxwidth < one.show_weight())
                    {
                        maxwidth = one.show_weight();
                    }
                    if (maxheight < one.show_height())
                    {
                        maxheight = one.show_height();
                    }
                    // The first glyph with a given lattice key sets its character in wordstore. If
                    // building the key throws, for example on a null lattice, the error is written
                    // to the console and the glyph stays in charlist.
                    try
                    {
                        key = bytetostr(one.lattice);
                        if (wordstore.ContainsKey(key) == false)
                        {
                            wordstore.Add(key, one.showchar().ToString());
                        }

                    }
                    catch (Exception err)
                    {
                        Console.WriteLine(err.StackTrace);
                        Console.WriteLine(err.Message);
                    }
                }
                beg = pos + 1;
                pos = hkwcon.find("charlist", beg);
            }
            //载入数字
            beg = 0;
            pos = hkwcon.find("charlistnum", beg);
            while (pos >= 0)
            {
                one = new char_lattice();
                if (one.init(hkwcon.savelist[pos].con,mid))
                {
                    charlistnum.Add(one);
                }
 
                beg = pos + 1;
                pos = hkwcon.find("charlistnum", beg);
            }
            //载入字母
            beg = 0;
            pos = hkwcon.find("charlistchar", beg);
            while (pos >= 0)
            {
                one = new char_lattice();
                if (one.init(hkwcon.savelist[pos].con, mid))
                {
                    charlistchar.Add(one);
                }

                beg = pos + 1;
                pos = hkwcon.find("charlistchar", beg);
            }
            singleresult singles;
            beg = 0;
            pos = hkwcon.find("findstore", beg);
            while (pos >= 0)
            {
                singles=new singleresult();
                if (singles.init(hkwcon.savelist[pos].con))
                {
                    // Each findstore entry is keyed by the hex string of its own lattice.
                    key = bytetostr(singles.lattice);
                    findstore.Add(key, singles);
                }
                beg = pos + 1;
                pos = hkwcon.find("findstore", beg);
            }
            // wordstyle and wordsize are the only entries whose absence makes init return false.
            pos = hkwcon.find("wordstyle", 0);
            if (pos == -1)
            {
                result = false;
            }
            else
            {
                this.wordstyle = System.Text.Encoding.GetEncoding(936).GetString(hkwcon.savelist[pos].con);  
            }

            pos = hkwcon.find("wordsize", 0);
            if (pos == -1)
            {
                result = false;
            }
            else
            {
                this.wordsize = System.BitConverter.ToChar(hkwcon.savelist[pos].con, 0);

               
            }
            pos = hkwcon.find("yuzhi", 0);
            if (pos == -1)
            {
                yuzhi = 170;
            }
            else
            {
                yuzhi = System.BitConverter.ToInt32(hkwcon.savelist[pos].con,0);

            }
            pos = hkwcon.find("dealwithlongline", 0);
            if (pos == -1)
            {
                dealwithlongline = 0;
            }
            else
            {
                dealwithlongline = System.BitConverter.ToInt32(hkwcon.savelist[pos].con, 0);
    
            }
            pos = hkwcon.find("minpass", 0);
            if (pos == -1)
            {
                minpass = 0.7;
            }
            else
            {
                minpass = System.BitConverter.ToDouble(hkwcon.savelist[pos].con, 0);
            }

            return result;
        }
        /// <summary>
        /// Returns false only when no bytes were read; the result of init is ignored. change is
        /// cleared afterwards because the clear inside init raised it.
        /// </summary>
        public bool loadfromfile(string filename)
        {
            byte[] temp = dalridor.belnelix_classsave_function.loadtofile(filename );
            if (temp == null) return false;
            init(temp);
            change = false;
            return true;
        }
         /// <summary>
         /// Same as loadfromfile, for the compressed file format.
         /// </summary>
         public bool loadfromfile_Compress(string filename)
        {
             byte[] temp = dalridor.belnelix_classsave_function.loadtofile_Compress(filename );
            if (temp == null) return false;
            init(temp);
            change = false;
            return true;
        }
        /// <summary>
        /// change is cleared only when the write reports success, so after a failed save
        /// showneedsave stays true.
        /// </summary>
        public bool savetofile(string filename)
        {
            bool result = dalridor.belnelix_classsave_function.savetofile(filename, madetobyte());
            if (result == true) change = false;
            return result;
        }
        public bool savetofile_Compress(string filename)
        {
            // The same madetobyte content is saved through the compressed writer.
            bool result = dalridor.belnelix_classsave_function.savefile_Compress (filename, madetobyte(),1);
            if (result == true) change = false;
            return result;
        }
         /// <summary>
         /// Finds the glyph most similar to findlattice. minfloat works both ways: the caller's
         /// value is a floor a score must beat, and on return it holds the best score found.
         /// charlist and then personchangechar each get similarityface, followed by
         /// similaritymalposition and similarity_oppositionmalposition only while the best score is
         /// still below 0.85. It returns null when nothing beat the starting floor.
         /// </summary>
         public char_lattice findsimilarmethod1(char_lattice findlattice, ref int similarnum, ref double minfloat, pointnumindex numindex, List<char_lattice> personchangechar)
        {
            char_lattice bestchar = null;
            double xishu;
            foreach (char_lattice aa in charlist)
            {
               xishu = aa.similarityface(findlattice, ref similarnum, numindex);
               if (xishu > minfloat)
               {
                   minfloat = xishu;
                   bestchar = aa;
               }
               // Once a face score passes 0.98, the rest of charlist is skipped, so a later glyph
               // with a higher score is never seen.
               if (xishu > 0.98) break;
            }
            // The shifted comparisons run only while the best score is under 0.85. A best face
            // score of 0.9 skips both later passes. Because minfloat has already been raised, a
            // later pass replaces bestchar only with a strictly higher score.
            if (minfloat < 0.85)
            {
                foreach (char_lattice aa in charlist)
                {
                    xishu = aa.similaritymalposition (findlattice, ref similarnum, numindex);
                    if (xishu > minfloat)
                    {
                        minfloat = xishu;
                        bestchar = aa;
                    }
                    if (xishu > 0.85) break;
                }
            }
            if (minfloat < 0.85)
            {
                foreach (char_lattice aa in charlist)
                {
                    xishu = aa.similarity_oppositionmalposition(findlattice, ref similarnum, numindex);
                    if (xishu > minfloat)
                    {
                        minfloat = xishu;
                        bestchar = aa;
                    }
                    if (xishu > 0.85) break;
                }
            }


            // personchangechar is searched even after charlist gave a high score. Its glyphs
            // replace bestchar only with a strictly higher score, and its later passes use the
            // same 0.85 gate on the overall best.
            foreach (char_lattice aa in personchangechar)
            {
               xishu = aa.similarityface(findlattice, ref similarnum, numindex);
               if (xishu > minfloat)
               {
                   minfloat = xishu;
                   bestchar = aa;
               }
                 if (xishu > 0.98) break;
            }
            if (minfloat < 0.85)
            {
            foreach (char_lattice aa in personchangechar)
            {
                    xishu = aa.similaritymalposition(findlattice, ref similarnum, numindex);
                    if (xishu > minfloat)
                    {
                        minfloat = xishu;
                        bestchar = aa;
                    }
                     if (xishu > 0.85) break;
            }
            }
            if (minfloat < 0.85)
            {
                foreach (char_lattice aa in personchangechar)
                {
                    xishu = aa.similarity_oppositionmalposition(findlattice, ref similarnum, numindex);
                    if (xishu > minfloat)
                    {
                        minfloat = xishu;
                        bestchar = aa;
                    }
                    if (xishu > 0.85) break;
                }
            }
            return bestchar;
        }
        /// <summary>
        /// Matches against the digit list only. The floor is 0.69, so a result needs a score above
        /// it. The early stop and the gate for the shifted passes are both 0.9. A found glyph's
        /// score is added to similar, so repeated calls add up a total; on null, similar is
        /// unchanged.
        /// </summary>
        public char_lattice findsimilarnum(char_lattice findlattice, ref int similarnum, pointnumindex numindex, ref double similar)
        {
            char_lattice bestchar = null;
            double maxfloat=0.69;
            double xishu;
            foreach (char_lattice aa in charlistnum)
            {
               xishu = aa.similarityface(findlattice, ref similarnum, numindex);
               if (xishu > maxfloat)
               {
                   maxfloat = xishu;
                   bestchar = aa;
               }
               if (xishu > 0.9) break;
            }
            if (maxfloat < 0.9)
            {
                foreach (char_lattice aa in charlistnum)
                {
                    xishu = aa.similaritymalposition(findlattice, ref similarnum, numindex);
                    if (xishu > maxfloat)
                    {
                        maxfloat = xishu;
                        bestchar = aa;
                    }
                    if (xishu > 0.9) break;
                }
            }
            if (maxfloat < 0.9)
            {
                foreach (char_lattice aa in charlistnum)
                {
                    xishu = aa.similarity_oppositionmalposition(findlattice, ref similarnum, numindex);
                    if (xishu > maxfloat)
                    {
                        maxfloat = xishu;
                        bestchar = aa;
                    }
                    if (xishu > 0.9) break;
                }
            }
           if (bestchar != null)
           {
               similar = similar + maxfloat;
           }
            return bestchar;
        }
        /// <summary>
        /// Same search as findsimilarnum but over the letter list, with the early stop and gate at
        /// 0.95 and the same 0.69 floor.
        /// </summary>
        public char_lattice findsimilarchar(char_lattice findlattice, ref int similarnum,   pointnumindex numindex, ref double similar)
        {
            char_lattice bestchar = null;
            double maxfloat = 0.69;
            double xishu;
            foreach (char_lattice aa in charlistchar)
            {
               xishu = aa.similarityface(findlattice, ref similarnum, numindex);
               if (xishu > maxfloat)
               {
                   maxfloat = xishu;
                   bestchar = aa;
               }
                 if (xishu > 0.95) break;
            }
            if (maxfloat < 0.95)
            {
            foreach (char_lattice aa in charlistchar)
            {
                xishu = aa.similaritymalposition(findlattice, ref similarnum, numindex);
                if (xishu > maxfloat)
                {
                    maxfloat = xishu;
                    bestchar = aa;
                }
                  if (xishu > 0.95) break;
            }
            }
            if (maxfloat < 0.95)
            {
                foreach (char_lattice aa in charlistchar)
                {
                    xishu = aa.similarity_oppositionmalposition(findlattice, ref similarnum, numindex);
                    if (xishu > maxfloat)
                    {
                        maxfloat = xishu;
                        bestchar = aa;
                    }
                    if (xishu > 0.95) break;
                }
            }
            if (bestchar != null)
            {
                similar = similar + maxfloat;
            }
            return bestchar;
        }
        /// <summary>
        /// Draws word_style at this list's wordsize and yuzhi, then appends each glyph whose
        /// character charlist lacks. Each findchar call also removes duplicate characters from
        /// charlist. Glyphs appended here do not raise change.
        /// </summary>
        public void supplyword(string word_style)
        {
            char_lattice_list word = new char_lattice_list();
            word.initword(word_style, this.wordsize, this.yuzhi);
            foreach (char_lattice aa in word.charlist)
            {
                if (findchar(aa.showchar()) != null) continue;
                this.charlist.Add(aa);
            }
        }
    /// <summary>
    /// Fills the list by drawing each two-byte code page 936 code in three ranges at the origin of
    /// a 32x32 bitmap. Each drawing becomes a black and white lattice, with yuzhi as the gray
    /// cutoff. The first range uses lead bytes 0xB0 to 0xF7 with trail bytes 0xA1 to 0xFE. The
    /// later two use the single lead bytes 0xA1 and 0xA3, rename or skip some characters, and the
    /// 0xA3 row also feeds the digit and letter lists. Glyphs go through addsingle, so change is
    /// raised.
    /// </summary>
    public void initword(string style, int size, int in_yuzhi)
    {
        wordstyle = style;
        wordsize = size;
        yuzhi = in_yuzhi;

        charstore word_lattice = new charstore();
        // The size 32x32 matches the fixed y*32+x2 indexing below, so the two must change
        // together.
        Bitmap bmpImage = new Bitmap(32, 32);
        Graphics g = Graphics.FromImage(bmpImage);
        Font f = new Font(wordstyle, wordsize);
        SolidBrush br = new SolidBrush(Color.Black);
        PointF p = new PointF(0, 0);
        byte ui;
        byte c;
        byte[] s;

        for (ui = 0xb0; ui < 0xf8; ui++)
        {
            for (c = 0xa1; c < 0xff; c++)
            {
                // Clearing to white before each draw keeps the previous glyph's pixels out of this
                // one.
                g.Clear(Color.White);
                s = new byte[2];
                Array.Clear(s, 0, 2);
                s[0] = ui;
                s[1] = c;

                string testcharstring = System.Text.Encoding.GetEncoding(936).GetString(s);
                // Codes that decode to a single space are not drawn.
                if (testcharstring == " ") continue;
                char x = testcharstring[0];
                if (x == 20022) continue;
                g.DrawString(testcharstring, f, br, p);

                int len = bmpImage.Size.Width * bmpImage.Size.Height;
                byte[] rgbValues = new byte[len];
                Array.Clear(rgbValues, 0, len);


                Rectangle rect = new Rectangle(0, 0, bmpImage.Size.Width, bmpImage.Size.Height);
                // Locking as Format24bppRgb gives 3 bytes per pixel whatever the bitmap's own
                // format. The bytes are copied out and the bits unlocked before they are read.
                System.Drawing.Imaging.BitmapData bmpData = bmpImage.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);


                int grayindex = 0;
                int stride = bmpData.Stride;
                // Stride is rounded up to a multiple of 4 bytes, and rowpadding is the unused tail
                // of each row. For width 32 it is 96 - 96 = 0; a width of 30 would give stride 92
                // and padding 2.
                int rowpadding = stride - bmpData.Width * 3;

                IntPtr ptr = bmpData.Scan0;

                int numBytes = bmpData.Stride * bmpImage.Size.Height;
                byte[] rgbValues2 = new byte[numBytes];

                System.Runtime.InteropServices.Marshal.Copy(ptr, rgbValues2, 0, numBytes);
                bmpImage.UnlockBits(bmpData);

                int byteindex =0;

                for (int y = 0; y < bmpData.Height; y++)
                {

                    for (int x2 = 0; x2 < bmpData.Width; x2++)
                    {
                        byte blue = rgbValues2[byteindex];
                        byteindex++;
                        byte green = rgbValues2[byteindex];
                        byteindex++;
                        byte red = rgbValues2[byteindex];
                        byteindex++;
                        // In Format24bppRgb memory the bytes run blue, green, red, so the 0.299
                        // weight lands on red, the third byte of each pixel.
                        rgbValues[grayindex] = (byte)(0.299 * red + 0.587 * green + 0.114 * blue);
                        
                        // The weights sum to 1, so gray stays within 0 to 255 and the cast cannot
                        // wrap. Values above yuzhi become white (255) and the rest black (0). With
                        // yuzhi 170, a gray of 200 counts as background and 100 as ink.
                        if (rgbValues[grayindex] > yuzhi) rgbValues[grayindex] = 255;
                        else rgbValues[grayindex] = 0;
                        grayindex++;
                    }
                    // Skips the row's padding bytes so that byteindex starts the next row at its
                    // first pixel.
                    byteindex += rowpadding;
                }
                char_lattice temp = new char_lattice();
               
                int inknum = 0;
                // word_lattice is reused for every code, so it is cleared before this glyph's
                // black pixels are marked.
                word_lattice.clear();
                for (int y = 0; y < 32; y++)
                {
                    for (int x2 = 0; x2 < 32; x2++)
                    {
                        if (rgbValues[y * 32 + x2] == 0)
                        {
                            word_lattice.change_black(x2, y);
                            inknum++;
                        }
                    }
                }
                temp.putter(word_lattice );
                temp.changechar(testcharstring[0]);
                // inknum counts ink pixels. A code the font draws as nothing produces no glyph.
                if (inknum > 0)  addsingle(temp);
            }
        }
        // Lead byte 0xA1 with trail bytes 0xA2 to 0xFE. Here several specific decoded values are
        // replaced with another character or dropped before the glyph is stored.
        for (ui = 0xa1; ui <= 0xa1; ui++)
        {
            for (c = 0xa2; c < 0xff; c++)
            {
                g.Clear(Color.White);
                s = new byte[2];
                Array.Clear(s, 0, 2);
                s[0] = ui;
                s[1] = c;

                string testcharstring = System.Text.Encoding.GetEncoding(936).GetString(s);
                if (testcharstring == " ") continue;


                g.DrawString(testcharstring, f, br, p);
                int len = bmpImage.Size.Width * bmpImage.Size.Height;
                byte[] rgbValues = new byte[len];
                Array.Clear(rgbValues, 0, len);


                Rectangle rect = new Rectangle(0, 0, bmpImage.Size.Width, bmpImage.Size.Height);
                System.Drawing.Imaging.BitmapData bmpData = bmpImage.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);


                int grayindex = 0;
                int stride = bmpData.Stride;
                int rowpadding = stride - bmpData.Width * 3;

                IntPtr ptr = bmpData.Scan0;

                int numBytes = bmpData.Stride * bmpImage.Size.Height;
                byte[] rgbValues2 = new byte[numBytes];

                System.Runtime.InteropServices.Marshal.Copy(ptr, rgbValues2, 0, numBytes);
                bmpImage.UnlockBits(bmpData);

                int byteindex = 0;
                for (int y = 0; y < bmpData.Height; y++)
                {

                    for (int x2 = 0; x2 < bmpData.Width; x2++)
                    {
                        byte blue = rgbValues2[byteindex];
                        byteindex++;
                        byte green = rgbValues2[byteindex];
                        byteindex++;
                        byte red = rgbValues2[byteindex];
                        byteindex++;
                        rgbValues[grayindex] = (byte)(0.299 * red + 0.587 * green + 0.114 * blue);
                        
                        if (rgbValues[grayindex] > yuzhi ) rgbValues[grayindex] = 255;
                        else rgbValues[grayindex] = 0;
                        grayindex++;
                    }
                    byteindex += rowpadding;
                }
                char_lattice temp = new char_lattice();
               
                int inknum = 0;
                word_lattice.clear();
                for (int y = 0; y < 32; y++)
                {
                    for (int x2 = 0; x2 < 32; x2++)
                    {
                        if (rgbValues[y * 32 + x2] == 0)
                        {
                            word_lattice.change_black(x2, y);
                            inknum++;
                        }
                    }
                }
                temp.putter(word_lattice);
                // The glyph is first named by the decoded character. After the mapping below,
                // changechar(x) overrides that name, and a continue drops the code even though it
                // was already drawn.
                temp.changechar(testcharstring[0]);
                char x = testcharstring[0];
                if (x == 12290) x = '。';
                if (x == 12300) continue;
                if (x == 12301) continue;
                if (x == 8212) x = '—';
                if (x == 8217) continue;
                if (x == 65292) x = '，';
                temp.changechar(x);
                if (inknum > 0) addsingle(temp);
            }
        }
        // Lead byte 0xA3 with trail bytes 0xA1 to 0xFD. Some codes are renamed to ASCII letters or
        // digits, and those also go into charlistchar or charlistnum.
        for (ui = 0xa3; ui <= 0xa3; ui++)
        {
            for (c = 0xa1; c < 0xfe; c++)
            {
                g.Clear(Color.White);
                s = new byte[2];
                Array.Clear(s, 0, 2);
                s[0] = ui;
                s[1] = c;

                string testcharstring = System.Text.Encoding.GetEncoding(936).GetString(s);
                if (testcharstring == " ") continue;
                g.DrawString(testcharstring, f, br, p);
                int len = bmpImage.Size.Width * bmpImage.Size.Height;
                byte[] rgbValues = new byte[len];
                Array.Clear(rgbValues, 0, len);


                Rectangle rect = new Rectangle(0, 0, bmpImage.Size.Width, bmpImage.Size.Height);
                System.Drawing.Imaging.BitmapData bmpData = bmpImage.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);


                int grayindex = 0;
                int stride = bmpData.Stride;
                int rowpadding = stride - bmpData.Width * 3;

                IntPtr ptr = bmpData.Scan0;

                int numBytes = bmpData.Stride * bmpImage.Size.Height;
                byte[] rgbValues2 = new byte[numBytes];

                System.Runtime.InteropServices.Marshal.Copy(ptr, rgbValues2, 0, numBytes);
                bmpImage.UnlockBits(bmpData);

                int byteindex = 0;
                for (int y = 0; y < bmpData.Height; y++)
                {

                    for (int x2 = 0; x2 < bmpData.Width; x2++)
                    {
                        byte blue = rgbValues2[byteindex];
                        byteindex++;
                        byte green = rgbValues2[byteindex];
                        byteindex++;
                        byte red = rgbValues2[byteindex];
                        byteindex++;
                        rgbValues[grayindex] = (byte)(0.299 * red + 0.587 * green + 0.114 * blue);
                        
                        if (rgbValues[grayindex] > yuzhi ) rgbValues[grayindex] = 255;
                        else rgbValues[grayindex] = 0;
                        grayindex++;
                    }
                    byteindex += rowpadding;
                }
                char_lattice temp = new char_lattice();
                
                int inknum = 0;
                word_lattice.clear();
                for (int y = 0; y < 32; y++)
                {
                    for (int x2 = 0; x2 < 32; x2++)
                    {
                        if (rgbValues[y * 32 + x2] == 0)
                        {
                            word_lattice.change_black(x2, y);
                            inknum++;
                        }
                    }
                }
                temp.putter(word_lattice);
                temp.changechar(testcharstring[0]);
                char x = testcharstring[0];
                bool ifnum =false;
                bool ifchar = false;
                // Trail bytes 193 to 218 become 'A' to 'Z' by offset, so c = 195 gives 'A' + 2 =
                // 'C'; trail bytes 225 to 250 map to 'a' to 'z' the same way.
                if (c >= 193 && c <= 218)
                {
                    x = (char)('A' + (ushort)(c - 193));
                    ifchar = true;
                }
                if (c >= 225 && c <= 250)
                {
                    ifchar = true;
                    x = (char)('a' + (ushort)(c - 225));
                }
                // Ten specific decoded values each become one digit and set ifnum. The chain is
                // else-if, so at most one of these renames applies.
                if (x == 65296)
                {
                    x = '0'; ifnum = true;
                }
                else if (x == 65297)
                {
                    x = '1'; ifnum = true;
                }
                else if (x == 65298)
                {
                    x = '2'; ifnum = true;
                }
                else if (x == 65299)
                {
                    x = '3'; ifnum = true;
                }
                else if (x == 65300)
                {
                    x = '4'; ifnum = true;
                }
                else if (x == 65301)
                {
                    x = '5'; ifnum = true;
                }
                else if (x == 65302)
                {
                    x = '6'; ifnum = true;
                }
                else if (x == 65303)
                {
                    x = '7'; ifnum = true;
                }
                else if (x == 65304)
                {
                    x = '8'; ifnum = true;
                }
                else if (x == 65305)
                {
                    x = '9'; ifnum = true;
                }
                else if (x == 65292) x = '，';
                else if (x == 65307) x = ';';
                if (x == 65343) x = '一';

                temp.changechar(x);
                // Digits and letters go into charlist through addsingle and also into their own
                // list, so the same object sits in two lists.
                if (inknum > 0)
                {
                    addsingle(temp);
                    if (ifnum) addnumsingle(temp);
                    if (ifchar) addcharsingle(temp);

                }
            }
        }
    }
        /// <summary>
        /// Counts the charlist glyphs whose ifchange is positive.
        /// </summary>
        public int wordchangenum()
        {

            int num = 0;
            foreach (char_lattice aa in charlist)
            {
                if (aa.ifchange > 0)
                {
                    num++;
                }
            }
            return num;
        }
        /// <summary>
        /// Font family name used by initword, saved in code page 936.
        /// </summary>
        public String wordstyle = "";
        public int wordsize = 0;
        /// <summary>
        /// Gray cutoff from 0 to 255 used by initword. init uses 170 when no entry is found.
        /// </summary>
        public int yuzhi=170;
        public int dealwithlongline = 0;
        /// <summary>
        /// Saved and restored; init uses 0.7 when the entry is absent.
        /// </summary>
        public double minpass = 0.7;
        public List<char_lattice> charlist = new List<char_lattice>();
        /// <summary>
        /// Reachable only through addnumsingle, addsingle, clear, clearnumchar, shownumcount and
        /// findsimilarnum.
        /// </summary>
        private List<char_lattice> charlistnum = new List<char_lattice>();
        public List<char_lattice> charlistchar = new List<char_lattice>();
        public System.Collections.Generic.Dictionary<string, singleresult> findstore = new Dictionary<string, singleresult>();
        /// <summary>
        /// Maps a lattice's hex key to its character string. init fills it from charlist, and
        /// char_lattice_lists.setbestlist uses it to count exact matches.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> wordstore = new Dictionary<string,string> ();
        private bool change = false;
        /// <summary>
        /// Starts at 32, but clear resets it to 0 and init raises it to the widest loaded glyph.
        /// </summary>
        public int maxwidth = 32;
        public int maxheight = 32;
        
    }


    /// <summary>
    /// Keeps an extra glyph list and saves or loads it through the compressed keyed container, with
    /// every glyph stored under the key "list".
    /// </summary>
    public class personchangechar
    {
        private byte[] madetobyte()
        {

            dalridor.belnelix_classsave_function saves = new dalridor.belnelix_classsave_function();
            for (int i = 0; i < list.Count; i++)
            {
                saves.addsingle("list", list[i].madetobyte());
            }
            return saves.makebyte();
        }
        /// <summary>
        /// Clears list and adds each stored glyph whose init succeeds. result is never set to
        /// false, so this returns true.
        /// </summary>
        public bool init(byte[] con)
        {
            charstore mid=new charstore ();
            bool result = true;
            list.Clear();


            dalridor.belnelix_classsave_function hkwcon = new dalridor.belnelix_classsave_function();
            hkwcon.initfrombyte(con);
            int beg = 0;
            int pos = hkwcon.find("list", beg);

            //载入文字
          
            while (pos >= 0)
            {
                char_lattice one = new char_lattice();
                if (one.init(hkwcon.savelist[pos].con,mid ))
                {
                    list.Add(one);
                }
                beg = pos + 1;
                pos = hkwcon.find("list", beg);
            }
        

            return result;
        }

         /// <summary>
         /// Returns false when no bytes were read; otherwise returns the result of init.
         /// </summary>
         public bool loadfromfile_Compress(string filename)
        {
            byte[] temp = dalridor.belnelix_classsave_function.loadtofile_Compress(filename);
            System.GC.Collect();
            if (temp == null) return false;
            if (init(temp) == false)return false;
            return true;
        }
        public bool savetofile_Compress(string filename)
        {
            bool result = dalridor.belnelix_classsave_function.savefile_Compress(filename, madetobyte(), 1);
            return result;
        }
        public System.Collections.Generic.List<char_lattice> list= new List<char_lattice> ();
    }
    /// <summary>
    /// Holds one char_lattice_list per font setup and tracks bestlist, the list that
    /// getbestsinglechar searches.
    /// </summary>
    public class char_lattice_lists
    {
        /// <summary>
        /// Each list's own madetobyte output is nested under "lists", followed by the "mark" string
        /// that init checks.
        /// </summary>
        private byte[] madetobyte()
        {
            dalridor.belnelix_classsave_function saves = new dalridor.belnelix_classsave_function();
            foreach (char_lattice_list c in lists)
            {
                saves.addsingle("lists", c.madetobyte());
            }
            saves.addsingle("mark", System.Text.Encoding.GetEncoding(936).GetBytes(mark));
            return saves.makebyte();
        }
        /// <summary>
        /// Returns false when the saved mark is missing or differs from this object's mark, and by
        /// then lists is already empty. A nested list is kept only when its init returns true, that
        /// is, when it has both wordstyle and wordsize.
        /// </summary>
        private bool init(byte[] con)
        {
            lists.Clear();
            dalridor.belnelix_classsave_function hkwcon = new dalridor.belnelix_classsave_function();
            hkwcon.initfrombyte(con);
            int beg = 0;

            int pos = 0;

            pos = hkwcon.find("mark", 0);
            if (pos == -1)
            {
                return false;
            }
            string value= System.Text.Encoding.GetEncoding(936).GetString(hkwcon.savelist[pos].con);
            if (mark != value) return false;
            
            pos = hkwcon.find("lists", beg);

           
            //载入文字
            while (pos >= 0)
            {
                char_lattice_list one = new char_lattice_list();
                if (one.init(hkwcon.savelist[pos].con))
                {
                    lists.Add(one);
                }
                beg = pos + 1;
                pos = hkwcon.find("lists", beg);
                System.GC.Collect();
            }
            return true;
        }
        /// <summary>
        /// Builds a new list from a font through initword and appends it; bestlist is not changed.
        /// </summary>
        public void initaddword(string wordstyle, int wordsize,int yuzhi)
        {
            char_lattice_list text_latticechar;
            text_latticechar = new char_lattice_list();
            text_latticechar.initword(wordstyle, wordsize,yuzhi );
            lists.Add(text_latticechar);
        
           
        }
        /// <summary>
        /// On success bestlist becomes the first loaded list, or stays as it was when none loaded,
        /// and fromfilename records the path.
        /// </summary>
        public bool loadfromfile_Compress(string filename)
        {
            byte[] temp = dalridor.belnelix_classsave_function.loadtofile_Compress(filename);
            System.GC.Collect();
            if (temp == null) return false;
            if (init(temp) == false)return false;
            temp = null;
            System.GC.Collect();
            if (lists.Count > 0) bestlist = lists[0];
            fromfilename = filename;
            return true;
        }
        public bool savetofile_Compress(string filename)
        {
            bool result = dalridor.belnelix_classsave_function.savefile_Compress(filename, madetobyte(), 1);
            return result;
        }
        /// <summary>
        /// Looks up the character in bestlist through findchar, which also removes duplicates from
        /// that list. bestlist has to be set before this call.
        /// </summary>
        public char_lattice getbestsinglechar(char word)
        {
            return bestlist.findchar(word);
        }
        /// <summary>
        /// Any out-of-range position falls back to the first list, so lists must not be empty.
        /// </summary>
        public void setbestlist(int pos)
        {
            if (pos < 0 || pos >= lists.Count) bestlist = lists[0];
            else bestlist = lists[pos];
        }
        /// <summary>
        /// Picks bestlist for a sample of glyphs in two stages. First, the first list whose
        /// wordstore holds an exact key for more than half the sample wins at once; with 5 samples,
        /// 3 hits pass because 3*2 = 6 &gt; 5. Otherwise each list is scored by its average
        /// findsimilarmethod1 score over the sample, where only scores above 0.8 add to the sum.
        /// The highest average wins, and the method returns false when that list matched fewer than
        /// a quarter, e.g. 2 of 10 since 8 &lt; 10.
        /// </summary>
        public bool setbestlist(System.Collections.Generic.List<char_lattice> testchars)
        {
            int tempindex;
            string testkey;
            foreach (char_lattice_list ckl in lists)
            {
                tempindex = 0;
                foreach (char_lattice temp in testchars)
                {
                    testkey = char_lattice_list.bytetostr(temp.lattice);

                    if (ckl.wordstore.ContainsKey(testkey) == true)
                    {
                        tempindex++;
                    }
                }
                if (tempindex *2> testchars.Count)
                {
                    this.bestlist = ckl;
                    
                    return true;
                }

            }

            double bestvalue = 0;
            int bestmatchnum=0;
            pointnumindex numindex = new pointnumindex();
            foreach (char_lattice_list ckl in lists)
            {
                double realfloat = 0;
                int matchnum=0;
                foreach (char_lattice tempchar in testchars)
                {
                    // xishu starts as the 0.8 floor, so toone is non-null exactly when a score
                    // above 0.8 was found, and xishu then holds that score. The empty list limits
                    // the search to ckl's charlist.
                    double xishu = 0.8;
                    int similarnum = 0;
                    char_lattice toone = ckl.findsimilarmethod1 (tempchar, ref similarnum, ref xishu, numindex, new List<char_lattice>());
                    if (toone != null) realfloat += xishu;
                    if (xishu > 0.8) matchnum++;
                }
                realfloat = realfloat / testchars.Count;
                // Only a strictly higher average replaces the pick. If no list averages above 0,
                // bestlist keeps its previous value and bestmatchnum stays 0.
                if (realfloat > bestvalue)
                {
                    bestvalue = realfloat;
                    this.bestlist = ckl;
                    bestmatchnum = matchnum;
                }
            }
            if (bestmatchnum*4 < testchars.Count) return false;
            return true;


        }
        /// <summary>
        /// Null until loadfromfile_Compress or a setbestlist call assigns it.
        /// </summary>
        public char_lattice_list bestlist = null;
        /// <summary>
        /// Written by madetobyte and compared for equality by init; saved files must carry the same
        /// string to load.
        /// </summary>
        private string  mark ="v5";
        public string fromfilename="";
        public System.Collections.Generic.List<char_lattice_list> lists = new List<char_lattice_list>();


    }

}
