/*
 * Holds one character's record as public text fields, integer counts and two bit-flag words.
 * madetobyte writes each field as a named byte entry through dalridor.hkw_classsave_function, with
 * strings in code page 936 and numbers via BitConverter, and init reads them back by the same key
 * names. getsinglepinyin picks the first comma-separated reading from pinyin or commentpinyin, and
 * getmode, getsound and getsyllable build on that reading. makehtml renders the text fields as a
 * GBK page, and the usestyle and five_elements words are read and set one bit at a time, with
 * getwuhang turning five_elements bits into five counts.
 */
using System;
using System.Linq;
using System.Text;


namespace babygetname
{
    public class single_dict
    {
        /// <summary>
        /// Starts as an empty string so a record built without a source can still be written by
        /// madetobyte.
        /// </summary>
        public string sourceurl="";
        public string dict;
        public string pinyin;
        public string commentpinyin;
        public string busou;
        public string dictinfo;
        public string dictlonginfo;       
        public int bihua;  //笔画

        public int dictstyle;  //字辅性质
        /// <summary>
        /// 64 independent flags, read with get_usestyle and set with change_usestyle; positions 0
        /// to 63 are valid.
        /// </summary>
        public UInt64 usestyle; //用户定义的性质
        /// <summary>
        /// 32 flag bits; getwuhang reads bits 0 to 14 as five groups of three.
        /// </summary>
        public UInt32 five_elements;
        public int toomanyread=0; //多音字

        public int kangxibihua = 0; //康熙笔画
       
        public string bishun = "";
        public string remarks = "";
        public string wuhangstr = "";
        public string weakness;
        public string virtue;

        public int personchange = 0;

        public int dictstructure = 0; //字的架构
        public int dictframe = 0;
        
        public int nameusecount = 0;

        /// <summary>
        /// Each key string here must match the one init searches for, or that field comes back with
        /// its default. Strings become code page 936 bytes and numbers become BitConverter bytes in
        /// machine byte order, so init must decode each key with the same width: 4 bytes for the
        /// int fields, 8 for usestyle, 4 for five_elements.
        /// </summary>
        public byte[] madetobyte()
        {
            dalridor.hkw_classsave_function save = new dalridor.hkw_classsave_function();
            save.addsingle("sourceurl", Encoding.GetEncoding(936).GetBytes(this.sourceurl));
            save.addsingle("dict", Encoding.GetEncoding(936).GetBytes(this.dict));
            save.addsingle("pinyin", Encoding.GetEncoding(936).GetBytes(this.pinyin));
            save.addsingle("commentpinyin", Encoding.GetEncoding(936).GetBytes(this.commentpinyin));
            save.addsingle("busou", Encoding.GetEncoding(936).GetBytes(this.busou));
            save.addsingle("dictinfo", Encoding.GetEncoding(936).GetBytes(this.dictinfo));
            save.addsingle("dictlonginfo", Encoding.GetEncoding(936).GetBytes(this.dictlonginfo));
            save.addsingle("bihua", BitConverter.GetBytes(this.bihua));
            save.addsingle("dictstyle", BitConverter.GetBytes(this.dictstyle));
            save.addsingle("personchange", BitConverter.GetBytes(this.personchange));
            save.addsingle("remarks", Encoding.GetEncoding(936).GetBytes(this.remarks));
            save.addsingle("bishun", Encoding.GetEncoding(936).GetBytes(this.bishun));
            save.addsingle("toomanyread", BitConverter.GetBytes(this.toomanyread));
            save.addsingle("kangxibihua", BitConverter.GetBytes(this.kangxibihua));
            save.addsingle("dictstructure", BitConverter.GetBytes(this.dictstructure));
            save.addsingle("usestyle", BitConverter.GetBytes(this.usestyle));
            save.addsingle("five_elements", BitConverter.GetBytes(this.five_elements));
            save.addsingle("weakness", Encoding.GetEncoding(936).GetBytes(this.weakness));
            save.addsingle("virtue", Encoding.GetEncoding(936).GetBytes(this.virtue));
            save.addsingle("nameusecount", BitConverter.GetBytes(this.nameusecount));
            save.addsingle("wuhangstr", Encoding.GetEncoding(936).GetBytes(this.wuhangstr));

            return save.makebyte();
        }

