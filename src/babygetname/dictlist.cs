/*
 * Loads a dictionary of single_dict entries, indexes it by character, and answers naming questions
 * from it. It gives a name's pinyin, same-sound and same-radical characters, usability and
 * recommendation checks, five-element (wuhang) explanations as HTML or text, and a score per
 * character. loadfromfile_Compress fills the ordered list, the hashlist lookup and the jin, mu,
 * shui, huo and tu strings together. Lookups by character go through hashlist via get_single_dict,
 * while the listing and filtering methods scan list. Saving goes through madetobyte, which writes
 * list entries in order under one repeated "list" key that init reads back.
 */
using System;
using System.Collections.Generic;
using System.Text;
using dalridor;

namespace babygetname
{
    public class dictlist
    {
        //输出来自哪一个字五行（字）
        public Dictionary<string,string> wuhanginfo=new Dictionary<string,string>();
        /// <summary>
        /// Every key added here must be distinct, because Dictionary.Add throws on a repeated key,
        /// so a new entry cannot reuse an existing character.
        /// </summary>
        public dictlist()
        {
           //构造函数，加载构造五行解释
            wuhanginfo.Add("匕", "匕首，金属制品属‘金’。");
            wuhanginfo.Add("刀", "兵器，金属制品属‘金’。");
            wuhanginfo.Add("刂", "立刀旁，同刀属‘金’。");
            wuhanginfo.Add("钅", "金的简化字，属‘金’。");
            wuhanginfo.Add("金", "五行属性之一，属‘金’。");
            wuhanginfo.Add("戈", "兵器，金属制品属‘金’。");
            wuhanginfo.Add("艹", "草字头，植物属‘木’。");
            wuhanginfo.Add("禾", "禾苗，植物属‘木’。");
            wuhanginfo.Add("瓜", "水果，植物的果实属‘木’。");
            wuhanginfo.Add("米", "粮食，植物的果实属‘木’。");
            wuhanginfo.Add("木", "五行属性之一，属‘木’。");
            wuhanginfo.Add("竹", "竹子，植物属‘木’。");
            wuhanginfo.Add("舟", "木舟，木制品属‘木’。");
            wuhanginfo.Add("谷", "粮食，植物属‘木’。山谷，两山之间属‘土’。");
            wuhanginfo.Add("叶", "叶子，植物一部分属‘木’。");
            wuhanginfo.Add("冫", "两点水，属‘水’。");
            wuhanginfo.Add("氵", "三点水，属‘水’。");
            wuhanginfo.Add("水", "五行属性之一，属‘水’。");
            wuhanginfo.Add("鱼", "生物，生活在水中属‘水’。");
            wuhanginfo.Add("雨", "雨水，五行属‘水’。");
            wuhanginfo.Add("川", "河流，属‘水’。平原，属‘土’。");
            wuhanginfo.Add("云", "水蒸气，五行属‘水’。");
            wuhanginfo.Add("灬", "同火，五行属‘火’。");
            wuhanginfo.Add("火", "五行属性之一，属‘火’。");
            wuhanginfo.Add("日", "太阳，五行属‘火’。");
            wuhanginfo.Add("光", "光线，一般火发出属‘火’。");
            wuhanginfo.Add("土", "五行属性之一，属‘土’。");
            wuhanginfo.Add("山", "山脉，土石组成属‘土’。");
            wuhanginfo.Add("石", "岩石，五行属‘土’。");
            wuhanginfo.Add("玉", "土中出玉，五行属‘土’。");
            wuhanginfo.Add("田", "田地，五行属‘土’。");
            wuhanginfo.Add("州", "陆地，五行属‘土’。");
            wuhanginfo.Add("丘", "山丘，五行属‘土’。");
        }

        public List<single_dict> list = new List<single_dict>();//这个list包含了所有词条
        /// <summary>
        /// Maps a character string to its entry and is rebuilt only by loadfromfile_Compress;
        /// loadfromoldfile and init fill list without touching it, and a repeated dict value makes
        /// that rebuild throw.
        /// </summary>
        private Dictionary<string, single_dict> hashlist = new Dictionary<string, single_dict>();

