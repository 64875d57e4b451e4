/*
 * Holds one baby's profile and naming preferences as public fields, saves and restores them as a
 * keyed byte record, and renders them as a WPF FlowDocument. madetobyte and init mirror each
 * other: each field is stored under its own name, ints as four BitConverter bytes and strings as
 * code page 936 bytes, and the file methods wrap them with belnelix_classsave_function's
 * compressed load and save. showbabyinfo builds the document from three private list builders that
 * read the same fields. The private birthday string is shared by the display, the five-element
 * analysis and countsolartime, which derives solarbirthday from it; getapplybirthday picks which
 * of the two the analysis uses.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Documents;
using System.Windows;
using dalridor;
using c_namefunction;
namespace babygetname
{
    public class WpfBabyInfo
    {
        #region 预保留
        /// <summary>
        /// Neither field is written by madetobyte or read by init, so both are left out of saved
        /// files.
        /// </summary>
        public int changeposition = 0;
        public int maxposition = 8;
        #endregion

        #region 基础信息
        /// <summary>
        /// A value of 0 makes showbabyinfo render only the setup prompt; any other value renders
        /// the full profile.
        /// </summary>
        public int ifinit = 0;
        /// <summary>
        /// Iterated character by character in the five-element analysis, and shown in both the
        /// prompt and the title.
        /// </summary>
        public string babysurname = "";
        public int babystate = 0;//宝宝性别 0未知，1男宝宝，2女宝宝,3双胞剑男，4双胞胎女，5，龙凤胎
        public string fathersurname = "";
        public string mothersurname = "";
        public string fathername = "";
        public string mothername = "";
        /// <summary>
        /// bigarea and area are shown as one name when equal, and both are passed to getjindu in
        /// countsolartime.
        /// </summary>
        public string bigarea = "北京";
        public string area = "北京";
        /// <summary>
        /// Kept private so changes go through setbirthday. An empty string means the baby is not
        /// yet born, which hides place and weather and skips the five-element analysis. A non-empty
        /// value must parse with Convert.ToDateTime, because the display and countsolartime both
        /// parse it.
        /// </summary>
        private string birthday = "";//0000/00/00 00:01:02
        /// <summary>
        /// Derived from birthday by countsolartime. getapplybirthday uses it in place of birthday
        /// only when birthday_accurate is 1.
        /// </summary>
        public string solarbirthday = "";
        public int usesolarbirthday = 0;
        /// <summary>
        /// A value of 0 shows the birth time cut to the hour; 1 shows the raw string and adds the
        /// solarbirthday line.
        /// </summary>
        public int birthday_accurate = 0;
        /// <summary>
        /// Index 0–14 into the weather names in show_base_info; any other value shows the label
        /// alone.
        /// </summary>
        public int weather = 0;
        #endregion

        #region 取名条件
        /// <summary>
        /// avoidparent, nameshowsex and usefrequency are listed as requirements only when exactly
        /// 1; any other value counts as off.
        /// </summary>
        public int avoidparent = 1;
        public int nameshowsex = 1;
        /// <summary>
        /// A value of 1 lists five-element naming as a requirement with computed advice, and 2
        /// lists it as an optional condition; both need a non-empty birthday.
        /// </summary>
        public int usethink = 0;//使用替代
        public int usefrequency = 0;//使用低频
        /// <summary>
        /// A non-empty value is shown verbatim as the avoided characters.
        /// </summary>
        public string notusedict = "";

        public int likepoem = 0;//偏爱诗词
        public int likenew = 0;//偏爱不要太古典
        /// <summary>
        /// Values other than 1, 2 or 3 add nothing to the optional list.
        /// </summary>
        public int likenamestyle = 0;//偏爱单名1,叠名2,双名3
        /// <summary>
        /// likedict, blessing and other are each shown verbatim, with their own label, when
        /// non-empty.
        /// </summary>
        public string likedict = "";
        public string blessing = "";
        public string other = "";
        /// <summary>
        /// Saved and restored, but not read by any display method here.
        /// </summary>
        public int containnature = 0;
        #endregion
        /// <summary>
        /// init looks up each key by name through find, so a key renamed here must be renamed there
        /// too, or that field will read as missing.
        /// </summary>
        public byte[] madetobyte()
        {
            belnelix_classsave_function save = new belnelix_classsave_function();

            // BitConverter.GetBytes gives four bytes in the machine's byte order; init reads them
            // back with ToInt32 at offset 0.
            save.addsingle("ifinit", BitConverter.GetBytes(ifinit));
            // Code page 936 bytes; init decodes with the same code page, so both sides must change
            // together. An empty string stores zero bytes.
            save.addsingle("babysurname", System.Text.Encoding.GetEncoding(936).GetBytes(babysurname));
            save.addsingle("babystate", BitConverter.GetBytes(babystate));
            save.addsingle("fathersurname", System.Text.Encoding.GetEncoding(936).GetBytes(fathersurname));
            save.addsingle("mothersurname", System.Text.Encoding.GetEncoding(936).GetBytes(mothersurname));
            save.addsingle("fathername", System.Text.Encoding.GetEncoding(936).GetBytes(fathername));
            save.addsingle("mothername", System.Text.Encoding.GetEncoding(936).GetBytes(mothername));
            save.addsingle("bigarea", System.Text.Encoding.GetEncoding(936).GetBytes(bigarea));
            save.addsingle("area", System.Text.Encoding.GetEncoding(936).GetBytes(area));
            // The private birthday is saved as its stored string, not as a parsed date.
            save.addsingle("birthday", System.Text.Encoding.GetEncoding(936).GetBytes(birthday));
            save.addsingle("birthday_accurate", BitConverter.GetBytes(birthday_accurate));
            save.addsingle("solarbirthday", System.Text.Encoding.GetEncoding(936).GetBytes(solarbirthday));
            save.addsingle("usesolarbirthday", BitConverter.GetBytes(usesolarbirthday));
            save.addsingle("weather", BitConverter.GetBytes(weather));
            save.addsingle("avoidparent", BitConverter.GetBytes(avoidparent));
            save.addsingle("nameshowsex", BitConverter.GetBytes(nameshowsex));
            save.addsingle("usethink", BitConverter.GetBytes(usethink));
            save.addsingle("usefrequency", BitConverter.GetBytes(usefrequency));
            save.addsingle("notusedict", System.Text.Encoding.GetEncoding(936).GetBytes(notusedict));
            save.addsingle("likepoem", BitConverter.GetBytes(likepoem));
            save.addsingle("likenew", BitConverter.GetBytes(likenew));
            save.addsingle("likenamestyle", BitConverter.GetBytes(likenamestyle));
            save.addsingle("containnature", BitConverter.GetBytes(containnature));
            save.addsingle("likedict", System.Text.Encoding.GetEncoding(936).GetBytes(likedict));
            save.addsingle("blessing", System.Text.Encoding.GetEncoding(936).GetBytes(blessing));
            save.addsingle("other", System.Text.Encoding.GetEncoding(936).GetBytes(other));

            return save.makebyte();
        }

        /// <summary>
        /// Loads every field found in a record made by madetobyte. It returns false if any int key
        /// is missing, except birthday_accurate and usesolarbirthday. Loading does not stop at a
        /// missing key, so on false the fields that were found are already overwritten and the rest
        /// keep their earlier values. String keys never affect the result.
        /// </summary>
        public bool init(byte[] con)
        {
            belnelix_classsave_function save = new belnelix_classsave_function();
            save.initfrombyte(con);

            bool ret = true;
            // A result of -1 from find is treated as an absent key; any other value indexes
            // savelist.
            int tmp = save.find("ifinit", 0);
            if (tmp == -1)
            {
                ret = false;
            }
            else
            {
                // ToInt32 needs at least four bytes in con and throws ArgumentException otherwise.
                ifinit = BitConverter.ToInt32(save.savelist[tmp].con, 0);
            }
            tmp = save.find("babysurname", 0);
            if (tmp == -1)
            {
                // Unlike the other strings, a missing surname is reset to empty rather than left
                // as it was.
                babysurname = "";
            }
            else
            {
                babysurname = System.Text.Encoding.GetEncoding(936).GetString(save.savelist[tmp].con);
            }
            tmp = save.find("babystate", 0);
            if (tmp == -1)
            {
                ret = false;
            }
            else
            {
                babystate = BitConverter.ToInt32(save.savelist[tmp].con, 0);
            }
            // A missing string key leaves the field's current value untouched.
            tmp = save.find("fathersurname", 0);
            if (tmp == -1)
            {
            }
            else
            {
                fathersurname = System.Text.Encoding.GetEncoding(936).GetString(save.savelist[tmp].con);
            }
            tmp = save.find("mothersurname", 0);
            if (tmp == -1)
            {
            }
            else
            {
                mothersurname = System.Text.Encoding.GetEncoding(936).GetString(save.savelist[tmp].con);
            }
            tmp = save.find("fathername", 0);
            if (tmp == -1)
            {
            }
            else
            {
                fathername = System.Text.Encoding.GetEncoding(936).GetString(save.savelist[tmp].con);
            }
            tmp = save.find("mothername", 0);
            if (tmp == -1)
            {
            }
            else
            {
                mothername = System.Text.Encoding.GetEncoding(936).GetString(save.savelist[tmp].con);
            }
            tmp = save.find("bigarea", 0);
            if (tmp == -1)
            {
            }
            else
            {
                bigarea = System.Text.Encoding.GetEncoding(936).GetString(save.savelist[tmp].con);
            }
            tmp = save.find("area", 0);
            if (tmp == -1)
            {
            }
            else
            {
                area = System.Text.Encoding.GetEncoding(936).GetString(save.savelist[tmp].con);
            }
            tmp = save.find("birthday", 0);
            if (tmp == -1)
            {
            }
            else
            {
                birthday = System.Text.Encoding.GetEncoding(936).GetString(save.savelist[tmp].con);
            }
            tmp = save.find("birthday_accurate", 0);
            if (tmp == -1)
            {
                // A missing birthday_accurate or usesolarbirthday falls back to 0 without failing
                // the load.
                birthday_accurate = 0;
            }
            else
            {
                birthday_accurate = BitConverter.ToInt32(save.savelist[tmp].con, 0);
            }
            tmp = save.find("solarbirthday", 0);
            if (tmp == -1)
            {
                // When solarbirthday is absent, the birthday loaded just above is discarded,
                // leaving the profile as not yet born; this relies on birthday being read first.
                if (birthday != "")
                {
                    birthday = "";
                }
            }
            else
            {
                solarbirthday = System.Text.Encoding.GetEncoding(936).GetString(save.savelist[tmp].con);
            }
            tmp = save.find("usesolarbirthday", 0);
            if (tmp == -1)
            {
                usesolarbirthday = 0;
            }
            else
            {
                usesolarbirthday = BitConverter.ToInt32(save.savelist[tmp].con, 0);
            }
            tmp = save.find("weather", 0);
            if (tmp == -1)
            {
                // A missing weather key, or a missing key for any later int preference, marks the
                // load as incomplete.
                ret = false;
            }
            else
            {
                weather = BitConverter.ToInt32(save.savelist[tmp].con, 0);
            }
            tmp = save.find("avoidparent", 0);
            if (tmp == -1)
            {
                ret = false;
            }
            else
            {
                avoidparent = BitConverter.ToInt32(save.savelist[tmp].con, 0);
            }
            tmp = save.find("nameshowsex", 0);
            if (tmp == -1)
            {
                ret = false;
            }
            else
            {
                nameshowsex = BitConverter.ToInt32(save.savelist[tmp].con, 0);
            }
            tmp = save.find("usethink", 0);
            if (tmp == -1)
            {
                ret = false;
            }
            else
            {
                usethink = BitConverter.ToInt32(save.savelist[tmp].con, 0);
            }
            tmp = save.find("usefrequency", 0);
            if (tmp == -1)
            {
                ret = false;
            }
            else
            {
                usefrequency = BitConverter.ToInt32(save.savelist[tmp].con, 0);
            }
            tmp = save.find("notusedict", 0);
            if (tmp == -1)
            {
            }
            else
            {
                notusedict = System.Text.Encoding.GetEncoding(936).GetString(save.savelist[tmp].con);
            }
            tmp = save.find("likepoem", 0);
            if (tmp == -1)
            {
                ret = false;
            }
            else
            {
                likepoem = BitConverter.ToInt32(save.savelist[tmp].con, 0);
            }
            tmp = save.find("likenew", 0);
            if (tmp == -1)
            {
                ret = false;
            }
            else
            {
                likenew = BitConverter.ToInt32(save.savelist[tmp].con, 0);
            }
            tmp = save.find("likenamestyle", 0);
            if (tmp == -1)
            {
                ret = false;
            }
            else
            {
                likenamestyle = BitConverter.ToInt32(save.savelist[tmp].con, 0);
            }
            tmp = save.find("containnature", 0);
            if (tmp == -1)
            {
                ret = false;
            }
            else
            {
                containnature = BitConverter.ToInt32(save.savelist[tmp].con, 0);
            }
            tmp = save.find("likedict", 0);
            if (tmp == -1)
            {
            }
            else
            {
                likedict = System.Text.Encoding.GetEncoding(936).GetString(save.savelist[tmp].con);
            }
            tmp = save.find("blessing", 0);
            if (tmp == -1)
            {
            }
            else
            {
                blessing = System.Text.Encoding.GetEncoding(936).GetString(save.savelist[tmp].con);
            }
            tmp = save.find("other", 0);
            if (tmp == -1)
            {
            }
            else
            {
                other = System.Text.Encoding.GetEncoding(936).GetString(save.savelist[tmp].con);
            }
            return ret;
        }

        /// <summary>
        /// Returns false when loadtofile_Compress yields null; otherwise it returns init's result,
        /// which can be false for a partly loaded record.
        /// </summary>
        public bool loadfromfile_Compress(string filename)
        {
            byte[] con = belnelix_classsave_function.loadtofile_Compress(filename);
            if (con == null) return false;
            return init(con);
        }

        /// <summary>
        /// Serializes the current fields with madetobyte, passes them to savefile_Compress and
        /// returns that call's result.
        /// </summary>
        public bool savetofile_Compress(string filename)
        {
            bool ret = belnelix_classsave_function.savefile_Compress(filename, madetobyte(), 3);
            return ret;
        }
        //宝宝承载部分
        public FlowDocument showbabyinfo(dictlist localdict)//显示宝宝完整资料
        {
            // Builds a new document on each call. An uninitialised profile (ifinit 0) gets only
            // the setup prompt and guidance list. Otherwise the document gets a bold title, the
            // basic and required sections, and the optional section when it has items. Only the
            // required section uses localdict.
            FlowDocument ret = new FlowDocument();
            Paragraph par;
            Run run;
            if (ifinit == 0)
            {
                par = new Paragraph();
                // babysurname may be empty, which leaves the quotes in the prompt empty.
                run = new Run(string.Format("请初始化‘{0}’姓宝宝信息", babysurname));
                par.Inlines.Add(run);
                ret.Blocks.Add(par);

                par = new Paragraph();
                run = new Run("操作提示：");
                par.Inlines.Add(run);
                ret.Blocks.Add(par);

                // This is the WPF System.Windows.Documents.List, not a generic collection.
                List lis = new List();

                par = new Paragraph();
                run = new Run("新用户请点击左下角“取名导向”按钮。");
                par.Inlines.Add(run);
                ListItem it1 = new ListItem(par);
                lis.ListItems.Add(it1);

                par = new Paragraph();
                run = new Run("“取名导向”能帮你熟悉取名流程。");
                par.Inlines.Add(run);
                it1 = new ListItem(par);
                lis.ListItems.Add(it1);

                par = new Paragraph();
                run = new Run("“自助取名”：自定义取名条件，适合中高级用户,更多选择。");
                par.Inlines.Add(run);
                it1 = new ListItem(par);
                lis.ListItems.Add(it1);

                ret.Blocks.Add(lis);
            }
            else
            {
                par = new Paragraph();
                par.FontSize = 16;
                par.FontWeight = FontWeights.Bold;
                run = new Run(string.Format("‘{0}’宝宝简介", babysurname));
                par.Inlines.Add(run);
                ret.Blocks.Add(par);

                par = new Paragraph();
                run = new Run("基本信息");
                par.FontWeight = FontWeights.Bold;
                par.Inlines.Add(run);
                ret.Blocks.Add(par);
                ret.Blocks.Add(show_base_info());

                par = new Paragraph();
                run = new Run("必要条件");
                par.FontWeight = FontWeights.Bold;
                par.Inlines.Add(run);
                ret.Blocks.Add(par);
                ret.Blocks.Add(show_requisite_info(localdict));

                // Built before its heading so the heading can be skipped when no optional
                // condition is set.
                List morecondition = show_morecondition_info();
                if (morecondition.ListItems.Count > 0)
                {
                    par = new Paragraph();
                    run = new Run("可选条件");
                    par.FontWeight = FontWeights.Bold;
                    par.Inlines.Add(run);
                    ret.Blocks.Add(par);
                    ret.Blocks.Add(morecondition);
                }
            }
            return ret;
        }

        /// <summary>
        /// Wraps one string in a paragraph inside a list item; all three list builders use it for
        /// every line.
        /// </summary>
        private ListItem madetoListItem(string str)
        {
            Paragraph par = new Paragraph();
            Run run = new Run(str);
            par.Inlines.Add(run);
            return new ListItem(par);
        }
        /// <summary>
        /// Always adds the sex line and the birth line. Parent lines appear only when a surname or
        /// given name is set, and place and weather only when birthday is non-empty.
        /// </summary>
        private List show_base_info()
        {
            List ret = new List();
            string str = "";
            //性别
            switch (babystate)
            {
                case 0:
                    str = "未知性别";
                    break;
                case 1:
                    str = "性别：男宝宝";
                    break;
                case 2:
                    str = "性别：女宝宝";
                    break;
                case 3:
                    str = "双胞胎（男）";
                    break;
                case 4:
                    str = "双胞胎（女）";
                    break;
                case 5:
                    str = "龙凤胎";
                    break;
            }
            // A babystate outside 0–5 leaves str empty, and a blank item is still added.
            ret.ListItems.Add(madetoListItem(str));

            str = "";
            // Surname plus name gives the full name, surname alone adds an honorific, and name
            // alone is shown as is; e.g. surname 王 with an empty name gives 父亲：王先生, and with
            // neither set the line is skipped.
            if (fathersurname.Length != 0)
            {
                if (fathername.Length != 0)
                {
                    str = string.Format("父亲：{0}{1}", fathersurname, fathername);
                }
                else
                {
                    str = string.Format("父亲：{0}先生", fathersurname);
                }
            }
            else
            {
                if (fathername.Length != 0)
                {
                    str = string.Format("父亲：{0}", fathername);
                }
            }
            if (str != "") ret.ListItems.Add(madetoListItem(str));

            str = "";
            // Same four cases as the father, with the female honorific.
            if (mothersurname.Length != 0)
            {
                if (mothername.Length != 0)
                {
                    str = string.Format("母亲：{0}{1}", mothersurname, mothername);
                }
                else
                {
                    str = string.Format("母亲：{0}女士", mothersurname);
                }
            }
            else
            {
                if (mothername.Length != 0)
                {
                    str = string.Format("母亲：{0}", mothername);
                }
            }
            if (str != "") ret.ListItems.Add(madetoListItem(str));

            if (birthday == "")
            {
                str = "宝宝未出生";
            }
            else
            {
                // Convert.ToDateTime parses with the current culture and throws FormatException if
                // birthday is not a date.
                DateTime tmp = Convert.ToDateTime(birthday);
                // An imprecise time is shown only down to its hour; an accurate one shows the
                // stored string verbatim.
                if (birthday_accurate == 0)
                {
                    str = "出生时间:" + tmp.ToString("yyyy年MM月dd日H点");
                }
                else
                {
                    str = "出生时间:" + birthday;
                }
            }
            ret.ListItems.Add(madetoListItem(str));

            // The solar time line appears whenever birthday_accurate is 1, even if solarbirthday
            // is still empty.
            if (birthday_accurate == 1)
            {
                str = "真太阳时:" + solarbirthday;
                ret.ListItems.Add(madetoListItem(str));
            }

            if (birthday != "")
            {
                // Equal names are shown once; otherwise area is shown with bigarea in parentheses.
                if (bigarea == area)
                {
                    str = string.Format("出生地：{0}", area);
                }
                else
                {
                    str = string.Format("出生地：{0}({1})", area, bigarea);
                }
                ret.ListItems.Add(madetoListItem(str));

                //天气
                str = "天气:";
                switch (weather)
                {
                    case 0:
                        str += "晴";
                        break;
                    case 1:
                        str += "阴";
                        break;
                    case 2:
                        str += "多云";
                        break;
                    case 3:
                        str += "雾";
                        break;
                    case 4:
                        str += "沙尘暴";
                        break;
                    case 5:
                        str += "小雨";
                        break;
                    case 6:
                        str += "中雨";
                        break;
                    case 7:
                        str += "大雨";
                        break;
                    case 8:
                        str += "雷阵雨";
                        break;
                    case 9:
                        str += "冻雨";
                        break;
                    case 10:
                        str += "雨夹雪";
                        break;
                    case 11:
                        str += "小雪";
                        break;
                    case 12:
                        str += "中雪";
                        break;
                    case 13:
                        str += "大雪";
                        break;
                    case 14:
                        str += "冰雹";
                        break;
                }
                ret.ListItems.Add(madetoListItem(str));
            }
            return ret;
        }
        /// <summary>
        /// Builds the required section; only this part calls into localdict and the five-element
        /// calculation.
        /// </summary>
        private List show_requisite_info(dictlist localdict)
        {
            List ret = new List();
            string str = "";

            if ((birthday != "") && (usethink == 1))
            {
                chinesedatetime chinesebazi = new chinesedatetime();
                // calculate receives the applied birthday first (the solar time when accurate and
                // available) and the raw birthday second; both must parse as dates.
                chinesebazi.calculate(Convert.ToDateTime(getapplybirthday()), Convert.ToDateTime(getbirthday()));
                wuhang bazitongji = new wuhang();
                wuhang bazi_surname = new wuhang();
                // Each surname character's five-element value is looked up in localdict and added
                // into bazi_surname, so a two-character surname makes two lookups.
                foreach (char xing in babysurname)
                {
                    wuhang xtmp = new wuhang();
                    localdict.outwuhang(xing.ToString(), xtmp);
                    bazi_surname.add(xtmp);
                }
                // getinfo fills bazitongji from the chart, the surname and its summed values;
                // jianyi then gives the advice text appended after the method line.
                chinesebazi.getinfo(bazitongji, babysurname, bazi_surname, birthday_accurate);

                str = "取名方法：五行取名\r\n" + bazitongji.jianyi();
                ret.ListItems.Add(madetoListItem(str));
            }

            if (avoidparent == 1)
            {
                str = "父母名字：规避(包含相似音)";
                ret.ListItems.Add(madetoListItem(str));
            }
            if (nameshowsex == 1)
            {
                str = "宝宝性别：呈现";
                ret.ListItems.Add(madetoListItem(str));
            }

            if (usefrequency == 1)
            {
                str = "使用频率：低";
                ret.ListItems.Add(madetoListItem(str));
            }

            if (notusedict != "")
            {
                str = string.Format("忌讳字：{0}", notusedict);
                ret.ListItems.Add(madetoListItem(str));
            }

            return ret;
        }
        /// <summary>
        /// Builds the optional section from the preference fields; showbabyinfo drops the section
        /// when this returns no items.
        /// </summary>
        private List show_morecondition_info()
        {
            List ret = new List();
            string str = "";
            // usethink 2 lists five-element naming as a secondary consideration, paired with the
            // usethink 1 case in the required section.
            if ((birthday != "") && (usethink == 2))
            {
                str = "兼顾五行取名";
                ret.ListItems.Add(madetoListItem(str));
            }

            if (likepoem == 1)
            {
                str = "喜好诗词取名";
                ret.ListItems.Add(madetoListItem(str));
            }
            if (likenew == 1)
            {
                str = "取名不要太古典";
                ret.ListItems.Add(madetoListItem(str));
            }
            if (likenamestyle == 1)
            {
                str = "喜好单名";
                ret.ListItems.Add(madetoListItem(str));
            }
            else if (likenamestyle == 2)
            {
                str = "喜好叠名";
                ret.ListItems.Add(madetoListItem(str));
            }
            else if (likenamestyle == 3)
            {
                str = "喜好双名";
                ret.ListItems.Add(madetoListItem(str));
            }

            if (likedict != "")
            {
                str = string.Format("喜好字：{0}", likedict);
                ret.ListItems.Add(madetoListItem(str));
            }
            if (blessing != "")
            {
                str = string.Format("祝福：{0}", blessing);
                ret.ListItems.Add(madetoListItem(str));
            }
            if (other != "")
            {
                str = string.Format("备注：{0}", other);
                ret.ListItems.Add(madetoListItem(str));
            }
            return ret;
        }

        /// <summary>
        /// Stores the string as given, without validation, and does not refresh solarbirthday; call
        /// countsolartime afterwards to keep the two in step.
        /// </summary>
        public void setbirthday(string day)
        {
            birthday = day;
        }

        public string getbirthday()
        {
            return birthday;
        }
        /// <summary>
        /// Returns solarbirthday only when birthday_accurate is 1 and solarbirthday is non-empty;
        /// e.g. accurate 1 with no solar time yet falls back to birthday.
        /// </summary>
        public string getapplybirthday()
        {
            if (birthday_accurate == 1)
            {
                if (solarbirthday != "")
                {
                    return solarbirthday;
                }
            }
            return birthday;
        }
        /// <summary>
        /// Does nothing for an empty birthday. Otherwise it passes getjindu's value for bigarea and
        /// area, plus the parsed birthday, to solartime. It stores the result's ToString, whose
        /// format follows the current culture and is later parsed back with Convert.ToDateTime
        /// through getapplybirthday.
        /// </summary>
        public void countsolartime(baby_area_list areadata)
        {
            if (birthday != "")
            {
                double jindu = areadata.getjindu(bigarea, area);
                solarbirthday = c_namefunction.countsolartime.solartime(jindu, Convert.ToDateTime(birthday)).ToString();
            }
        }
    }
}
