/*
 * Holds one set of naming preferences, two of them 64-bit bit sets, and converts them to and from
 * a keyed byte record through belnelix_classsave_function, in memory or through a compressed file.
 * madetobyte and init use the same key names, so whatever one writes the other reads back, and
 * strings are encoded in code page 936 (GBK) both ways. copyfromsingle and ifchange cover the same
 * twelve persisted fields. outhtml renders the preferences as an HTML page that declares charset
 * gbk, and initoperate/runchange check a counter against endoperate.
 */
using System;
using System.Text;
using dalridor;

namespace dalridor
{
    public class babyname_babyinfo
    {
        /// <summary>
        /// outhtml prints the boy line for 1 and the girl line for any other value.
        /// </summary>
        public int sex = 1;
        /// <summary>
        /// outhtml prints the single-sex line for 0 and the "or shared names" line for any other
        /// value.
        /// </summary>
        public int sexname = 0;
        public string fathersurname = "";
        public string fathername = "";
        public string mothersurname = "";
        public string mothername = "";
        /// <summary>
        /// outhtml prints a line only for 0 or 1; other values add nothing.
        /// </summary>
        public int fa_mo_dict = 1;
        /// <summary>
        /// An empty string means not yet born; otherwise outhtml parses it with Convert.ToDateTime.
        /// </summary>
        public string birthday = "";
        /// <summary>
        /// Bit set read through get_usewuhang: outhtml reads bits 0-4 as the favoured elements and
        /// bits 5-9 as the avoided ones, in the same order.
        /// </summary>
        public UInt64 birthdayuse = 0;
        public string nousedict = "";
        /// <summary>
        /// 0 makes outhtml print the avoid-frequent-names line; init restores the default 1 when
        /// the key is missing.
        /// </summary>
        public int usecounttomany = 1;
        /// <summary>
        /// Bit set read through get_blessing; outhtml maps bits 0-9 to one blessing line each.
        /// </summary>
        public UInt64 blessing = 0; 


        /// <summary>
        /// Upper bound that runchange compares changeoperate against.
        /// </summary>
        const int endoperate = 7;