        /// <summary>
        /// Each of these five strings collects, in list order, the characters whose
        /// get_five_elements index 0 to 4 is true; they are appended during loadfromfile_Compress,
        /// and one character can land in several of them.
        /// </summary>
        public string jin = "";
        public string mu = "";
        public string shui = "";
        public string huo = "";
        public string tu = "";
        /// <summary>
        /// Returns the characters whose dictstyle equals style exactly, in list order; unless
        /// showall is true, entries with a non-zero personchange are left out.
        /// </summary>
        public List<string> show_dict_stylelist(int style, bool showall)
        {
            List<string> re = new List<string>();
            foreach (single_dict one in list)
            {
                if (showall == false)
                {
                    if (one.personchange != 0)
                        continue;
                }
                if (one.dictstyle == style)
                {
                    re.Add(one.dict);
                }
            }
            return re;
        }
        /// <summary>
        /// Comparison for descending nameusecount: with x at 3 and y at 10 the result is 7, so y
        /// sorts first.
        /// </summary>
        private static int comparebyusecount(single_dict x,
            single_dict y)
        {
            return y.nameusecount - x.nameusecount;
        }

        //得到显示词库列表,根据选择的词库
       public  List<string> show_dictlist(string selectdict)
        {
            // Sorts a copy, so list keeps its load order for the other methods.
            List<single_dict> re = new List<single_dict>();
            re.AddRange(list);
            re.Sort(comparebyusecount);

            List<string> re2 = new List<string>();
            foreach (single_dict one in re)
            {
                // An empty selectdict returns every entry whose wuhangstr contains that character,
                // most used first; otherwise only the first entry equal to selectdict is returned,
                // so at most one item.
                if (selectdict.Length == 0)
                {
                    if (one.wuhangstr.IndexOf("弋") >= 0)
                    {
                        re2.Add(one.dict);
                    }
                }
                else
                {
                    if (one.dict == selectdict)
                    {
                        re2.Add(one.dict);
                        break;
                    }
                }
            }
            return re2;
        }

        //得到同音词
        public List<string> getsamesound(string dict)
        {
            List<string> re = new List<string>();
            // The input character must be found in hashlist; its getsinglepinyin(false) value is
            // the key compared against every other entry.
            single_dict single = get_single_dict(dict);
            string singlepinyin = single.getsinglepinyin(false);
            foreach (single_dict one in list)
            {
                // Entries with dictstyle 0 and the input character itself are skipped; of the
                // matches only dictstyle 1 and 2 are added, each with a suffix, and the other
                // styles add nothing.
                if (one.dictstyle == 0) continue;
                if (one.dict == dict) continue;
                if (one.getsinglepinyin(false) == singlepinyin)
                {
                    switch (one.dictstyle)
                    {
                        case 1:
                            re.Add(one.dict + "(含义差)");
                            break;
                        case 2:
                            re.Add(one.dict + "(含义较差)");
                            break;
                        case 3:
                            break;
                        case 4: break;
                        case 5: break;
                        case 6: break;
                    }
                }
            }
            return re;
        }

        //得到单字信息类
        public single_dict get_single_dict(string dict)
        {
            // Returns null both for an unknown character and when the lookup throws, for example
            // on a null key, so callers test for null rather than catching.
            try
            {
                if (hashlist.ContainsKey(dict) == true)
                    return hashlist[dict];
                else
                    return null;
            }
            catch
            {
                return null;
            }

        }

        //得到一个名字的拼音
        public string getnamepinyin(string name,int surlen)
        {
            StringBuilder builder = new StringBuilder(1024);
            foreach (char one in name)
            {
                single_dict single = get_single_dict(one.ToString());
                if (single == null) continue;

                if(builder.Length>0)
                    builder.Append(",");

                // The first surlen characters found in the dictionary take getsinglepinyin(true)
                // and the rest take false; unknown characters are skipped and use up none of
                // surlen. For a three-character name with surlen 1 and all characters known, the
                // result is the surname reading followed by two ordinary readings, joined by
                // commas.
                if (surlen > 0)
                {
                    surlen--;
                    builder.Append(single.getsinglepinyin(true));
                }
                else
                {
                    builder.Append(single.getsinglepinyin(false));
                }
            }
            return builder.ToString();
        }

        //得到一个名字的音调，去掉声调
        public string getnamesoundwithoutshendiao(string name,int surlen)
        {
            // The comma-separated result of getnamepinyin is handed to soundlist, which drops the
            // tones.
            string pinyin = getnamepinyin(name,surlen);
            soundlist sou = new soundlist();
            return sou.outwithoutshendaio(pinyin);
        }


