/*
 * Turns name-lookup results for a surname plus given name into WPF FlowDocuments and a Canvas
 * chart. The document builders each create a fresh FlowDocument from the dictionary, word, name,
 * blessing and famous-person objects passed in, and keep no state between calls.
 * show_name_synthesize rolls many sub-scores into a total that starts at 100, using
 * madetoestimateitem, madetoListItem and the showestimateitem_* helpers to word and colour each
 * line. The chart path runs drawwuhangintoImage into drawwuhangtocanvas, which builds pentagon
 * vertices with getfivepolygon and hands them to the fill, outline, spoke and label helpers.
 */
namespace babygetname
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using System.Windows;
    using System.Text;

    /// <summary>
    /// Holds only static methods; each call builds its own blocks or shapes and returns or attaches
    /// them, so calls can come in any order.
    /// </summary>
    public class wpf_showinfo_function
    {
        /// <summary>
        /// Starts with a bold header of the full name and its pinyin. Then, for every entry getlist
        /// returns for the joined surname and name, it adds a line with the character and pinyin, a
        /// bulleted list of radical, stroke count and stroke order, and the basic explanation. An
        /// empty lookup leaves only the header.
        /// </summary>
        public static FlowDocument show_name_meaning(dictlist localdict, string surname, string name)
        {
            var document = new FlowDocument();

            var para_name = new Paragraph();
            // getnamepinyin gets the joined name plus the surname length; its comma-separated
            // result is shown with spaces between syllables.
            Run run_namepy = new Run(surname + name + " " + localdict.getnamepinyin((surname + name), surname.Length).Replace(",", " "));
            para_name.Inlines.Add(run_namepy);
            para_name.FontWeight = FontWeights.Bold;
            para_name.FontSize = 20;
            document.Blocks.Add(para_name);
            var nametable = localdict.getlist(surname + name);
            foreach (var onename in nametable)
            {
                Paragraph para = new Paragraph();
                Run run = new Run(onename.dict + " 拼音:" + onename.pinyin.Replace(",", " "));
                para.Inlines.Add(run);
                document.Blocks.Add(para);
                // Written without type arguments, List resolves to System.Windows.Documents.List,
                // the WPF bullet-list block, not the generic collection.
                var list = new List();

                para = new Paragraph();
                run = new Run(string.Format("部首:{0}", onename.busou));
                para.Inlines.Add(run);
                var item = new ListItem(para);
                list.ListItems.Add(item);

                para = new Paragraph();
                run = new Run(string.Format("笔画:{0}", onename.bihua));
                para.Inlines.Add(run);
                item = new ListItem(para);
                list.ListItems.Add(item);

                para = new Paragraph();
                run = new Run(string.Format("笔顺:{0}", onename.bishun));
                para.Inlines.Add(run);
                item = new ListItem(para);
                list.ListItems.Add(item);


                document.Blocks.Add(list);

                para = new Paragraph();
                run = new Run("基本解释:");
                para.Inlines.Add(run);
                document.Blocks.Add(para);
                para = new Paragraph();
                run = new Run(string.Format("{0}", onename.dictinfo));
                para.Inlines.Add(run);
                document.Blocks.Add(para);
            }
            return document;
        }
        /// <summary>
        /// Builds the full evaluation: a header, a total-score line, a list of sound and structure
        /// items, optional remark and warning paragraphs, then a list of meaning, fame and
        /// reputation items. Each sub-score is read on a 0-to-5 scale and its shortfall from 5 is
        /// taken off the total, so the total can only be known at the end.
        /// </summary>
        public static FlowDocument show_name_synthesize(dictlist localdict, string surname, string name, wordlist words, namelist localnames, dalridor.blessinglist blessing_list, wpf_babyname_famous famouspersonlist)
        {
            var document = new FlowDocument();

            var para_name = new Paragraph();
            Run run_namepy = new Run(surname + name + " " + localdict.getnamepinyin((surname + name), surname.Length).Replace(",", " "));
            para_name.Inlines.Add(run_namepy);
            para_name.FontWeight = FontWeights.Bold;
            para_name.FontSize = 24;
            document.Blocks.Add(para_name);
            //此处是评估系统
            Paragraph para_estimateFull = new Paragraph();
            para_estimateFull.FontWeight = FontWeights.Bold;
            para_estimateFull.FontSize = 24;
            para_estimateFull.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Blue); //新建画笔.
            document.Blocks.Add(para_estimateFull);


            //开始做名字评估
            //1读取姓和名的字典长度
            var surlist = localdict.getlist(surname);
            var namelist = localdict.getlist(name);
            para_name = new Paragraph();
            run_namepy = new Run("单项评估");
            para_name.Inlines.Add(run_namepy);
            para_name.FontWeight = FontWeights.Bold;
            para_name.FontSize = 16;
            document.Blocks.Add(para_name);
            //读音及结构评估
            var mylist = new List();
            //读音评估：包括读音，拼写，词语合理
            soundlist tsl = new soundlist();
            var score_sound_all = 0;
            var soundinfo = "";
            var totalqname = surname + name;
            // Slides over each adjacent pair of characters in the full name. For a one-character
            // surname and two-character given name "ABC", i=0 checks "AB" with surname.Length - i
            // = 1 and i=1 checks "BC" with 0. A one-character total name skips the loop, so the
            // sound score stays 0.
            for (var i = 0; i < totalqname.Length - 1; i++)
            {
                var tempnow = words.estimate(localdict.getnamepinyin(totalqname.Substring(i, 2), surname.Length - i), tsl);
                var tempjoinstr = words.estimatestr(localdict.getnamepinyin(totalqname.Substring(i, 2), surname.Length - i), tsl, totalqname.Substring(i, 2));
                // A pair's score counts only when estimatestr returns some text, so pairs with
                // nothing to report add neither points nor a line.
                if (tempjoinstr.Length > 0)
                {
                    soundinfo += (totalqname.Substring(i, 2));
                    soundinfo += (":");
                    score_sound_all += tempnow;
                    soundinfo = soundinfo + (tempjoinstr) + ("\r\n");
                }
            }
            //总分计算
            var allscore = 100;
            allscore += score_sound_all;

            int readscore = 0;
            var readinfo = "";
            var soundmusicinfo = "";

            // estimate_mode returns the tone/rhythm score and fills readscore, readinfo and
            // soundmusicinfo through the ref parameters, so these three must be read only after
            // this call.
            var estimate_ret = babyname_estimate.estimate_mode(surlist, namelist, ref readscore, ref readinfo, ref soundmusicinfo);
            var showstr = madetoestimateitem("音律", estimate_ret, soundmusicinfo);

            mylist.ListItems.Add(madetoListItem(showstr, estimate_ret));

            showstr = madetoestimateitem("读音", readscore, readinfo);
            mylist.ListItems.Add(madetoListItem(showstr, readscore));
            // Example: a tone score of 4 and a reading score of 3 take 1 and 2 points off, leaving
            // 97 if nothing else changed the total.
            allscore -= (5 - estimate_ret);
            allscore -= (5 - readscore);

            // Shown as score_sound_all + 5 so that a zero pair score reads as 5 (perfect) and -2
            // reads as 3; this is display only, as the pair score was already applied to the
            // total.
            showstr = madetoestimateitem("包含词及谐音词", score_sound_all + 5, soundinfo);
            mylist.ListItems.Add(madetoListItem(showstr, score_sound_all + 5));

            //结构评估：字形、整体
            int writescore = 0;
            var layoutinfo = "";
            var writeinfo = "";
            // estimate_layout returns the overall shape score and fills writescore plus both
            // explanation strings through ref.
            var layoutscore = babyname_estimate.estimate_layout(surlist, namelist, ref writescore, ref layoutinfo, ref writeinfo, surname, name);

            allscore -= (5 - layoutscore);
            allscore -= (5 - writescore);

            showstr = madetoestimateitem("整体字形结构", layoutscore, layoutinfo);
            mylist.ListItems.Add(madetoListItem(showstr, layoutscore));
            showstr = madetoestimateitem("书写难度", writescore, writeinfo);
            mylist.ListItems.Add(madetoListItem(showstr, writescore));

            int busouscore = babyname_estimate.estimate_busou(surlist, namelist);

            allscore -= (5 - busouscore);
            // Any radical score other than 5 gets the note that radicals repeat within the name; a
            // perfect score gets no note.
            if (busouscore != 5)
            {
                showstr = madetoestimateitem("整体构成", busouscore, "姓名中部首重复");
            }
            else
            {
                showstr = madetoestimateitem("整体构成", busouscore, "");
            }

            mylist.ListItems.Add(madetoListItem(showstr, busouscore));

            var baddictinfo = "";
            // Only the given-name entries are checked here; the surname entries are not passed in.
            int baddictscore = babyname_estimate.estimate_ifbaddict(namelist, ref baddictinfo);
            allscore -= (5 - baddictscore);
            showstr = madetoestimateitem("接受度", baddictscore, baddictinfo);
            mylist.ListItems.Add(madetoListItem(showstr, baddictscore));

            var remarksinfo = "";
            // Collects non-empty remarks from each given-name entry as "character:remark。" in one
            // running string.
            foreach (var singledict in namelist)
            {
                if (singledict.remarks != "")
                {
                    remarksinfo += string.Format("{0}:{1}。", singledict.dict, singledict.remarks);
                }
            }
            // The list is placed before the remarks paragraph, so remarks and the special warning
            // appear below the sound and structure items.
            document.Blocks.Add(mylist);
            //显示本字信息：音律以及生僻字
            if (remarksinfo != "")
            {
                para_name = new Paragraph();
                run_namepy = new Run(remarksinfo);
                para_name.Inlines.Add(run_namepy);
                para_name.FontSize = 16;
                para_name.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Blue); //新建画笔.
                document.Blocks.Add(para_name);
            }

            //逐字检查名字是否有弱点
            var tempsing = localnames.getsingle(name);
            if (tempsing != null)
            {
                if (tempsing.weakness.Length > 0)
                {
                    para_name = new Paragraph();
                    run_namepy = new Run(string.Format("特别提示：\r\n{0}：{1}", tempsing.name, tempsing.weakness));
                    para_name.Inlines.Add(run_namepy);
                    para_name.FontSize = 16;
                    para_name.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Blue); //新建画笔.
                    document.Blocks.Add(para_name);
                }
            }
            para_name = new Paragraph();
            run_namepy = new Run("含义评估");
            para_name.Inlines.Add(run_namepy);
            para_name.FontWeight = FontWeights.Bold;
            para_name.FontSize = 16;
            document.Blocks.Add(para_name);

            //含义评估
            mylist = new List();

            var sexscore = 0;
            var sexstr = "";
            //取词评估
            var blessinglist = babyname_estimate.estimate_sex(name, blessing_list,
                                                              ref sexscore, ref sexstr);
            var estimate_sex = 0;
            // For an unlisted name the computed sex code is shown, coloured red (3) when an
            // explanation came back and default (5) when not; for a listed name its stored
            // getsex() value is shown with no explanation and default colour.
            if (tempsing == null)
            {
                if (sexstr.Length == 0)
                {
                    mylist.ListItems.Add(madetoListItem(showestimateitem_sex(sexscore, sexstr), 5));
                }
                else
                {
                    mylist.ListItems.Add(madetoListItem(showestimateitem_sex(sexscore, sexstr), 3));
                }
                estimate_sex = sexscore;
            }
            else
            {
                mylist.ListItems.Add(madetoListItem(showestimateitem_sex(tempsing.getsex(), ""), 5));
                estimate_sex = tempsing.getsex();
            }
            mylist.ListItems.Add(madetoListItem(showestimateitem_bless(blessinglist), 5));
            if (tempsing == null)
            {
                mylist.ListItems.Add(madetoListItem(showestimateitem_poem(""), 5));
            }
            else
            {
                mylist.ListItems.Add(madetoListItem(showestimateitem_poem(tempsing.poeminfo.Replace("\r\n", "")), 5));
            }
            // The list is already in the document; the fame and reputation items appended after
            // this still render because WPF list items are live children of the block.
            document.Blocks.Add(mylist);
            //名人评估
            var tempfamous = famouspersonlist.getfamousperson(surname + name);
            if (tempfamous == null)
            {
                mylist.ListItems.Add(madetoListItem("社会影响力：默默无闻", 5));
            }
            else
            {
                mylist.ListItems.Add(madetoListItem(string.Format("社会影响力：{0}", tempfamous.getpublicity()), 5));
            }

            //不良影响评估
            if (tempfamous != null)
            {
                // Reputation tiers by famousinfluence: 200 or more shows score 0 (pink) and costs
                // 5 points, 1 to 199 shows 4 (red) and costs 1, and 0 or below counts as good.
                // Example: 150 takes the total from 100 to 99.
                if (tempfamous.famousinfluence >= 200)
                {
                    mylist.ListItems.Add(madetoListItem("社会名声：较差\r\n" + tempfamous.badinfluenceinfo, 0));
                    allscore -= (5);
                }
                else if (tempfamous.famousinfluence > 0)
                {
                    mylist.ListItems.Add(madetoListItem("社会名声：瑕疵\r\n" + tempfamous.badinfluenceinfo, 4));
                    allscore -= 1;
                }
                else
                {
                    mylist.ListItems.Add(madetoListItem("社会名声：良好", (5)));
                }
            }
            else
            {
                mylist.ListItems.Add(madetoListItem("社会名声：良好", (5)));
            }
            // Fills the empty total-score paragraph created near the top, now that every deduction
            // is done.
            run_namepy = new Run(string.Format("总分：{0}", allscore));
            para_estimateFull.Inlines.Add(run_namepy);
            return document;
        }
        /// <summary>
        /// An empty poem text gives the "not from poetry" label alone; otherwise the label is
        /// followed by the poem text on its own line.
        /// </summary>
        static string showestimateitem_poem(string poeminfo)
        {
            var firstinfo = "";
            if (poeminfo.Length == 0)
            {
                firstinfo = "取自诗词：否";
            }
            else
            {
                firstinfo = "取自诗词：";
            }
            System.Text.StringBuilder ret = new System.Text.StringBuilder(128);
            ret.Append(firstinfo);

            if (poeminfo.Length > 0)
            {
                ret.AppendFormat("\r\n{0}", poeminfo);
            }
            return ret.ToString();
        }
        /// <summary>
        /// An empty list gives the "no meaning" label; otherwise each phrase goes on its own line,
        /// with any embedded CRLF removed so one phrase stays one line.
        /// </summary>
        static string showestimateitem_bless(List<string> estimate_sex_ret)
        {
            var firstinfo = "";
            System.Text.StringBuilder ret = new System.Text.StringBuilder(128);
            if (estimate_sex_ret.Count == 0)
            {
                firstinfo = "无寓意";
            }
            else
            {
                firstinfo = "包含如下寓意:";
            }
            ret.Append(firstinfo);
            if (estimate_sex_ret.Count > 0)
            {
                foreach (var singlewish in estimate_sex_ret)
                {
                    ret.AppendFormat("\r\n{0}", singlewish.Replace("\r\n", ""));
                }
            }
            return ret.ToString();
        }
        /// <summary>
        /// Maps the sex code 0, 1, 2 or 3 to the both, male, female or flawed label, and any other
        /// value to the cannot-tell label; a non-empty note is added in parentheses on a new line.
        /// </summary>
        static string showestimateitem_sex(int itemstyle, string iteminfo)
        {
            var style = "";
            switch (itemstyle)
            {
                case 0:
                    style = "适用性：男女通用";
                    break;
                case 1:
                    style = "适用性：男生";
                    break;
                case 2:
                    style = "适用性：女生";
                    break;
                case 3:
                    style = "适用性：有瑕疵";
                    break;
                default:
                    style = "无法辨别";
                    break;
            }
            if (iteminfo.Length > 0)
            {
                style += string.Format("\r\n({0})", iteminfo);
            }
            return style;
        }
        /// <summary>
        /// Maps the score to a label: 5 is perfect, 4 and 3 are flawed, and every other value,
        /// including negatives and values above 5, is a defect.
        /// </summary>
        static string madetoestimateitem(string itemname, int score, string scoreinfo)
        {
            var temp = "";
            switch (score)
            {
                case 5:
                    temp = "完美";
                    break;
                case 4:
                    temp = "瑕疵";
                    break;
                case 3:
                    temp = "瑕疵";
                    break;
                case 2:
                    temp = "缺陷";
                    break;
                case 1:
                    temp = "缺陷";
                    break;
                default:
                    temp = "缺陷";
                    break;
            }
            // Padding is two spaces for each unit left after taking the item name and label
            // lengths from 15. Example: a 2-character name and 2-character label leave 11, giving
            // 22 spaces. If the lengths add up to more than 15 the count is negative and no
            // padding is added.
            var totalspacecount = 15;
            totalspacecount -= itemname.Length;
            totalspacecount -= (temp.Length);
            System.Text.StringBuilder tempStr = new System.Text.StringBuilder(128);
            tempStr.Append(itemname);
            for (int i = 0; i < totalspacecount * 2; i++)
            {
                tempStr.Append(" ");
            }
            tempStr.Append(temp);
            if (scoreinfo.Length > 0)
            {
                // The detail text goes on a new line, indented one space, with "<br>" markers
                // turned into spaces.
                tempStr.AppendFormat("\r\n {0}", scoreinfo.Replace("<br>", " "));
            }
            return tempStr.ToString();
        }
        /// <summary>
        /// Colours the item by score: below 3 pink, 3 or 4 red, and 5 or more keeps the default
        /// foreground.
        /// </summary>
        private static System.Windows.Documents.ListItem madetoListItem(string str, int score)
        {
            Paragraph para_estimateFull_src = new Paragraph();   //新建段落.
            if (score < 3)
            {
                para_estimateFull_src.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Pink); //新建画笔.
            }
            else if (score < 5)
            {
                para_estimateFull_src.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Red); //新建画笔.
            }
            Run para_estimateFull_run_src = new Run(str);
            para_estimateFull_src.Inlines.Add(para_estimateFull_run_src);
            return new ListItem(para_estimateFull_src);
        }
        /// <summary>
        /// Shows how common the given name is, scaled to a national estimate, with its male/female
        /// split and, when the surname has a known count, an estimate for the full name plus advice
        /// on surname size and name frequency. An unlisted given name gives only a bold "not yet
        /// compiled" line.
        /// </summary>
        public static FlowDocument show_name_usecount(namelist localnames, string surname, string name)
        {
            var document = new FlowDocument();
            var myname = localnames.getsingle(name);
            if (myname == null)
            {
                var para_temp = new Paragraph();
                Run run_temp = new Run(string.Format("{0}还未整理.我们会在后续版本中不停完善", surname + name));
                para_temp.Inlines.Add(run_temp);
                para_temp.FontWeight = FontWeights.Bold;
                document.Blocks.Add(para_temp);
            }
            else
            {

                // Ratio of the national population to the count the name data covers; each sample
                // count is multiplied by it to get a national estimate.
                double useratio = (double)localnames.countrypersonnum / (double)localnames.nowcount;
                double male = 50;
                double female = 50;
                // Starts at an even 50/50 split and only computes percentages when the name has
                // counts, which avoids dividing by zero.
                if ((myname.mannum + myname.womannum) > 0)
                {
                    male = (myname.mannum * 100.0 / (myname.mannum + myname.womannum));
                    female = 100.0 - male;
                }
                System.Text.StringBuilder namecountinfo = new System.Text.StringBuilder();
                namecountinfo.AppendFormat("{0}\r\n使用频率：\r\n", surname + name);
                namecountinfo.AppendFormat("全国一共约{1}人取名“{0}”。\r\n{2}\r\n", myname.name, (int)((myname.mannum + myname.womannum) * useratio), myname.showuselevel());


                //男女比例
                namecountinfo.AppendFormat("男女比例:\r\n男性：{0:.0}% 女性{1:.0}%。\r\n", male, female);

                surnamenumlist tsn = new surnamenumlist();
                // The surname figure is only used when above 0; a zero or missing value skips the
                // full-name estimate and all advice lines.
                int sgnum = tsn.getnum(surname);
                if (sgnum > 0)
                {

                    int namenum = (int)((myname.mannum + myname.womannum) * useratio);
                    // sgnum is applied as a count per ten thousand: an estimate of 20000 with
                    // sgnum 86 gives 20000 * 86 / 10000 = 172. The long cast keeps the product
                    // from overflowing int before the division.
                    namenum = (int)((long)sgnum * namenum / 10000);
                    namecountinfo.AppendFormat("其中全国约{0}人为“{1}”。\r\n", namenum, (surname + name));

                    namecountinfo.AppendFormat("点评：\r\n");
                    //姓氏评估
                    if (sgnum >= 200)
                    {//人口极多的姓
                        namecountinfo.AppendFormat("全国人口排名“{0}”姓排前十，人口众多。极易重名，特别注意重名问题。\r\n", surname);

                    }
                    else if (sgnum >= 86)
                    {
                        //人口较多的
                        namecountinfo.AppendFormat("全国人口排名“{0}”姓排前二十，人口较多,易重名，注意重名问题。\r\n", surname);
                    }
                    else if (sgnum >= 17)
                    {
                        //人口偏少的姓
                        namecountinfo.AppendFormat("全国人口排名“{0}”姓排前一百，人口较少，需规避常用名。\r\n", surname);
                    }
                    else
                    {
                        //人口极少的姓
                        namecountinfo.AppendFormat("全国人口排名“{0}”姓排名靠后，注意规避高频名字\r\n", surname);
                    }
                    //频率评估
                    if (namenum >= 10000)
                    {
                        namecountinfo.AppendFormat("取名“{0}”频率极高，极易重名。不建议使用。", surname + name);
                    }
                    else if (namenum >= 5000)
                    {
                        namecountinfo.AppendFormat("取名“{0}”频率较高，易重名，不推荐使用。", surname + name);

                    }
                    else if (namenum >= 1000)
                    {
                        namecountinfo.AppendFormat("取名“{0}”频率一般，日常生活影响不大，可以使用。", surname + name);
                    }
                    else
                    {
                        namecountinfo.AppendFormat("取名“{0}”频率较少，建议使用。", surname + name);
                    }
                }
                namecountinfo.AppendFormat("\r\n(备注：数据来源于2011年全国统计。查询各地区取名情况，可到当地公安官网提交申请)");
                var para_temp = new Paragraph();
                Run run_temp = new Run(namecountinfo.ToString());
                para_temp.Inlines.Add(run_temp);
                document.Blocks.Add(para_temp);
            }

            return document;
        }

        /// <summary>
        /// Merges the virtue and weakness text of every dictionary entry for the given name into
        /// two de-duplicated sets and lists each under its own bold heading. A closing reminder
        /// line follows only when weaknesses exist. Any exception shows its stack trace in a
        /// message box and the partly built document is still returned.
        /// </summary>
        public static FlowDocument show_name_authorreview(dictlist localdict, string surname, string name)
        {
            var document = new FlowDocument();
            try
            {
                Paragraph titlepara = new Paragraph();
                Run texttemp = new Run(string.Format("{0}{1}点评:", surname, name));
                titlepara.Inlines.Add(texttemp);
                titlepara.FontWeight = FontWeights.Bold;
                titlepara.FontSize = 20;
                document.Blocks.Add(titlepara);

                var nametable = localdict.getlist(name);
                HashSet<string> totalvirtue = new HashSet<string>();
                HashSet<string> totalweakness = new HashSet<string>();


                foreach (var onename in nametable)
                {
                    var tempvirtue = onename.virtue;
                    // Each entry holds ';'-separated items; empty pieces, such as those left by a
                    // trailing ';', are skipped.
                    var virtuelist = tempvirtue.Split(';');
                    foreach (var singlevirtue in virtuelist)
                    {
                        if (singlevirtue.Length == 0)
                        {
                            continue;
                        }
                        if (totalvirtue.Contains(singlevirtue) == false)
                        {
                            totalvirtue.Add(singlevirtue);
                        }
                    }

                    var tempweakness = onename.weakness;
                    var weaknesslist = tempweakness.Split(';');
                    foreach (var singleweakness in weaknesslist)
                    {
                        if (singleweakness.Length == 0)
                        {
                            continue;
                        }
                        if (totalweakness.Contains(singleweakness) == false)
                        {
                            totalweakness.Add(singleweakness);
                        }
                    }
                }
                if (totalvirtue.Count > 0)
                {
                    titlepara = new Paragraph();
                    texttemp = new Run("优点：");
                    titlepara.Inlines.Add(texttemp);
                    titlepara.FontWeight = FontWeights.Bold;
                    document.Blocks.Add(titlepara);
                    var newlist = new List();

                    // Items come out in the HashSet's enumeration order, not in dictionary order.
                    foreach (var onevirtue in totalvirtue)
                    {
                        var para = new Paragraph();
                        int addpos = onevirtue.IndexOf(':');
                        Run run = null;
                        if (addpos >= 0)
                        {
                            // Splits at the first ':' and joins both halves back, the colon kept
                            // in the second half, so the shown text equals the stored item.
                            run = new Run(string.Format("{0}{1}", onevirtue.Substring(0, addpos), onevirtue.Substring(addpos, onevirtue.Length - addpos)));
                        }
                        else
                        {
                            run = new Run(string.Format("{0}", onevirtue));
                        }

                        para.Inlines.Add(run);
                        var item = new ListItem(para);
                        newlist.ListItems.Add(item);
                    }
                    document.Blocks.Add(newlist);
                }
                if (totalweakness.Count > 0)
                {
                    titlepara = new Paragraph();
                    texttemp = new Run("注意点：");
                    titlepara.Inlines.Add(texttemp);
                    titlepara.FontWeight = FontWeights.Bold;
                    document.Blocks.Add(titlepara);
                    var newlist = new List();

                    foreach (var oneweakness in totalweakness)
                    {
                        var para = new Paragraph();
                        int addpos = oneweakness.IndexOf(':');
                        Run run = null;
                        run = new Run(string.Format("{0}", oneweakness));

                        para.Inlines.Add(run);
                        var item = new ListItem(para);
                        newlist.ListItems.Add(item);
                    }
                    document.Blocks.Add(newlist);
                    titlepara = new Paragraph();
                    texttemp = new Run("（世上没有十全十美的事，自己满意就行）");
                    titlepara.Inlines.Add(texttemp);
                    document.Blocks.Add(titlepara);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.StackTrace, "错误");
            }
            return document;
        }

        /// <summary>
        /// A null wuhang leaves the canvas untouched; otherwise the background is set to white
        /// before the chart is drawn. Drawing errors are shown as a stack trace in a message box
        /// instead of being rethrown.
        /// </summary>
        public static void drawwuhangintoImage(Canvas drawwuhang, wuhang totalwuhang)
        {
            try
            {
                if (totalwuhang != null)
                {
                    drawwuhang.Background = new SolidColorBrush(System.Windows.Media.Colors.White);
                    drawwuhangtocanvas(drawwuhang, totalwuhang);
                }
                else
                {
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.StackTrace, "错误");
            }
        }
        /// <summary>
        /// Wraps the given text in a single bold paragraph with no further formatting.
        /// </summary>
        public static FlowDocument show_name_wuhanginfo(string wuhanginfo)
        {
            var document = new FlowDocument();
            Paragraph consumption = new Paragraph();
            Run texttemp = new Run(wuhanginfo);
            consumption.Inlines.Add(texttemp);
            consumption.FontWeight = FontWeights.Bold;
            document.Blocks.Add(consumption);
            return document;
        }

        /// <summary>
        /// 绘五行图
        /// </summary>
        public static void drawwuhangtocanvas(Canvas canvas, wuhang wu)
        {
            // Reads the canvas's set Width and Height, so both must be given explicit values; the
            // centre is moved 10 units down to leave room for the top label.
            double width = canvas.Width;
            double height = canvas.Height;
            double center_x = width / 2;
            double center_y = height / 2 + 10;

            // Radius of the outer pentagon; the labels, data polygon and inner rings are all sized
            // from it.
            int distance = 90;

            //1先绘制一个五边形的线
            int len = 0;
            len = distance;
            List<Point> p = getfivepolygon(center_x, center_y, len);
            drawfillpolygon_L(p, canvas, System.Windows.Media.Colors.WhiteSmoke, System.Windows.Media.Colors.MintCream);

            // Label offsets push each text block outward from its vertex: up and left for the top,
            // to the right for the right-hand vertices, and left for the left-hand ones.
            drawword(canvas, "金(财富)", p[0].X - 25, p[0].Y - 16, 14); drawword(canvas, "水(环境)", p[1].X, p[1].Y - 10, 14);
            drawword(canvas, "木(家庭)", p[2].X + 5, p[2].Y - 10, 14); drawword(canvas, "火(毅力)", p[3].X - 60, p[3].Y - 10, 14);
            drawword(canvas, "土(事业)", p[4].X - 55, p[4].Y - 10, 14);

            //2根据得到的数据，绘制出多边形
            List<double> pdistance = wu.getdrawpoint();
            // Maps each data value v to a radius of 30 + 57 * v (integer 90 / 3 = 30): 0 lands on
            // the innermost ring and 1 at 87, just inside the outer outline at 90.
            for (int i = 0; i < pdistance.Count; i++)
            {
                pdistance[i] = distance / 3 + (distance - distance / 3 - 3) * pdistance[i];
            }
            // The overload taking a list needs exactly five radii; any other count returns no
            // points and the data polygon is empty.
            List<Point> p2 = getfivepolygon(center_x, center_y, pdistance);
            drawfillpolygon_L(p2, canvas, System.Windows.Media.Colors.Red, System.Windows.Media.Colors.Yellow);
            // Drawn after the data polygon so the outer outline stays visible over it; later
            // canvas children paint on top.
            drawlinepolygon(p, canvas, System.Windows.Media.Colors.Gainsboro, 3);
            //3绘制多条分割线
            len = distance * 4 / 9;
            List<Point> subp = getfivepolygon(center_x, center_y, len);

            drawlinepolygon(subp, canvas, System.Windows.Media.Colors.Gainsboro, 1);
            len = distance * 5 / 9;
            subp = getfivepolygon(center_x, center_y, len);

            drawlinepolygon(subp, canvas, System.Windows.Media.Colors.Gainsboro, 1);
            len = distance * 6 / 9;
            subp = getfivepolygon(center_x, center_y, len);

            drawlinepolygon(subp, canvas, System.Windows.Media.Colors.Gainsboro, 1);
            len = distance * 7 / 9;
            subp = getfivepolygon(center_x, center_y, len);

            drawlinepolygon(subp, canvas, System.Windows.Media.Colors.Gainsboro, 1);
            len = distance * 8 / 9;
            subp = getfivepolygon(center_x, center_y, len);

            drawlinepolygon(subp, canvas, System.Windows.Media.Colors.Gainsboro, 1);
            // This 30-unit ring matches the data polygon's minimum radius, and the spokes run from
            // it out to the outer vertices.
            len = distance / 3;
            List<Point> Middlesubp = getfivepolygon(center_x, center_y, len);

            drawlinepolygon(Middlesubp, canvas, System.Windows.Media.Colors.Gainsboro, 1);
            //外围大pp对小yy进行连线
            drawline(p, Middlesubp, canvas, System.Windows.Media.Colors.Gainsboro, 1);

            // Drawn last, so these two semi-transparent text blocks lie over the whole chart.
            drawword_word(canvas, "http://tutorial.example", 40, 100, 25); drawword_word(canvas, "单击进去教程", 70, 130, 25);
        }
        /// <summary>
        /// Places a text block at (x, y) by family name and size in black at alpha 150, so the
        /// chart shows through.
        /// </summary>
        public static void drawword_word(System.Windows.Controls.Canvas canvas, string outstr, double x, double y, int fontsize)
        {
            System.Windows.Controls.TextBlock wuxingshow = new System.Windows.Controls.TextBlock();
            wuxingshow.FontFamily = new System.Windows.Media.FontFamily("宋体");
            wuxingshow.FontSize = fontsize;
            wuxingshow.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromArgb(150, 0, 0, 0));
            canvas.Children.Add((System.Windows.UIElement)wuxingshow);
            wuxingshow.Text = outstr;
            System.Windows.Controls.Canvas.SetLeft((System.Windows.UIElement)wuxingshow, x);
            System.Windows.Controls.Canvas.SetTop((System.Windows.UIElement)wuxingshow, y);
        }
        /// <summary>
        /// Same placement as drawword_word but in opaque dim gray; used for the vertex labels.
        /// </summary>
        public static void drawword(System.Windows.Controls.Canvas canvas, string outstr, double x, double y, int fontsize)
        {
            System.Windows.Controls.TextBlock wuxingshow = new System.Windows.Controls.TextBlock();
            wuxingshow.FontFamily = new System.Windows.Media.FontFamily("宋体");
            wuxingshow.FontSize = fontsize;
            wuxingshow.Foreground = new SolidColorBrush(System.Windows.Media.Colors.DimGray);
            canvas.Children.Add(wuxingshow);
            wuxingshow.Text = outstr;
            System.Windows.Controls.Canvas.SetLeft(wuxingshow, x);
            System.Windows.Controls.Canvas.SetTop(wuxingshow, y);
        }
        /// <summary>
        /// Joins the i-th point of one list to the i-th point of the other; lists of different
        /// lengths draw nothing.
        /// </summary>
        public static void drawline(List<Point> list1, List<Point> list2, Canvas canvas, System.Windows.Media.Color color, int Thickness)
        {
            if (list1.Count != list2.Count)
            {
                return;
            }
            for (int i = 0; i < list1.Count; i++)
            {
                Line polApex = new Line();
                polApex.StrokeThickness = Thickness;
                polApex.X1 = list1[i].X;
                polApex.Y1 = list1[i].Y;
                polApex.X2 = list2[i].X;
                polApex.Y2 = list2[i].Y;
                polApex.Stroke = new SolidColorBrush(color);

                canvas.Children.Add(polApex);
            }
        }
        /// <summary>
        /// Returns five vertices clockwise from the top. The angles 0.314... and 0.942... radians
        /// are 18 and 54 degrees, which space the vertices 72 degrees apart; y is subtracted for
        /// points above the centre because screen y grows downward. Example: radius 90 puts the
        /// upper-right vertex at (cx + 85.6, cy - 27.8).
        /// </summary>
        public static List<Point> getfivepolygon(double center_x, double center_y, double distance)
        {
            List<Point> polygon_array = new List<Point>();
            ///先算传入的位置
            polygon_array.Add(new Point(center_x, center_y - distance));
            polygon_array.Add(new Point(center_x + Math.Cos(0.3141592653589793) * distance, center_y - Math.Sin(0.3141592653589793) * distance));
            polygon_array.Add(new Point(center_x + Math.Cos(0.9424777960769379) * distance, center_y + Math.Sin(0.9424777960769379) * distance));
            polygon_array.Add(new Point(center_x - Math.Cos(0.9424777960769379) * distance, center_y + Math.Sin(0.9424777960769379) * distance));
            polygon_array.Add(new Point(center_x - Math.Cos(0.3141592653589793) * distance, center_y - Math.Sin(0.3141592653589793) * distance));

            return polygon_array;
        }
        /// <summary>
        /// Same vertex layout, but each vertex has its own radius, taken by index in the same
        /// clockwise order from the top.
        /// </summary>
        public static List<Point> getfivepolygon(double center_x, double center_y, List<double> distance)
        {
            List<Point> polygon_array = new List<Point>();
            if (distance.Count != 5)
            {
                return polygon_array;
            }
            ///先算传入的位置
            polygon_array.Add(new Point(center_x, center_y - distance[0]));
            polygon_array.Add(new Point(center_x + Math.Cos(0.3141592653589793) * distance[1], center_y - Math.Sin(0.3141592653589793) * distance[1]));
            polygon_array.Add(new Point(center_x + Math.Cos(0.9424777960769379) * distance[2], center_y + Math.Sin(0.9424777960769379) * distance[2]));
            polygon_array.Add(new Point(center_x - Math.Cos(0.9424777960769379) * distance[3], center_y + Math.Sin(0.9424777960769379) * distance[3]));
            polygon_array.Add(new Point(center_x - Math.Cos(0.3141592653589793) * distance[4], center_y - Math.Sin(0.3141592653589793) * distance[4]));
            return polygon_array;
        }

        /// <summary>
        /// Draws one line from each vertex to the previous one, with vertex 0 joined to the last,
        /// closing the outline with as many lines as points; an empty list draws nothing.
        /// </summary>
        public static void drawlinepolygon(List<Point> ApexPoint, Canvas canvas, System.Windows.Media.Color color, int Thickness)
        {
            for (int i = 0; i < ApexPoint.Count; i++)
            {
                Line polApex = new Line();
                polApex.StrokeThickness = Thickness;
                polApex.X1 = ApexPoint[i].X;
                polApex.Y1 = ApexPoint[i].Y;
                if (i == 0)
                {
                    polApex.X2 = ApexPoint[ApexPoint.Count - 1].X;
                    polApex.Y2 = ApexPoint[ApexPoint.Count - 1].Y;
                }
                else
                {
                    polApex.X2 = ApexPoint[i - 1].X;
                    polApex.Y2 = ApexPoint[i - 1].Y;
                }
                polApex.Stroke = new SolidColorBrush(color);

                canvas.Children.Add(polApex);
            }
        }

        /// <summary>
        /// Fills and strokes the polygon with one solid colour.
        /// </summary>
        public static void drawfillpolygon(List<Point> ApexPoint, Canvas canvas, System.Windows.Media.Color color)
        {
            Polygon pol = new Polygon();
            foreach (Point ApexPoint1 in ApexPoint)
            {
                pol.Points.Add(ApexPoint1);
            }
            pol.Stroke = new SolidColorBrush(color);
            pol.Fill = new SolidColorBrush(color);
            canvas.Children.Add(pol);
        }

        public static void drawfillpolygon_L(List<Point> ApexPoint, Canvas canvas, Color color1, Color color2)
        {
            Polygon pol = new Polygon();
            foreach (Point ApexPoint1 in ApexPoint)
            {
                pol.Points.Add(ApexPoint1);
            }

            // The gradient points are in relative bounding-box coordinates, so color1 starts near
            // the lower right and blends to color2 toward the upper left; the same brush strokes
            // and fills, so the edge has no separate outline.
            LinearGradientBrush lgb = new LinearGradientBrush(color1, color2, new System.Windows.Point(0.851, 0.838), new System.Windows.Point(0.115, 0.169));
            pol.Stroke = lgb;
            pol.Fill = lgb;
            canvas.Children.Add(pol);
        }

    }

}