        //是否采用五行取名
        public bool get_usewuhang(int position)
        {
            // Positions outside 0..63 return false, because C# masks a ulong shift count to its
            // low 6 bits and a shift of 64 would act as 0. Otherwise the chosen bit is shifted
            // down to bit 0 and masked: birthdayuse 0b1010 at position 1 gives 0b101 & 1 = 1, so
            // true.
            if (position < 0 || position >= 64)
                return false;
            UInt64 mask = this.birthdayuse >> position;
            mask &= 0x0000000000000001;
            if (mask == 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Sets or clears a single bit of birthdayuse; out-of-range positions are ignored without
        /// error.
        /// </summary>
        public void change_usewuhang(int position, bool check)
        {
            if (position < 0 || position >= 64)
                return;
            UInt64 mask;
            if (check == true)
            {
                mask = (UInt64)0x0000000000000001;
                mask <<= position;
                birthdayuse |= mask;
            }
            else
            {
                mask = (UInt64)0x0000000000000001;
                mask <<= position;
                // XOR with all ones inverts the mask, so the AND clears only that bit; position 2
                // gives ...11111011.
                mask ^= 0xFFFFFFFFFFFFFFFF;
                birthdayuse &= mask;
            }
        }

        //是否采用祝福
        public bool get_blessing(int position)
        {
            // Same bit test as get_usewuhang, applied to blessing.
            if (position < 0 || position >= 64)
                return false;
            UInt64 mask = this.blessing >> position;
            mask &= 0x0000000000000001;
            if (mask == 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Same set or clear logic as change_usewuhang, applied to blessing.
        /// </summary>
        public void change_blessing(int position, bool check)
        {
            if (position < 0 || position >= 64)
                return;
            UInt64 mask;
            if (check == true)
            {
                mask = (UInt64)0x0000000000000001;
                mask <<= position;
                this.blessing |= mask;
            }
            else
            {
                mask = (UInt64)0x0000000000000001;
                mask <<= position;
                mask ^= 0xFFFFFFFFFFFFFFFF;
                this.blessing &= mask;
            }
        }


        /// <summary>
        /// ints become 4 bytes and UInt64 fields 8 bytes via BitConverter in machine byte order,
        /// and strings become GBK bytes. Each key here must match the key init searches for.
        /// </summary>
        public byte[] madetobyte()
        {
            belnelix_classsave_function save = new belnelix_classsave_function();

            save.addsingle("sex", BitConverter.GetBytes(sex));
            save.addsingle("sexname", BitConverter.GetBytes(sexname));
            save.addsingle("fathersurname", Encoding.GetEncoding(936).GetBytes(fathersurname));
            save.addsingle("fathername", Encoding.GetEncoding(936).GetBytes(fathername));
            save.addsingle("mothersurname", Encoding.GetEncoding(936).GetBytes(mothersurname));
            save.addsingle("mothername", Encoding.GetEncoding(936).GetBytes(mothername));
            save.addsingle("fa_mo_dict", BitConverter.GetBytes(fa_mo_dict));
            save.addsingle("birthday", Encoding.GetEncoding(936).GetBytes(birthday));
            save.addsingle("birthdayuse", BitConverter.GetBytes(birthdayuse));
            save.addsingle("nousedict", Encoding.GetEncoding(936).GetBytes(nousedict));
            save.addsingle("usecounttomany", BitConverter.GetBytes(usecounttomany));
            save.addsingle("blessing", BitConverter.GetBytes(blessing));

            return save.makebyte();
        }

        /// <summary>
        /// Copies all twelve persisted fields; changeoperate is not copied.
        /// </summary>
        public void copyfromsingle(babyname_babyinfo babyinfo)
        {
            sex = babyinfo.sex;
            sexname = babyinfo.sexname;
            fathersurname = babyinfo.fathersurname;
            fathername = babyinfo.fathername;
            mothersurname = babyinfo.mothersurname;
            mothername = babyinfo.mothername;
            fa_mo_dict = babyinfo.fa_mo_dict;
            birthday = babyinfo.birthday;
            birthdayuse = babyinfo.birthdayuse;
            nousedict = babyinfo.nousedict;
            usecounttomany = babyinfo.usecounttomany;
            blessing = babyinfo.blessing;
        }



        /// <summary>
        /// A missing sex, sexname, fa_mo_dict, birthdayuse or blessing key makes the result false
        /// and leaves that field unchanged. A missing string key sets the string to "", and a
        /// missing usecounttomany sets it to 1; neither affects the result. Each key is searched
        /// from position 0. BitConverter throws if a stored value has fewer bytes than the type
        /// needs.
        /// </summary>
        public bool init(byte[] con)
        {
            belnelix_classsave_function save = new belnelix_classsave_function();
            save.initfrombyte(con);
            bool allok = true;

            int pos = save.find("sex", 0);
            if (pos == -1)
            {
                allok = false;
            }
            else
            {
                sex = BitConverter.ToInt32(save.savelist[pos].con, 0);
            }

            pos = save.find("sexname", 0);
            if (pos == -1)
            {
                allok = false;
            }
            else
            {
                sexname = BitConverter.ToInt32(save.savelist[pos].con, 0);
            }

            pos = save.find("fathersurname", 0);
            if (pos == -1)
            {
                fathersurname = "";
            }
            else
            {
                this.fathersurname = Encoding.GetEncoding(936).GetString(save.savelist[pos].con);
            }

            pos = save.find("fathername", 0);
            if (pos == -1)
            {
                fathername = "";
            }
            else
            {
                fathername = Encoding.GetEncoding(936).GetString(save.savelist[pos].con);

            }

            pos = save.find("mothersurname", 0);
            if (pos == -1)
            {
                mothersurname = "";
            }
            else
            {
                mothersurname = Encoding.GetEncoding(936).GetString(save.savelist[pos].con);
            }

            pos = save.find("mothername", 0);
            if (pos == -1)
            {
                mothername = "";
            }
            else
            {
                mothername = Encoding.GetEncoding(936).GetString(save.savelist[pos].con);
            }

            pos = save.find("fa_mo_dict", 0);
            if (pos == -1)
            {
                allok = false;
            }
            else
            {
                fa_mo_dict = BitConverter.ToInt32(save.savelist[pos].con, 0);
            }

            pos = save.find("birthday", 0);
            if (pos == -1)
            {
                birthday = "";
            }
            else
            {
                birthday = Encoding.GetEncoding(936).GetString(save.savelist[pos].con);
            }


            pos = save.find("birthdayuse", 0);
            if (pos == -1)
            {
                allok = false;
            }
            else
            {
                birthdayuse = BitConverter.ToUInt64(save.savelist[pos].con, 0);
            }

            pos = save.find("nousedict", 0);
            if (pos == -1)
            {
                nousedict = "";
            }
            else
            {
                nousedict = Encoding.GetEncoding(936).GetString(save.savelist[pos].con);
            }

            pos = save.find("usecounttomany", 0);
            if (pos == -1)
            {
                usecounttomany = 1;
            }
            else
            {
                usecounttomany = BitConverter.ToInt32(save.savelist[pos].con, 0);
            }

            pos = save.find("blessing", 0);
            if (pos == -1)
            {
                allok = false;
            }
            else
            {
                blessing = BitConverter.ToUInt64(save.savelist[pos].con, 0);
            }


            return allok;
        }






        /// <summary>
        /// Returns true as soon as the file yields bytes, even when init reports missing keys.
        /// </summary>
        public bool loadfromfile_Compress(string filename)
        {
            byte[] savevlue = belnelix_classsave_function.loadtofile_Compress(filename);
            if (savevlue == null)
            {
                return false;
            }
            else
            {
                init(savevlue);
                return true;
            }
        }

        public bool savetofile_Compress(string filename)
        {
            // Serializes the current fields and returns whatever savefile_Compress reports.
            bool nRet = belnelix_classsave_function.savefile_Compress(filename, madetobyte(), 1);
            return nRet;
        }



        /// <summary>
        /// Nothing in this class increments it; initoperate resets it to 0. runchange is true while
        /// it is below endoperate (7): 6 gives true, 7 gives false.
        /// </summary>
        public int changeoperate = 0;
        public void initoperate()
        {
            changeoperate = 0;
        }

        public bool runchange()
        {
            if (changeoperate < endoperate)
            {
                return true;
            }
            else
            {
                return false;
            }
        }



        /// <summary>
        /// The whole page is built inside try. Any exception, such as a birthday string that
        /// Convert.ToDateTime cannot parse, returns the fixed error text instead of partial HTML.
        /// </summary>
        public string outhtml(string surname)
        {
            try
            {
                StringBuilder outstr = new StringBuilder(1024);


                outstr.Append("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html;charset=gbk\"></head><body>");

                outstr.Append("<h4>宝宝信息：</h4>");
                outstr.Append("<font size=\"3\">");
                outstr.AppendFormat("★宝宝姓：{0}<br/>", surname);
                if(sex == 1)
                {
                    outstr.Append("★宝宝性别：男孩<br/>");
                }
                else
                {
                    outstr.Append("★宝宝性别：女孩<br/>");
                }
                // Father line: surname plus name when both are set, surname plus an honorific when
                // only the surname is set, the name alone when only the name is set, nothing when
                // both are empty. The mother block below follows the same rule.
                if (fathersurname.Length != 0)
                {
                    if (fathername.Length != 0)
                    {
                        outstr.AppendFormat("★父亲：{0}{1}<br/>", fathersurname, fathername);
                    }
                    else
                    {
                        outstr.AppendFormat("★父亲：{0}先生<br/>", fathersurname);
                    }
                }
                else
                {
                    if (fathername.Length != 0)
                    {
                        outstr.AppendFormat("★父亲：{0}<br/>", fathername);
                    }
                }
                if (mothersurname.Length != 0)
                {
                    if (mothername.Length != 0)
                    {
                        outstr.AppendFormat("★母亲：{0}{1}<br/>", mothersurname, mothername);
                    }
                    else
                    {
                        outstr.AppendFormat("★母亲：{0}女士<br/>", mothersurname);
                    }
                }
                else
                {
                    if (mothername.Length != 0)
                    {
                        outstr.AppendFormat("★母亲：{0}<br/>", mothername);
                    }
                }
                if (birthday == "")
                {
                    outstr.AppendFormat("★宝宝未出生<br/>");
                }
                else
                {
                    // The "H" in the format gives a 24-hour hour without a leading zero.
                    outstr.AppendFormat("★生日：{0}<br/>", Convert.ToDateTime(birthday).ToString("yyyy年MM月dd日H点"));
                }
                outstr.Append("<h4>其他要求：</h4>");
                if (sexname == 0)
                {
                    if (sex == 1)
                    {
                        outstr.Append("☆采用男性名<br/>");
                    }
                    else
                    {
                        outstr.Append("☆采用女性名<br/>");
                    }
                }
                else
                {
                    if (sex == 1)
                    {
                        outstr.Append("☆采用男性或通用名<br/>");
                    }
                    else
                    {
                        outstr.Append("☆采用女性或通用名<br/>");
                    }
                }
                if (fa_mo_dict == 0)
                {
                    outstr.Append("☆剔除父母名字出现字<br/>");
                }
                else if (fa_mo_dict == 1)
                {
                    outstr.Append("☆不与父母重字或重音<br/>");
                }
                // Each list gets its label only if non-empty; for example, bits 0 and 7 give one
                // element after each label. A bit above 9 makes birthdayuse nonzero, so the
                // heading line prints even when both lists are empty.
                if (birthdayuse != 0)
                {
                    string tempstr = "";
                    string tempstr1 = "";
                    if (get_usewuhang(0))
                    {
                        tempstr += "金";
                    }
                    if (get_usewuhang(1))
                    {
                        tempstr += "木";
                    }
                    if (get_usewuhang(2))
                    {
                        tempstr += "水";
                    }
                    if (get_usewuhang(3))
                    {
                        tempstr += "火";
                    }
                    if (get_usewuhang(4))
                    {
                        tempstr += "土";
                    }
                    if (get_usewuhang(5))
                    {
                        tempstr1 += "金";
                    }
                    if (get_usewuhang(6))
                    {
                        tempstr1 += "木";
                    }
                    if (get_usewuhang(7))
                    {
                        tempstr1 += "水";
                    }
                    if (get_usewuhang(8))
                    {
                        tempstr1 += "火";
                    }
                    if (get_usewuhang(9))
                    {
                        tempstr1 += "土";
                    }
                    if (tempstr != "")
                    {
                        tempstr = "<br/>喜：" + tempstr;
                    }
                    if (tempstr1 != "")
                    {
                        tempstr1 = "<br/>忌：" + tempstr1;
                    }
                    outstr.AppendFormat("☆五行取名：{0}{1}<br/>", tempstr, tempstr1);
                }
                if (nousedict != "")
                {
                    outstr.AppendFormat("☆规避和长辈重字重音：{0}<br/>", nousedict);
                }

                if (usecounttomany == 0)
                {
                    outstr.AppendFormat("☆规避使用频率高的名字<br/>");
                }
                // As with birthdayuse, a bit above 9 alone prints the heading with no items under
                // it.
                if (blessing != 0)
                {
                    outstr.AppendFormat("☆祝福：<br/>");
                    if (get_blessing(0))
                    {
                        outstr.Append("●平安顺利<br/>");
                    }
                    if (get_blessing(1))
                    {
                        outstr.Append("●聪明好学<br/>");
                    }
                    if (get_blessing(2))
                    {
                        outstr.Append("●英俊美丽<br/>");
                    }
                    if (get_blessing(3))
                    {
                        outstr.Append("●健康兴旺<br/>");
                    }
                    if (get_blessing(4))
                    {
                        outstr.Append("●为人正直<br/>");
                    }


                    if (get_blessing(5))
                    {
                        outstr.Append("●事业有成<br/>");
                    }
                    if (get_blessing(6))
                    {
                        outstr.Append("●官运亨通<br/>");
                    }
                    if (get_blessing(7))
                    {
                        outstr.Append("●坚强有志<br/>");
                    }
                    if (get_blessing(8))
                    {
                        outstr.Append("●财运滚滚<br/>");
                    }
                    if (get_blessing(9))
                    {
                        outstr.Append("●乐观活泼<br/>");
                    }
                }

                outstr.Append("<h4>如推荐不理想</h4>");
                outstr.Append("→换一批次<br/>");
                outstr.Append("→修改信息<br/>");
                outstr.Append("→自助取名<br/>");
                outstr.Append("<h4>自助取名功能介绍：</h4>");
                outstr.Append("<b>常规删选</b>：诗词，使用频率，关联父母等。<br/>");
                outstr.Append("<b>八字删选</b>：五行选用和忌用等。<br/>");
                outstr.Append("<b>包含删选</b>：喜欢字和部首，忌讳字和部首等。<br/>");
                outstr.Append("<b>单字删选</b>：首字及次字锁定，笔画选择等。<br/>");
                outstr.Append("<b>父母祝福</b>：祝福选择。<br/>");
                outstr.Append("</font>");

                outstr.Append("</body></html>");
                return outstr.ToString();

            }
            catch
            {
                return "程序出错，请联系作者";
            }
        }

        /// <summary>
        /// Returns true at the first differing field among the twelve that copyfromsingle copies,
        /// ignoring changeoperate. Strings compare by value, and a null compare throws.
        /// </summary>
        public bool ifchange(babyname_babyinfo compare)
        {
            if (this.sex != compare.sex)
                return true;
            if (this.sexname != compare.sexname)
                return true;
            if (this.fathersurname != compare.fathersurname)
                return true;
            if (this.fathername != compare.fathername)
                return true;
            if (this.mothersurname != compare.mothersurname)
                return true;
            if (this.mothername != compare.mothername)
                return true;
            if (this.fa_mo_dict != compare.fa_mo_dict)
                return true;
            if (this.birthday != compare.birthday)
                return true;
            if (this.birthdayuse != compare.birthdayuse)
                return true;
            if (this.nousedict != compare.nousedict)
                return true;
            if (this.usecounttomany != compare.usecounttomany)
                return true;
            if (this.blessing != compare.blessing)
                return true;
            return false;
        }
    }
}