        //从名字得到解释的html
        public string makehtmlfromname(string totalname,int surlen)
        {
            // Builds a whole page declaring the gbk charset. It starts with a heading holding the
            // name and its pinyin, commas turned into spaces. It then adds one block per known
            // character, in name order, with pinyin, radical, stroke count, stroke order and the
            // basic explanation, where line breaks in dictinfo become <br/>.
            StringBuilder strinfo = new StringBuilder(1024);
            strinfo.Append("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html;charset=gbk\"></head><body>\r\n");
            List<single_dict> lists = getlist(totalname);
            strinfo.Append(string.Format("<h1><B><font size=\"6\">{0}</font> <font size=\"5\">{1}</font></B></h1>\r\n",totalname,getnamepinyin(totalname,surlen).Replace(","," ")));
            strinfo.Append("<hr>");
            foreach (single_dict one in lists)
            {
                strinfo.AppendFormat("<font size=\"5\" color=\"blue\">{0} 拼音:{1}</font>", one.dict, one.pinyin.Replace(",", "&nbsp;"));
                strinfo.AppendLine("<br/>");

                strinfo.AppendFormat("　 部首:{0}<br/>\r\n", one.busou);
                strinfo.AppendFormat("　 笔画:{0}<br/>\r\n", one.bihua);
                strinfo.AppendFormat("　 笔顺:{0}<br/>\r\n", one.bishun);
                strinfo.AppendLine("<br/>");
                strinfo.AppendFormat("基本解释:<br/>\r\n");
                strinfo.AppendFormat( "{0}", one.dictinfo.Replace("\r\n", "<br/>\r\n"));
                strinfo.AppendLine("<HR style=\"border:3 dashed #d0d0d0\" width=\"100%\" SIZE=1>");
            }
            strinfo.Append("</body></html>");
            return strinfo.ToString();
        }

        //从名字得到各个字属性构成的list
        public List<single_dict> getlist(string totalname)
        {
            // Keeps character order and repeats, so a name with the same character twice yields
            // that entry twice; characters absent from hashlist are dropped.
            List<single_dict> list = new List<single_dict>();
            foreach (char one in totalname)
            {
                if (hashlist.ContainsKey(one.ToString()))
                {
                    list.Add(hashlist[one.ToString()]);
                }
            }
            return list;
        }

        //得到这个名字是否可用
        public bool getuse(string name)
        {
            // A name is usable only if every character is in the dictionary with dictstyle 5 or
            // more; an empty name returns true.
            foreach (char one in name)
            {
                if (hashlist.ContainsKey(one.ToString()) == false) return false;

                if (hashlist[one.ToString()].dictstyle < 5) return false;
            }
            return true;
        }

        public List<string> getbusoudict(string busou)
        {
            
            List<string> re = new List<string>();
            foreach (single_dict one in list)
            {
                // Only entries with dictstyle above 3 are listed, and the radical must equal busou
                // exactly.
                if (one.dictstyle <= 3) continue;
                if (one.busou == busou)
                {
                    re.Add(one.dict);
                }
            }
            return re;
        }

        public string getstylelist(int pos)
        {
            string re = "";
            foreach (single_dict one in list)
            {
                // Concatenates into one string the characters with dictstyle 3 or more whose
                // usestyle bit at pos is set.
                if (one.dictstyle < 3) continue;
                if (one.get_usestyle(pos) == true)
                {
                    re += one.dict;
                }
            }
            return re;
        }

        //取名评论
        public string namecomment(string name)
        {
            // Collects the union of usestyle bit positions 0 to 45 (4*9+9) over all known
            // characters with a non-zero usestyle; afterwards only positions handled in the switch
            // produce a phrase, and the rest are ignored.
            HashSet<int> tempuseset = new HashSet<int>();
            foreach (char one in name)
            {
                single_dict temp = get_single_dict(one.ToString());
                if (temp == null) continue;
                if (temp.usestyle == 0) continue;
                for (int i = 0; i <= 4 * 9 + 9; i++)
                {
                    if (temp.get_usestyle(i))
                    {
                        if (!tempuseset.Contains(i))
                        {
                            tempuseset.Add(i);
                        }
                    }
                }
            }
            StringBuilder re = new StringBuilder();
            // Each position appears once in the set, so a trait shared by several characters is
            // written only once.
            foreach (int i in tempuseset)
            {
                switch (i)
                {
                    case 19: re.Append("性格乐观；"); break;
                    case 20: re.Append("为人诚实；"); break;
                    case 23: re.Append("身形活泼；"); break;
                    case 24: re.Append("仕途通畅；"); break;
                    case 25: re.Append("智慧卓越；"); break;
                    case 27: re.Append("坚韧不拔；"); break;
                    case 28: re.Append("身体健康；"); break;
                    case 29: re.Append("英俊美丽；"); break;
                    case 36: re.Append("勤奋好学；"); break;
                    case 37: re.Append("品行端正；"); break;
                    case 38: re.Append("一生平安；"); break;
                    case 39: re.Append("万事顺利；"); break;
                    case 40: re.Append("生活快乐；"); break;
                    case 41: re.Append("功成名就；"); break;
                    case 42: re.Append("生活富足；"); break;
                    case 43: re.Append("家族兴旺；"); break;
                    case 44: re.Append("志向远大；"); break;
                    case 45: re.Append("身份高贵；"); break;
                }
            }
            return re.ToString();
        }