        /// <summary>
        /// Returns false when any of the keys dict, bihua or dictstyle is absent, but still fills
        /// every other field. An absent required key leaves that field's previous value in place.
        /// Absent optional keys reset strings to "" and numbers to 0, so data written before a key
        /// existed still loads.
        /// </summary>
        public bool init(byte[] con)
        {
            dalridor.hkw_classsave_function save = new dalridor.hkw_classsave_function();
            save.initfrombyte(con);
            bool yes = true;

            // find returning -1 marks a missing key; otherwise the index selects the stored bytes
            // in savelist.
            int index = save.find("dict", 0);
            if (index == -1)
            {
                yes = false;
            }
            else
                this.dict = Encoding.GetEncoding(936).GetString(save.savelist[index].con);
            index = save.find("sourceurl", 0);
            if (index == -1)
            {
                this.sourceurl = "";
            }
            else
                this.sourceurl = Encoding.GetEncoding(936).GetString(save.savelist[index].con);
            index = save.find("bishun", 0);
            if (index == -1)
            {
                this.bishun = "";
            }
            else
                this.bishun = Encoding.GetEncoding(936).GetString(save.savelist[index].con);
            index = save.find("pinyin", 0);
            if (index == -1)
            {
                this.pinyin = "";
            }
            else
                this.pinyin = Encoding.GetEncoding(936).GetString(save.savelist[index].con);
            index = save.find("commentpinyin", 0);
            if (index == -1)
            {
                this.commentpinyin = "";
            }
            else
                this.commentpinyin = Encoding.GetEncoding(936).GetString(save.savelist[index].con);
            index = save.find("busou", 0);
            if (index == -1)
            {
                this.busou = "";
            }
            else
                this.busou = Encoding.GetEncoding(936).GetString(save.savelist[index].con);
            index = save.find("dictinfo", 0);
            if (index == -1)
            {
                this.dictinfo = "";
            }
            else
                this.dictinfo = Encoding.GetEncoding(936).GetString(save.savelist[index].con);
            index = save.find("dictlonginfo", 0);
            if (index == -1)
            {
                this.dictlonginfo = "";
            }
            else
                this.dictlonginfo = Encoding.GetEncoding(936).GetString(save.savelist[index].con);
            index = save.find("bihua", 0);
            if (index == -1)
            {
                yes = false;
            }            
            else
                this.bihua = BitConverter.ToInt32(save.savelist[index].con, 0);
            index = save.find("dictstyle", 0);
            if (index == -1)
            {
                yes = false;
            }
            else
                this.dictstyle = BitConverter.ToInt32(save.savelist[index].con, 0);
            index = save.find("personchange", 0);
            if (index == -1)
            {
                this.personchange = 0;
            }
            else
                this.personchange = BitConverter.ToInt32(save.savelist[index].con, 0);
            index = save.find("remarks", 0);
            if (index == -1)
            {
                this.remarks = "";
            }
            else
                this.remarks = Encoding.GetEncoding(936).GetString(save.savelist[index].con);
          
            index = save.find("toomanyread", 0);
            if (index == -1)
            {
                this.toomanyread = 0;
            }
            else
                this.toomanyread = BitConverter.ToInt32(save.savelist[index].con, 0);

            index = save.find("kangxibihua", 0);
            if (index == -1)
            {
                this.kangxibihua = 0;
            }
            else
                this.kangxibihua = BitConverter.ToInt32(save.savelist[index].con, 0);
            index = save.find("dictstructure", 0);
            if (index == -1)
            {
                this.dictstructure = 0;
            }
            else
                this.dictstructure = BitConverter.ToInt32(save.savelist[index].con, 0);
            index = save.find("usestyle", 0);
            if (index == -1)
            {
                this.usestyle = 0;
            }
            else
                this.usestyle = BitConverter.ToUInt64(save.savelist[index].con, 0);
            index = save.find("five_elements", 0);
            if (index == -1)
            {
                this.five_elements = 0;
            }
            else
                this.five_elements = BitConverter.ToUInt32(save.savelist[index].con, 0);

            index = save.find("weakness", 0);
            if (index == -1)
            {
                this.weakness = "";
            }
            else
                this.weakness = Encoding.GetEncoding(936).GetString(save.savelist[index].con);

            index = save.find("virtue", 0);
            if (index == -1)
            {
                this.virtue = "";
            }
            else
                this.virtue = Encoding.GetEncoding(936).GetString(save.savelist[index].con);
            index = save.find("nameusecount", 0);
            if (index == -1)
            {
                this.nameusecount = 0;
            }
            else
                this.nameusecount = BitConverter.ToInt32(save.savelist[index].con, 0);
            index = save.find("wuhangstr", 0);
            if (index == -1)
            {
                this.wuhangstr = "";
            }
            else
                this.wuhangstr = Encoding.GetEncoding(936).GetString(save.savelist[index].con);

            return yes;
        }

