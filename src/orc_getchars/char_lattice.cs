using System;

namespace orc_getchars
{
    /// <summary>
    /// One glyph as a one-bit 32x32 lattice. The ink is moved to the top left corner when it is
    /// put in, so the same glyph cut from a page and rendered from a font give equal lattices.
    /// Row y takes the 4 bytes from y*4; column x is bit 0x80 >> (x % 8) of byte y*4 + x/8.
    /// </summary>
    public class char_lattice
    {
        public byte[] lattice = new byte[128];
        /// <summary>
        /// Above 0 when the glyph was changed by hand; kept in the saved list.
        /// </summary>
        public int ifchange = 0;
        /// <summary>
        /// The box of the page this glyph was cut from, when it was cut from one.
        /// </summary>
        public singlecharposition parentsingle = null;
        private char word;
        private int weight = 0;
        private int height = 0;

        public char showchar()
        {
            return word;
        }
        public void changechar(char c)
        {
            word = c;
        }
        public int show_weight()
        {
            return weight;
        }
        public int show_height()
        {
            return height;
        }
        public void clear()
        {
            Array.Clear(lattice, 0, lattice.Length);
            weight = 0;
            height = 0;
            word = '\0';
            parentsingle = null;
        }
        /// <summary>
        /// Packs the ink of the cell from its top left corner; ink past 32 columns or rows of that
        /// corner is cut off. A cell without ink gives an empty lattice of size 0.
        /// </summary>
        public void putter(charstore store)
        {
            Array.Clear(lattice, 0, lattice.Length);
            int minx = charstore.size, miny = charstore.size, maxx = -1, maxy = -1;
            for (int y = 0; y < charstore.size; y++)
            {
                for (int x = 0; x < charstore.size; x++)
                {
                    if (!store.black[y, x]) continue;
                    if (x < minx) minx = x;
                    if (x > maxx) maxx = x;
                    if (y < miny) miny = y;
                    if (y > maxy) maxy = y;
                }
            }
            if (maxx < 0)
            {
                weight = 0;
                height = 0;
                return;
            }
            weight = Math.Min(32, maxx - minx + 1);
            height = Math.Min(32, maxy - miny + 1);
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < weight; x++)
                {
                    if (store.black[miny + y, minx + x])
                        lattice[y * 4 + x / 8] |= (byte)(0x80 >> (x % 8));
                }
            }
        }
        public byte[] madetobyte()
        {
            dalridor.belnelix_classsave_function saves = new dalridor.belnelix_classsave_function();
            saves.addsingle("word", BitConverter.GetBytes(word));
            saves.addsingle("lattice", lattice);
            saves.addsingle("ifchange", BitConverter.GetBytes(ifchange));
            return saves.makebyte();
        }
        /// <summary>
        /// Returns false when the character or the lattice is missing. The lattice is put in again
        /// through mid, which rebuilds the width and height.
        /// </summary>
        public bool init(byte[] con, charstore mid)
        {
            dalridor.belnelix_classsave_function hkwcon = new dalridor.belnelix_classsave_function();
            hkwcon.initfrombyte(con);
            int pos = hkwcon.find("word", 0);
            if (pos == -1) return false;
            word = BitConverter.ToChar(hkwcon.savelist[pos].con, 0);
            pos = hkwcon.find("lattice", 0);
            if (pos == -1 || hkwcon.savelist[pos].con.Length < 128) return false;
            byte[] con2 = hkwcon.savelist[pos].con;
            mid.clear();
            for (int y = 0; y < 32; y++)
            {
                for (int x = 0; x < 32; x++)
                {
                    if ((con2[y * 4 + x / 8] & (0x80 >> (x % 8))) != 0) mid.change_black(x, y);
                }
            }
            putter(mid);
            pos = hkwcon.find("ifchange", 0);
            ifchange = pos == -1 ? 0 : BitConverter.ToInt32(hkwcon.savelist[pos].con, 0);
            return true;
        }
        /// <summary>
        /// The share of pixels on which the two glyphs agree, ink or paper, over the box that holds
        /// both. similarnum gets the number of agreeing pixels.
        /// </summary>
        public double similarityface(char_lattice other, ref int similarnum, pointnumindex index)
        {
            loadrows(other, index);
            return samepart(other, 0, 0, 0, 0, ref similarnum, index);
        }
        /// <summary>
        /// As similarityface, with this glyph moved right and down by up to 2 pixels; the best
        /// shift counts.
        /// </summary>
        public double similaritymalposition(char_lattice other, ref int similarnum, pointnumindex index)
        {
            loadrows(other, index);
            return bestshift(other, true, ref similarnum, index);
        }
        /// <summary>
        /// As similaritymalposition, with the other glyph moved instead.
        /// </summary>
        public double similarity_oppositionmalposition(char_lattice other, ref int similarnum, pointnumindex index)
        {
            loadrows(other, index);
            return bestshift(other, false, ref similarnum, index);
        }
        private void loadrows(char_lattice other, pointnumindex index)
        {
            for (int y = 0; y < 32; y++)
            {
                index.rowsa[y] = (uint)(lattice[y * 4] << 24 | lattice[y * 4 + 1] << 16 | lattice[y * 4 + 2] << 8 | lattice[y * 4 + 3]);
                index.rowsb[y] = (uint)(other.lattice[y * 4] << 24 | other.lattice[y * 4 + 1] << 16 | other.lattice[y * 4 + 2] << 8 | other.lattice[y * 4 + 3]);
            }
        }
        private double bestshift(char_lattice other, bool movethis, ref int similarnum, pointnumindex index)
        {
            double best = 0;
            int num = 0;
            for (int dy = 0; dy <= 2; dy++)
            {
                for (int dx = 0; dx <= 2; dx++)
                {
                    if (dx == 0 && dy == 0) continue;
                    double value = movethis ? samepart(other, dx, dy, 0, 0, ref num, index) : samepart(other, 0, 0, dx, dy, ref num, index);
                    if (value > best)
                    {
                        best = value;
                        similarnum = num;
                    }
                }
            }
            return best;
        }
        private double samepart(char_lattice other, int dxa, int dya, int dxb, int dyb, ref int similarnum, pointnumindex index)
        {
            // A blank glyph matches nothing.
            if (weight == 0 || other.weight == 0) return 0;
            int w = Math.Min(32, Math.Max(weight + dxa, other.weight + dxb));
            int h = Math.Min(32, Math.Max(height + dya, other.height + dyb));
            uint mask = w >= 32 ? 0xffffffff : ~(0xffffffff >> w);
            int same = 0;
            for (int y = 0; y < h; y++)
            {
                uint a = y >= dya ? index.rowsa[y - dya] >> dxa : 0;
                uint b = y >= dyb ? index.rowsb[y - dyb] >> dxb : 0;
                same += w - index.count((a ^ b) & mask);
            }
            similarnum = same;
            return (double)same / (w * h);
        }
    }
}