        //过滤字符串，保留词库里面的字
        public string guolvstring(string str)
        {
            // Keeps only the characters found in hashlist, in their original order; with nothing
            // loaded the result is empty.
            StringBuilder re = new StringBuilder(1024);
            foreach (char one in str)
            {
                single_dict temp=get_single_dict(one.ToString());
                if (temp == null) continue;
                re.Append(one);
            }
            return re.ToString();

        }

        //从二进制文件读取
        public bool loadfromoldfile(string filename)
        {
            // Reads an older binary layout into list only, without rebuilding hashlist or the five
            // element strings; it returns false only when the file cannot be read.
            byte[] content = dalridor.belnelix_file_operate.readfile(filename);
            if (content == null) return false;

            old_single_store single_store = new old_single_store();
            // Records are parsed from offset 5 onward; each init call returns how many bytes it
            // consumed, and 0 ends the loop.
            int index = 5;
            int listindex = 0;
            while (true)
            {
                int out_len = single_store.init(content, index);
                if (out_len == 0)
                {
                    break;
                }
                // Records must carry the marks list0, list1 and so on in sequence; the first
                // missing number stops loading even if bytes remain.
                byte[] listbyte = single_store.getsinglemark(string.Format("list{0}", listindex));
                if (listbyte == null)
                {
                    break;
                }
                listindex++;
                index += out_len;
                old_list_store liststore = new old_list_store();
                liststore.init(listbyte);
                single_dict one = new single_dict();
                byte[] dictbyte = liststore.getsinglemark("word");
                // Text fields are decoded with code page 936 (GBK); word, bihua and wordstyle are
                // read without a null check, while the later fields become an empty string when
                // absent.
                one.dict = Encoding.GetEncoding(936).GetString(dictbyte);

                dictbyte = liststore.getsinglemark("bihua");
                // bihua and wordstyle are taken from the first two bytes as an Int16 in the
                // platform's byte order.
                one.bihua = BitConverter.ToInt16(dictbyte, 0);

                dictbyte = liststore.getsinglemark("wordstyle");
                one.dictstyle = BitConverter.ToInt16(dictbyte, 0);

                dictbyte = liststore.getsinglemark("pinyin");
                if (dictbyte != null)
                {
                    one.pinyin=Encoding.GetEncoding(936).GetString(dictbyte);
                }
                else
                {
                    one.pinyin = "";
                }

                dictbyte = liststore.getsinglemark("busou");
                if (dictbyte != null)
                {
                    one.busou = Encoding.GetEncoding(936).GetString(dictbyte);
                }
                else
                {
                    one.busou = "";
                }

                dictbyte = liststore.getsinglemark("wordinfo");
                if (dictbyte != null)
                {
                    one.dictinfo = Encoding.GetEncoding(936).GetString(dictbyte);
                    // Two passes collapse runs of up to four CRLFs into one: four become two on
                    // the first pass and one on the second, while a run of five ends as two.
                    one.dictinfo = one.dictinfo.Replace("\r\n\r\n", "\r\n");
                    one.dictinfo = one.dictinfo.Replace("\r\n\r\n", "\r\n");
                }
                else
                {
                    one.dictinfo = "";
                }

                dictbyte = liststore.getsinglemark("wordlonginfo");
                if (dictbyte != null)
                {
                    one.dictlonginfo = Encoding.GetEncoding(936).GetString(dictbyte);
                    one.dictlonginfo = one.dictlonginfo.Replace("\r\n\r\n", "\r\n");
                    one.dictlonginfo = one.dictlonginfo.Replace("\r\n\r\n", "\r\n");
                }
                else
                {
                    one.dictlonginfo = "";
                }
                list.Add(one);

            }
            return true;
        }

