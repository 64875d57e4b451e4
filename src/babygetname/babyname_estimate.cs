using System;
using System.Collections.Generic;
using System.Text;
using dalridor;

namespace babygetname
{
    /// <summary>
    /// 名字评估。Every estimate gives 0 to 5, 5 being best; the callers take 5 minus the score
    /// off a total of 100. The info strings list one reason per line, the lines joined by "<br>"
    /// (the HTML pages keep it, the WPF pages turn it into a space).
    /// The surname characters are read with their surname reading (getsinglepinyin(true)),
    /// the given-name characters with their first reading.
    /// single_dict.dictstructure, the character's structure: 0 unknown, 1 独体, 2 左右, 3 上下,
    /// 4 左中右, 5 上中下, 6 包围.
    /// </summary>
    public static class babyname_estimate
    {
        private static string joinname(List<single_dict> surlist, List<single_dict> namelist)
        {
            StringBuilder sb = new StringBuilder(8);
            foreach (single_dict one in surlist)
                sb.Append(one.dict);
            foreach (single_dict one in namelist)
                sb.Append(one.dict);
            return sb.ToString();
        }

        private static void addinfo(ref string info, string line)
        {
            if (info.Length != 0)
                info += "<br>";
            info += line;
        }

        private static int limit(int score)
        {
            if (score < 0) return 0;
            if (score > 5) return 5;
            return score;
        }

        /// <summary>
        /// 音律 (the return value): the tones of the whole name. All tones the same costs 2 (for
        /// example 张三 zhāng sān, two first tones), three or more characters all level (1, 2) or all
        /// oblique (3, 4) cost 1, and each pair of third tones side by side costs 1.
        /// 读音 (readscore): each pair of neighbouring characters with the same initial, the same
        /// final or the same syllable costs 1 (a doubled character such as 婷婷 is meant and
        /// costs nothing), and each given-name character with more than one reading costs 1.
        /// </summary>
        public static int estimate_mode(List<single_dict> surlist, List<single_dict> namelist, ref int readscore, ref string readinfo, ref string modeinfo)
        {
            List<single_dict> all = new List<single_dict>();
            all.AddRange(surlist);
            all.AddRange(namelist);
            List<int> tones = new List<int>();
            List<string> shengmu = new List<string>();
            List<string> yunmu = new List<string>();
            for (int i = 0; i < all.Count; i++)
            {
                bool ifsur = i < surlist.Count;
                // getmode gives the first reading's tone first; 0 means no tone mark.
                tones.Add(all[i].getmode(ifsur)[0] - '0');
                string lastsyllable = "";
                shengmu.Add(all[i].getsyllable(ifsur, ref lastsyllable));
                yunmu.Add(lastsyllable);
            }
            //音律
            int score = 5;
            modeinfo = "";
            List<int> known = tones.FindAll(t => t > 0);
            if (known.Count >= 2 && known.TrueForAll(t => t == known[0]))
            {
                score -= 2;
                addinfo(ref modeinfo, string.Format("全名都是{0}声，读来平直单调", known[0]));
            }
            else if (known.Count >= 3 && known.TrueForAll(t => t <= 2))
            {
                score -= 1;
                addinfo(ref modeinfo, "全名都是平声（一、二声），缺少起伏");
            }
            else if (known.Count >= 3 && known.TrueForAll(t => t >= 3))
            {
                score -= 1;
                addinfo(ref modeinfo, "全名都是仄声（三、四声），读来拗口");
            }
            for (int i = 0; i + 1 < all.Count; i++)
            {
                if (tones[i] == 3 && tones[i + 1] == 3)
                {
                    score -= 1;
                    addinfo(ref modeinfo, string.Format("{0}{1}两个三声相连，连读要变调", all[i].dict, all[i + 1].dict));
                }
            }
            //读音
            readscore = 5;
            readinfo = "";
            for (int i = 0; i + 1 < all.Count; i++)
            {
                if (all[i].dict == all[i + 1].dict) continue;
                string pair = all[i].dict + all[i + 1].dict;
                if (shengmu[i] == shengmu[i + 1] && yunmu[i] == yunmu[i + 1])
                {
                    readscore -= 1;
                    addinfo(ref readinfo, string.Format("{0}读音相同（{1}），不易分辨", pair, shengmu[i] + yunmu[i]));
                }
                else if (shengmu[i].Length != 0 && shengmu[i] == shengmu[i + 1])
                {
                    readscore -= 1;
                    addinfo(ref readinfo, string.Format("{0}声母相同（{1}），读来绕口", pair, shengmu[i]));
                }
                else if (yunmu[i].Length != 0 && yunmu[i] == yunmu[i + 1])
                {
                    readscore -= 1;
                    addinfo(ref readinfo, string.Format("{0}韵母相同（{1}），读来绕口", pair, yunmu[i]));
                }
            }
            foreach (single_dict one in namelist)
            {
                if (one.toomanyread != 0 || one.pinyin.IndexOf(',') >= 0)
                {
                    readscore -= 1;
                    addinfo(ref readinfo, string.Format("{0}是多音字（{1}），容易读错", one.dict, one.pinyin));
                }
            }
            readscore = limit(readscore);
            return limit(score);
        }