        /// <summary>
        /// With ifsur true the reading comes from getsinglepinyin, which prefers commentpinyin;
        /// otherwise the whole pinyin string, commas included, is scanned. Each character's
        /// getshendiao result is appended only when positive. For example, if a single character
        /// yields 4, the result is "4". When nothing is positive the result is "0", so callers
        /// never get an empty string.
        /// </summary>
        public string getmode(bool ifsur)
        {
            string spinyin = "";
            if (ifsur)
            {
                spinyin = getsinglepinyin(true);
            }
            else
            {
                spinyin = this.pinyin;
            }
            soundlist soundlist1 = new soundlist();
            StringBuilder sbuilder = new StringBuilder(10);
            int tone;
            foreach (char sound in spinyin)
            {
                tone = soundlist1.getshendiao(sound);
                if (tone > 0)
                    sbuilder.Append(tone);
            }

            if (sbuilder.Length == 0)
                sbuilder.Append(0);
            return sbuilder.ToString();
        }

        /// <summary>
        /// Every character is passed through list.change and its output appended; tone starts at -1
        /// for each character so a change only counts when change sets it. The last tone seen is
        /// appended once at the end, or 0 if none was set. For example, two characters where only
        /// the second sets tone 2 give both outputs followed by "2".
        /// </summary>
        public string getsound(soundlist list, bool ifsur)
        {            
            string spinyin=getsinglepinyin(ifsur); 
            
            StringBuilder sbuilder = new StringBuilder(12);
            int shengdiao = 0;
            int tone;
            foreach (char sound in spinyin)
            {
                tone = -1;
                sbuilder.Append(list.change(sound, ref tone).ToString());
                if (tone != -1)
                    shengdiao = tone;
            }
            sbuilder.AppendFormat("{0}", shengdiao);
            return sbuilder.ToString();
        }

        /// <summary>
        /// The meta tag declares gbk, so the returned string must be encoded as GBK when written
        /// out for the page to display correctly.
        /// </summary>
        public string makehtml()
        {
            StringBuilder sb_html = new StringBuilder(1024);
            sb_html.Append("<html>" +
                                    "<head>" +
                                    "<meta http-equiv=\"Content-Type\" content=\"text/html;charset=gbk\">" +
                                    "</head>" +
                                    "<body>\r\n");
            sb_html.AppendFormat("<h2><font size=\"5\" color=\"blue\">{0} </font></h2>", this.dict);
            sb_html.AppendLine("<br/>");
            // Commas between readings become non-breaking spaces, so "a,b" shows as "a&nbsp;b".
            sb_html.AppendFormat("　 拼音:{0}<br/>", pinyin.Replace(",", "&nbsp;"));
            sb_html.AppendFormat("　 部首:{0}<br/>", this.busou);
            sb_html.AppendFormat("　 笔画:{0}<br/>", this.bihua);
            sb_html.AppendFormat("　 笔顺:{0}<br/>", this.bishun);
            sb_html.AppendLine("<br/>");

            sb_html.AppendFormat("<h3>基本解释:</h3><br/>");            
            // dictinfo line breaks are matched as "\r\n" while dictlonginfo below matches "\n"
            // alone.
            sb_html.AppendFormat("{0}", this.dictinfo.Replace("\r\n", "<br/>"));
           
            sb_html.AppendFormat("<h3>详细解释:</h3><br/>");

            sb_html.AppendFormat("{0}", this.dictlonginfo.Replace("\n", "<br/>"));
           
            sb_html.Append("</body></html>");
            return sb_html.ToString();
        }

        /// <summary>
        /// When ifsur is true, a non-empty commentpinyin takes priority over pinyin. Only the text
        /// before the first comma is kept, so "a,b" gives "a"; an empty source gives "" because
        /// Split returns one empty element.
        /// </summary>
        public string getsinglepinyin(bool ifsur)
        {
            string spinyin = "";
            if (ifsur)
            {
                if (commentpinyin.Length != 0)
                {
                    spinyin = this.commentpinyin;
                }
                else
                {
                    spinyin = pinyin;
                }
            }
            else
            {
                spinyin = this.pinyin;
            }
            spinyin = spinyin.Split(new char[] { ',' })[0];
            return spinyin;
        }