        //保存和读取所有内容
        public byte[] madetobyte()
        {
            // Every entry is stored under the same key "list" in list order; init reads them back
            // in that order by searching from just after the previous hit.
            belnelix_classsave_function save = new belnelix_classsave_function();
            for (int i = 0; i < list.Count; i++)
            {
                save.addsingle("list", list[i].madetobyte());
            }

            return save.makebyte();
        }

        private bool init(byte[] con)
        {
            bool re = true;
            belnelix_classsave_function save = new belnelix_classsave_function();
            save.initfrombyte(con);

            int pos = 0;
            // Clears list before reading; an entry whose single_dict.init fails is dropped while
            // the rest still load, and the method returns true in every case.
            list.Clear();
            int fpos = save.find("list", pos);
            while (fpos >= 0)
            {
                single_dict one = new single_dict();
                if (one.init(save.savelist[fpos].con))
                {
                    list.Add(one);
                }
                pos = fpos + 1;
                fpos = save.find("list", pos);

            }
            return re;
        }


        //压缩格式读取保存
        public bool loadfromfile_Compress(string filename)
        {
            // hashlist is cleared first, so a failed read leaves it empty and returns false; on
            // success every entry is indexed by dict and appended to the element strings.
            hashlist.Clear();
            byte[] content = belnelix_classsave_function.loadtofile_Compress(filename);
            if (content == null) return false;
            init(content);

            foreach (single_dict one in list)
            {
                hashlist.Add(one.dict, one);

                if (one.get_five_elements(0) == true)
                {
                    jin += one.dict;
                }
                if (one.get_five_elements(1) == true)
                {
                    mu += one.dict;
                }
                if (one.get_five_elements(2) == true)
                {
                    shui += one.dict;
                }
                if (one.get_five_elements(3) == true)
                {
                    huo += one.dict;
                }
                if (one.get_five_elements(4) == true)
                {
                    tu += one.dict;
                }

            }
            return true;
        }
        public bool savetofile_Compress(string filename)
        {
            bool re = belnelix_classsave_function.savefile_Compress(filename, this.madetobyte(), 3);
            return re;
        }

        //得到、返回字典拼音索引
        public Dictionary<char, int> showdictindex()
        {
            // Builds a score for each first character, keeping the first entry met for it. The
            // score adds 1 for dictstyle 3, 2 for 4 and 5 above 4, then 5 more for a positive
            // usestyle. It subtracts 5 for a non-empty weakness and adds 8 per ';'-separated part
            // of virtue. Split always yields at least one part, so an empty virtue still adds 8.
            // For dictstyle 6, usestyle 1, no weakness and virtue "a;b" the score is 5+5+16=26.
            Dictionary<char, int> re = new Dictionary<char, int>();
            foreach (single_dict one in list)
            {
                // Any exception, for example from an empty dict string, skips only that entry.
                try
                {
                    if (re.ContainsKey(one.dict[0]))
                        continue;
                    int addnum = 0;
                    if (one.dictstyle == 3)
                    {
                        addnum++;
                    }
                    else if (one.dictstyle == 4)
                    {
                        addnum += 2;
                    }
                    else if (one.dictstyle > 4)
                    {
                        addnum += 5;
                    }
                    if (one.usestyle > 0)
                    {
                        addnum += 5;
                    }
                    if (one.weakness.Length > 0)
                    {
                        addnum -= 5;
                    }

                    string[] output = one.virtue.Split(';');
                    addnum += 8 * output.Length;
                    re.Add(one.dict[0], addnum);
                }
                catch
                {
                }
            }
            return re;
        }

        public int youhuatuijian(string name)
        {
            try
            {
                // Returns 0 if any known character has dictstyle 5 or below, otherwise 2 if any
                // has dictstyle 7, otherwise 1. Unknown characters are ignored, so an empty or
                // wholly unknown name gives 1, and an exception gives 0. Styles 6 and 7 give 2,
                // while 7 and 4 give 0.
                int re = 1;
                bool haslowstyle = false;
                foreach (char one in name)
                {
                    single_dict value = this.get_single_dict(one.ToString());
                    if (value == null) continue;

                    if (value.dictstyle <= 5)
                    {
                        haslowstyle = true;
                    }
                    else if (value.dictstyle == 7)
                    {
                        re = 2;
                    }

                }
                if (haslowstyle) re = 0;
                return re;
            }
            catch
            {
                return 0;
            }

        }