        /// <summary>
        /// 整体字形结构 (the return value, reasons in layoutinfo): the whole name in one structure
        /// family (独体; 左右 and 左中右; 上下 and 上中下; 包围) costs 1, or 2 for three characters or
        /// more; strokes 15 or more apart between two characters cost 1.
        /// 书写难度 (writescore, reasons in writeinfo), given-name characters only: more than 20
        /// strokes costs 2, 16 to 20 costs 1, and more than 30 strokes in all costs 1.
        /// surname and name only name the whole name in the reasons; when both are empty the
        /// characters of the lists are used.
        /// </summary>
        public static int estimate_layout(List<single_dict> surlist, List<single_dict> namelist, ref int writescore, ref string layoutinfo, ref string writeinfo, string surname, string name)
        {
            List<single_dict> all = new List<single_dict>();
            all.AddRange(surlist);
            all.AddRange(namelist);
            string showname = surname + name;
            if (showname.Length == 0)
                showname = joinname(surlist, namelist);
            //字形结构
            int score = 5;
            layoutinfo = "";
            List<int> family = new List<int>();
            foreach (single_dict one in all)
            {
                int s = one.dictstructure;
                if (s <= 0) continue;
                // 左中右 counts with 左右, 上中下 with 上下.
                if (s == 4) s = 2;
                if (s == 5) s = 3;
                family.Add(s);
            }
            if (family.Count >= 2 && family.TrueForAll(s => s == family[0]))
            {
                string[] show = { "", "都是独体字，字形单薄", "都是左右结构，字形松散", "都是上下结构，字形瘦长", "", "", "都是包围结构，字形拥挤" };
                if (family[0] < show.Length && show[family[0]].Length != 0)
                {
                    score -= family.Count >= 3 ? 2 : 1;
                    addinfo(ref layoutinfo, showname + show[family[0]]);
                }
            }
            single_dict most = null, least = null;
            foreach (single_dict one in all)
            {
                if (one.bihua <= 0) continue;
                if (most == null || one.bihua > most.bihua) most = one;
                if (least == null || one.bihua < least.bihua) least = one;
            }
            if (most != null && most.bihua - least.bihua >= 15)
            {
                score -= 1;
                addinfo(ref layoutinfo, string.Format("笔画多少悬殊（{0}{1}画，{2}{3}画），字形轻重不均", most.dict, most.bihua, least.dict, least.bihua));
            }
            //书写难度
            writescore = 5;
            writeinfo = "";
            int total = 0;
            foreach (single_dict one in namelist)
            {
                total += one.bihua;
                if (one.bihua > 20)
                {
                    writescore -= 2;
                    addinfo(ref writeinfo, string.Format("{0}共{1}画，书写困难", one.dict, one.bihua));
                }
                else if (one.bihua >= 16)
                {
                    writescore -= 1;
                    addinfo(ref writeinfo, string.Format("{0}共{1}画，书写较繁", one.dict, one.bihua));
                }
            }
            if (total > 30)
            {
                writescore -= 1;
                addinfo(ref writeinfo, string.Format("名字共{0}画，书写费时", total));
            }
            writescore = limit(writescore);
            return limit(score);
        }

        /// <summary>
        /// 部首重复: each character whose radical an earlier, different character of the whole
        /// name already has costs 2, so 5 means no radical repeats (江河 gives 3, 江河湖 gives 1).
        /// </summary>
        public static int estimate_busou(List<single_dict> surlist, List<single_dict> namelist)
        {
            List<single_dict> all = new List<single_dict>();
            all.AddRange(surlist);
            all.AddRange(namelist);
            HashSet<string> dicts = new HashSet<string>();
            HashSet<string> busous = new HashSet<string>();
            int score = 5;
            foreach (single_dict one in all)
            {
                // A doubled character repeats on purpose and is counted once.
                if (!dicts.Add(one.dict)) continue;
                if (one.busou == null || one.busou.Length == 0) continue;
                if (!busous.Add(one.busou))
                    score -= 2;
            }
            return limit(score);
        }

        /// <summary>
        /// 接受度 of the given-name characters: a character rated 含义差 (dictstyle 1) costs 3, one
        /// rated 含义较差 (dictstyle 2) costs 2, and one with a weakness costs 1; info names each.
        /// </summary>
        public static int estimate_ifbaddict(List<single_dict> namelist, ref string info)
        {
            int score = 5;
            info = "";
            HashSet<string> dicts = new HashSet<string>();
            foreach (single_dict one in namelist)
            {
                if (!dicts.Add(one.dict)) continue;
                if (one.dictstyle == 1)
                {
                    score -= 3;
                    addinfo(ref info, string.Format("{0}：含义差", one.dict));
                }
                else if (one.dictstyle == 2)
                {
                    score -= 2;
                    addinfo(ref info, string.Format("{0}：含义较差", one.dict));
                }
                if (one.weakness != null && one.weakness.Length != 0)
                {
                    score -= 1;
                    List<string> parts = new List<string>(one.weakness.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
                    addinfo(ref info, string.Format("{0}：{1}", one.dict, string.Join("，", parts.ToArray())));
                }
            }
            return limit(score);
        }

        /// <summary>
        /// The blessings of the name's characters ("字：寓意", each character once, in name order),
        /// with the sex the name suits in sex (blessinglist.getsexname: 0 both, 1 boy, 2 girl,
        /// 3 flawed) and, for 3, the reasons in info.
        /// </summary>
        public static List<string> estimate_sex(string name, blessinglist blessings, ref int sex, ref string info)
        {
            List<string> ret = new List<string>();
            HashSet<char> dicts = new HashSet<char>();
            foreach (char c in name)
            {
                if (!dicts.Add(c)) continue;
                string bless = blessings.getblessstr(c.ToString());
                if (bless == null) continue;
                ret.Add(string.Format("{0}：{1}", c, bless));
            }
            info = "";
            sex = blessings.getsexname(name, ref info);
            return ret;
        }
    }
}