        /// <summary>
        /// The first reading goes through outwithoutshendaio before getshengmu; lastsyllable is
        /// passed by ref so getshengmu can update the caller's variable.
        /// </summary>
        public string getsyllable(bool ifsur,ref string lastsyllable)
        {
            string spinyin = getsinglepinyin(ifsur);
            soundlist soundlist1 = new soundlist();
            shengmulist shengmulist1 = new shengmulist();
            return shengmulist1.getshengmu(soundlist1.outwithoutshendaio(spinyin),ref lastsyllable);
        }

        /// <summary>
        /// Shifts the chosen bit down to position 0 and masks it. For example, with usestyle 0b1010
        /// and position 3, the shift gives 0b1, the mask leaves 1, and the result is true.
        /// Positions outside 0 to 63 return false instead of shifting.
        /// </summary>
        public bool get_usestyle(int position)
        {
            if (position < 0 || position >= 64)
                return false;
            UInt64 iv = this.usestyle >> position;
            iv &= 1;
            if (iv == 1)
                return true;
            else return false;
        }
        /// <summary>
        /// Setting ORs in a single-bit mask. Clearing XORs that mask with all ones to get every bit
        /// except the target, then ANDs it in. For example, position 2 gives mask 4, the inverted
        /// mask has only bit 2 off, and bit 2 is cleared. Positions outside 0 to 63 are ignored.
        /// </summary>
        public void change_usestyle(int position, bool check)
        {
            if (position < 0 || position >= 64)
                return;
            UInt64 i = 1;
            if (check)
            {                
                i <<= position;
                this.usestyle |= i;
            }
            else
            {
                i <<= position;
                i ^= 0xffffffffffffffff;
                this.usestyle &= i;
            }
        }

        /// <summary>
        /// Same shift-and-mask test as get_usestyle, limited to the 32 bits of five_elements.
        /// </summary>
        public bool get_five_elements(int position)
        {
            if (position < 0 || position >= 32)
                return false;
            UInt32 iv = this.five_elements >> position;
            iv &= 1;
            if (iv == 1)
                return true;
            else return false;
        }

        /// <summary>
        /// Same set and clear steps as change_usestyle, using a 32-bit all-ones value for the
        /// inversion.
        /// </summary>
        public void change_five_elements(int position, bool check)
        {
            if (position < 0 || position >=32)
                return;
            UInt32 i = 1;
            if (check)
            {
                i <<= position;
                this.five_elements |= i;
            }
            else
            {               
                 i <<= position;
                i ^= 0xffffffff;
                this.five_elements &= i;
            }
        }

        /// <summary>
        /// wu is cleared first, so only the groups found here are set. Bits 0 to 4 mark which of
        /// jin, mu, shui, huo and tu apply. Bits 5 to 9 and 10 to 14 each add one to the matching
        /// count, giving a value from 1 to 3. For example, bits 0 and 5 set gives jin 2. The extra
        /// bits are read only when their base bit is set.
        /// </summary>
        public void getwuhang(wuhang wu)
        {            
            wu.clear();
            if (this.get_five_elements(0))
            {
                wu.jin = 1;
                if (this.get_five_elements(5))
                    wu.jin += 1;
                if (this.get_five_elements(10))
                    wu.jin += 1;
            }
              
            if (this.get_five_elements(1))
            {
                wu.mu = 1;
                if (this.get_five_elements(6))
                    wu.mu += 1;
                if (this.get_five_elements(11))
                    wu.mu += 1;
            }        

            if (this.get_five_elements(2))
            {
                wu.shui = 1;
                if (this.get_five_elements(7))
                    wu.shui += 1;
                if (this.get_five_elements(12))
                    wu.shui += 1;
            }   
                
            if (this.get_five_elements(3))
            {
                wu.huo = 1;
                if (this.get_five_elements(8))
                    wu.huo += 1;
                if (this.get_five_elements(13))
                    wu.huo += 1;
            }
                
            if (this.get_five_elements(4))
            {
                wu.tu = 1;
                if (this.get_five_elements(9))
                    wu.tu += 1;
                if (this.get_five_elements(14))
                    wu.tu += 1;
            }              
        }
    }
}