        //输出一个字的五行解释（html）
        public string outwuhang(string dict, wuhang wu)
        {
            try
            {
                // Returns an empty string for a character not in hashlist, and also when anything
                // throws, including a wuhangstr part with no wuhanginfo entry.
                StringBuilder re = new StringBuilder(256);
                single_dict one = get_single_dict(dict);
                if (one != null)
                {
                    // wuhangstr is read only after getwuhang is called with the same wu that
                    // outshow formats further down.
                    one.getwuhang(wu);
                    if (one.wuhangstr.Length == 0)
                    {
                        re.AppendFormat("<b>{0}</b>:中立无属性字<br/>\r\n", dict);
                    }
                    else
                    {
                        // Repeated parts of wuhangstr are shown and explained only once each.
                        HashSet<char> parts = new HashSet<char>();
                        foreach (char part in one.wuhangstr)
                        {
                            if (!parts.Contains(part))
                            {
                                parts.Add(part);
                            }
                        }
                        // When the character itself has an explanation, that one is used alone;
                        // otherwise its parts are listed, followed by the wu summary and each
                        // part's explanation in smaller grey text.
                        if (wuhanginfo.ContainsKey(dict))
                        {
                            re.AppendFormat("<b>{0}</b>:{1}<br/>\r\n", dict, wuhanginfo[dict]);
                        }
                        else
                        {
                            re.AppendFormat("<b>{0}</b>包含:", dict);
                            foreach (char part in parts)
                            {
                                re.AppendFormat("'{0}'", part.ToString());
                            }
                            re.AppendFormat("。\r\n");
                            re.AppendFormat("五行：{1}<br/>\r\n", dict, wu.outshow());
                            re.AppendFormat("<font size=2 color=\"#C0C0C0\">解释：<br/>\r\n");
                            foreach (char part in parts)
                            {
                                re.AppendFormat("{0}:{1}<br/>\r\n", part, wuhanginfo[part.ToString()]);
                            }
                            re.AppendFormat("</font>");
                        }
                    }
                }
                return re.ToString();
            }
            catch
            {
                return "";
            }
        }

        //输出一个字的五行解释（文本）
        public string wpf_outwuhang(string dict, wuhang wu)
        {
            try
            {
                // Follows the same lookup and branching as outwuhang but produces plain text with
                // CRLF line ends instead of tags, with the same empty result on a missing entry or
                // an exception.
                StringBuilder re = new StringBuilder(256);
                single_dict one = get_single_dict(dict);
                if (one != null)
                {
                    one.getwuhang(wu);
                    if (one.wuhangstr.Length == 0)
                    {
                        re.AppendFormat("{0}:中立无属性字\r\n", dict);
                    }
                    else
                    {
                        HashSet<char> parts = new HashSet<char>();
                        foreach (char part in one.wuhangstr)
                        {
                            if (!parts.Contains(part))
                            {
                                parts.Add(part);
                            }
                        }
                        if (wuhanginfo.ContainsKey(dict))
                        {
                            re.AppendFormat("{0}:{1}\r\n", dict, wuhanginfo[dict]);
                        }
                        else
                        {
                            re.AppendFormat("{0}包含:", dict);
                            foreach (char part in parts)
                            {
                                re.AppendFormat("'{0}'", part.ToString());
                            }
                            re.AppendFormat("。\r\n");
                            re.AppendFormat("五行：{1}\r\n", dict, wu.outshow());
                            re.AppendFormat("解释：\r\n");
                            foreach (char part in parts)
                            {
                                re.AppendFormat("{0}:{1}\r\n", part, wuhanginfo[part.ToString()]);
                            }
                        }
                    }
                }
                return re.ToString();
            }
            catch
            {
                return "";
            }
        }

        //根据拼音找到字
        public List<string> showsounddictlist(string sound)
        {
            // Matches sound exactly against each comma-separated reading. Entries with a non-zero
            // dictstyle are listed first and dictstyle 0 entries after, and the break keeps each
            // character to at most once per pass.
            List<string> tempre = new List<string>();
            foreach (single_dict one in list)
            {
                if (one.dictstyle == 0) continue;
                string[] output = one.pinyin.Split(',');
                foreach (string temp in output)
                {
                    if (temp == sound)
                    {
                        tempre.Add(one.dict);
                        break;
                    }
                }
            }
            foreach (single_dict one in list)
            {
                if (one.dictstyle != 0) continue;
                string[] output = one.pinyin.Split(',');
                foreach (string temp in output)
                {
                    if (temp == sound)
                    {
                        tempre.Add(one.dict);
                        break;
                    }
                }
            }
            return tempre;
        }
    }
}
