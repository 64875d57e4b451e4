/*
 * Builds the HTML reports and grid rows for the name-evaluation and name-selection screens of the
 * main form. An evaluate click checks the surname and given name against the local character
 * dictionary. It passes the per-character entries to estimatename, critiquename and, when usestyle
 * is nonzero, specialist; each returns a GBK-declared HTML page that WriteHtml loads into its own
 * browser control. estimatename starts from 100, adds the sound score and subtracts the shortfall
 * of every five-point check, and it also fills a plain-text summary through a ref argument. The
 * selection side creates or reuses a per-surname data file under userdata, lets a dialog filter
 * it, and pages through the result with pagenum and everypagenum, which the page buttons and
 * showselectname share.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Web;
using Microsoft.VisualBasic;
using System.Collections.Generic;

namespace babygetname
{
	/// <summary>
	/// Description of MainForm.
	/// </summary>
	public partial class mainform : Form
	{
        /// <summary>
        /// Runs the whole evaluation for the two text boxes. Every input check happens before any
        /// report is written, so a rejected input leaves all browser panes and the similar-name
        /// grid as they were.
        /// </summary>
        void btn_estimate_Click(object sender, EventArgs e)
        {
            // The surname is checked first, so when both boxes are empty only the surname message
            // appears.
            if (tb_surname.Text.Trim().Length == 0)
            {
                MessageBox.Show("请输入姓");
                return;
            }
            if (tb_name.Text.Trim().Length == 0)
            {
                MessageBox.Show("请输入名字");
                return;
            }
            
            string surname = tb_surname.Text.Trim();
            string name = tb_name.Text.Trim();
            List<single_dict> surlist = new List<single_dict>();
            // Each character of the trimmed surname is looked up on its own, so a two-character
            // surname gives two entries. The first character with no dictionary entry aborts the
            // evaluation.
            foreach (char c in surname)
            {
                single_dict onedict = localdict.get_single_dict(c.ToString());
                if (onedict == null)
                {
                    MessageBox.Show("姓请输入汉字");
                    return;
                }
                surlist.Add(onedict);
            }
            List<single_dict> namelist=new List<single_dict>();
            // Same per-character lookup for the given name, with its own message. The resulting
            // list is what the later scoring, remark and virtue steps read, so they see only
            // given-name characters.
            foreach (char c in name)
            {
                single_dict onedict = localdict.get_single_dict(c.ToString());
                if (onedict == null)
                {
                    MessageBox.Show("名字请输入汉字");
                    return;
                }
                namelist.Add(onedict);
            }
            
            
            //拆字解释
            string totalshowstring = localdict.makehtmlfromname(surname + name, surname.Length);
            // surname.Length tells makehtmlfromname where the surname ends inside the combined
            // string.
            WriteHtml(totalshowstring, wb_dict_infoshow);
            //名字评估
            string targetstr = localdict.getnamepinyin(surname + name, surname.Length).Replace(",", " ");
            // targetstr is the full-name pinyin with its commas turned into spaces, shown in the
            // estimate header. The empty string is overwritten by estimatename with a plain-text
            // summary.
            string baiduzhidaostring="";
            string showstr = estimatename(surlist, namelist, surname, name, localnames, targetstr,ref baiduzhidaostring);
            WriteHtml(showstr, wb_nameestimate_estimateshow);
            //取名评价
            string critstr=critiquename(surname, name, localnames);
            // The critique looks up the given name only; the surname is used for the heading and
            // the surname ranking section.
            WriteHtml(critstr, wb_critique);
            
            //专业版特有的几个功能
            if (usestyle != 0)
            {
                //专家点评
                string specialstr = specialist(surname, name, namelist, allselectname, localdict);
                // Only reached when usestyle is nonzero, so this pane keeps its earlier content in
                // the other mode.
                WriteHtml(specialstr, wb_authorcritique);
            }
            
            //跳转页面
            tb_estimate_show.SelectTab(tp_estimate_total);
            //相似姓名
            List<singlefamous> samelist = famouslist.getsimilarlist(name, surname, localdict);
            
            // Clearing first keeps rows from a previous evaluation from piling up.
            dgv_nameestimate_similarname.Rows.Clear();
            foreach (singlefamous onefamous in samelist)
            {
                // Column order matters: the cell-click handler reads cell 0 as the full name to
                // look up.
                string[] data = new String[4];
                {
                    data[0] = onefamous.famousname;
                    data[1] = onefamous.getpublicity();
                    data[2] = onefamous.getbadinfluenceinfo();
                    data[3] = onefamous.famousinfo;
                };
                dgv_nameestimate_similarname.Rows.Add(data);
            }
            // The click handler is called with null arguments because it ignores them and reads
            // CurrentRow instead, so the detail pane shows the entry of whatever row is current.
            // With no rows the pane is reset to a blank page.
            if (dgv_nameestimate_similarname.Rows.Count > 0)
            {
                //触发下cellclick事件
                dgv_nameestimate_similarname_CellClick(null, null);
            }
            else
            {
                wb_nameestimate_similarnameshow.Navigate("about:blank");
            }
            gb_nameestimate_similarname.Text = "相关名人";
        }
        /// <summary>
        /// Returns an HTML page about how common the given name is. If localnames has no entry for
        /// it, the page holds only a placeholder sentence and the source note. Otherwise the
        /// recorded male and female counts are scaled to a national figure, split into percentages
        /// and, for a surname known to surnamenumlist, narrowed to people with this surname and
        /// rated.
        /// </summary>
        public string critiquename(string surname, string name, namelist localnames)
        {
            StringBuilder allstring = new StringBuilder(1024);
            allstring.Append("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html;charset=gbk\"></head><body>\r\n");
            
            singlename selname = localnames.getsingle(name);
            if (selname == null)
            {
                allstring.Append("该名字还未整理.我们会在后续版本中不停完善");
            }
            else
            {
                //计算人均用
                double dividenum = (double)localnames.countrypersonnum / (double)(localnames.nowcount);
                //计算男女使用比例
                double manpercent = 50.0;
                double womanpercent = 50.0;
                // The 50/50 defaults stay when both counts are zero, which also avoids dividing by
                // zero. Example: mannum 30 and womannum 10 give 30 * 100 / 40 = 75.0 and 25.0.
                if ((selname.mannum + selname.womannum) > 0)
                {
                    manpercent = selname.mannum * 100.0 / (double)(selname.mannum + selname.womannum);
                    womanpercent = 100.0 - manpercent;
                }
                allstring.AppendFormat("<h1>{0}</h1>\r\n", surname + name);
                allstring.AppendFormat("<h2><B><font size=\"5\">使用频率：</font></B><br/>\r\n</h2>");
                // The printed total is the recorded count times dividenum, that is
                // countrypersonnum divided by nowcount. Example: 40 records with a ratio of 1000
                // print 40000. The cast to int truncates the fraction.
                allstring.AppendFormat("全国一共约{1}人取名“{0}”。<br/>\r\n{2}<br/>\r\n",
                                        selname.name,
                                        (int)((double)(selname.mannum + selname.womannum) * dividenum),
                                        selname.showuselevel());
                // The custom format ".0" gives one decimal place and no leading zero below one, so
                // 0.5 prints as ".5" and 75 as "75.0".
                allstring.AppendFormat("男女比例:<br/>\r\n男性：{0:.0}% 女性{1:.0}%。<br/>\r\n",
                                        manpercent,
                                        womanpercent);
                //现在仅对姓做点评
                surnamenumlist surnamenum = new surnamenumlist();
                // A new surnamenumlist is built on every call. When getnum gives zero or less, the
                // whole block below is skipped, including the ranking and frequency verdict.
                int pm = surnamenum.getnum(surname);
                if (pm > 0)
                {
                    // Recomputes the national estimate, then scales it by pm; the cast to long
                    // makes the product pm * peoplenum 64-bit before the division. Example: 40000
                    // people with pm 200 give 40000 * 200 / 10000 = 800.
                    int peoplenum = (int)((selname.mannum + selname.womannum) * dividenum);
                    peoplenum = (int)((long)pm * peoplenum / 10000);//pm 实际上是万分之
                    allstring.AppendFormat("其中全国约{0}人为“{1}”。<br/>\r\n",
                                            peoplenum,
                                            surname + name);
                    allstring.AppendFormat("<h3><B><font size=\"4\">点评：</font></B><br/>\r\n</h3>");
                    // Thresholds are tested from the largest down, so the first match wins: 200 or
                    // more, 86 to 199, 17 to 85, and anything lower.
                    if (pm >= 200)
                    {
                        allstring.AppendFormat("全国人口排名“{0}”姓排前十，人口众多。极易重名，特别注意重名问题。<br/>\r\n",surname);
                    }
                    else if (pm >= 86)
                    {
                        allstring.AppendFormat("全国人口排名“{0}”姓排前二十，人口较多,易重名，注意重名问题。<br/>\r\n",surname);
                    }
                    else if (pm >= 17)
                    {
                        allstring.AppendFormat("全国人口排名“{0}”姓排前一百，人口较少，需规避常用名。<br/>\r\n",surname);
                    }
                    else
                    {
                        allstring.AppendFormat("全国人口排名“{0}”姓排名靠后，注意规避高频名字<br/>\r\n",surname);
                    }
                    // Same top-down choice on the estimated number of people with this full name.
                    // Example: 800 falls below 1000 and gets the last, lowest-frequency message.
                    if (peoplenum >= 10000)
                    {
                        allstring.AppendFormat("取名“{0}”频率极高，极易重名。<font color=\"red\">不建议使用。</font>",surname + name);
                    }
                    else if (peoplenum >= 5000)
                    {
                        allstring.AppendFormat("取名“{0}”频率较高，易重名，<font color=\"red\">不推荐使用。</font>",surname + name);
                    }
                    else if (peoplenum >= 1000)
                    {
                        allstring.AppendFormat("取名“{0}”频率一般，日常生活影响不大，可以使用。",surname + name);
                    }
                    else
                    {
                        allstring.AppendFormat("取名“{0}”频率较少，建议使用。",surname + name);
                    }
                }
            }
            // The source note is appended on every path, also when the name was not found.
            allstring.AppendFormat("<br/>\r\n<B>(备注：数据来源于2011年全国统计。查询各地区取名情况，可到当地公安官网提交申请)</B>");
            allstring.Append("</body></html>");
            return allstring.ToString();
        }

		/// <summary>
		/// Returns an HTML five-elements report. Each character of totalname, surname included, is
		/// passed to localdict.outwuhang, which both returns an HTML fragment and fills a fresh
		/// wuhang. Those are summed into wuhangresult. Only when usestyle is nonzero and the baby
		/// info has a birthday are the birth-time elements added for a combined result and a
		/// balance score.
		/// </summary>
		public string getwuhang(string totalname,dictlist localdict, dalridor.babyname_babyinfo babyinfo)
		{
			StringBuilder allstring = new StringBuilder(1024);
			allstring.Append("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html;charset=gbk\"><style type=\"text/css\">.licolorone{background:#e4e6ea; }.licolortwo{background:#FFFFFF;}</style></head><body>\r\n");
			//设定一下整体格式
			allstring.AppendLine("<font size=3>");
			allstring.AppendFormat("<h1><font color=blue>{0}</font><font size=2>五行分析</font></h1>\r\n", totalname);
			wuhang wuhangresult = new wuhang();
			// A new wuhang per character keeps each character's values separate for its own
			// fragment before they are summed.
			foreach (char ss in totalname)
			{
				wuhang wuhanginfo = new wuhang();
				string ret = localdict.outwuhang(ss.ToString(), wuhanginfo);
				allstring.AppendLine(ret);
				//叠加
				wuhangresult.add(wuhanginfo);
			}
			// Printed before any birth data is added, so this line reflects the name characters
			// only.
			allstring.AppendFormat("<b>姓名五行:</b>{0}<br/>\r\n",wuhangresult.outshow());
			
			//专业版可以显示算法信息
			if (usestyle == 0)
			{
				// With usestyle 0 only a tip is shown and babyinfo is not read.
				allstring.AppendFormat("<hr>\r\n");
				allstring.AppendFormat("<b>温馨提示：</b><br/>\r\n");
				allstring.AppendFormat("专业版将结合宝宝信息提供详细五行报告。<br/>\r\n");
			}
			else
			{
				if (babyinfo.birthday != "")
				{
					chinesedatetime cd = new chinesedatetime();
					// Convert.ToDateTime throws on a string it cannot parse. The string is parsed
					// again below for display, where "H" is the 24-hour hour without a leading
					// zero.
					cd.calculate(Convert.ToDateTime(babyinfo.birthday));
					wuhang birthwuhang = new wuhang();
					cd.getinfo(birthwuhang);
					allstring.AppendFormat("<h2><b>生辰:</b>{0}<br/>\r\n</h2>", Convert.ToDateTime(babyinfo.birthday).ToString("yyyy年MM月dd日H点"));
					allstring.AppendFormat("{0}", birthwuhang.namesuggest());
					// Adding the birth elements to the name total must follow the name-only line
					// and precede the combined line, marking and markingstr, which all read the
					// sum.
					wuhangresult.add(birthwuhang);
					allstring.AppendFormat("<h2><b>综合五行:</b>{0}<br/>\r\n</h2>",wuhangresult.outshow());
					allstring.AppendFormat("平衡打分:<b>{0}</b><br/>",wuhangresult.marking());
					// The marking text's CRLF breaks are turned into HTML line breaks so it keeps
					// its lines in the browser.
					allstring.AppendFormat("{0}",wuhangresult.markingstr().Replace("\r\n", "\r\n<br/>"));
				}
				else
				{
					allstring.AppendFormat("<br/><b>温馨提示：五行打分必须结合宝宝的生辰，请通过取名向导设置宝宝出生时间。</b>");
				}
			}
			allstring.AppendLine("</font>");
			allstring.AppendLine("</body></html>");
			
			return allstring.ToString();
		}

        /// <summary>
        /// Returns an HTML review built from the virtue and weakness fields of the given-name
        /// characters, plus, when allselectname is not null, a list of candidate names with the
        /// same pinyin. Both fields are semicolon-separated lists. Empty pieces are dropped and
        /// each text appears once, even if several characters share it.
        /// </summary>
        public string specialist(string surname, string name, List<single_dict> namedict, selectnamelist allselectname,dictlist localdict)
        {
            StringBuilder allstring = new StringBuilder(1024);
            allstring.Append("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html;charset=gbk\"><style type=\"text/css\">.licolorone{background:#e4e6ea; }.licolortwo{background:#FFFFFF;}</style></head><body>\r\n");
            //设定一下整体格式
            allstring.AppendLine("<font size=3>");
            allstring.AppendFormat("<h1><font color=blue>{0}</font><font size=2>点评</font></h1>\r\n", surname + name);
            HashSet<string> goodvirtue = new HashSet<string>();
            HashSet<string> badvirtue = new HashSet<string>();
            foreach(var one_single_dict in namedict)
            {
                // Example: "a:b;;c" splits into "a:b", "" and "c"; the empty piece is skipped.
                string[] strs = one_single_dict.virtue.Split(';');
                foreach (string s in strs)
                {
                    if (s.Length == 0) continue;
                    if (!goodvirtue.Contains(s))
                    {
                        goodvirtue.Add(s);
                    }
                }

                strs = one_single_dict.weakness.Split(';');
                foreach (string s in strs)
                {
                    if (s.Length == 0) continue;
                    if (!badvirtue.Contains(s))
                    {
                        badvirtue.Add(s);
                    }
                }
            }
            //显示优点
            if (goodvirtue.Count > 0)
            {
                allstring.AppendLine("<table>");
                allstring.AppendLine("<tr><td><font size=4><b>优点：</b></font></td></tr>");
                foreach (string one_goodvirtue in goodvirtue)
                {
                    try
                    {
                        // Splits at the first colon. The text before it is bold and the rest,
                        // colon included, is plain. Example: "x:y" becomes <b>x</b> followed by
                        // ":y". Texts without a colon are written whole.
                        int lpos = one_goodvirtue.IndexOf(":");
                        if (lpos >= 0)
                        {
                            allstring.AppendFormat("<tr><td>★<b>{0}</b>{1}<br/></td></tr>\r\n",
                                                   one_goodvirtue.Substring(0, lpos), one_goodvirtue.Substring(lpos, one_goodvirtue.Length - lpos));
                        }
                        else
                        {
                            allstring.AppendFormat("<tr><td>★{0}<br/></td></tr>\r\n",
                                                   one_goodvirtue);
                        }
                    }
                    catch { }
                }
                allstring.AppendLine("</table><br/>");
            }
            
            //显示缺点
            if (badvirtue.Count > 0)
            {
                allstring.AppendLine("<table>");
                allstring.AppendLine("<tr><td><font size=4><b>注意点：</b></font></td></tr>");
                foreach (string one_badvirtue in badvirtue)
                {
                    try
                    {
                        allstring.AppendFormat("<tr><td><font color=\"#FF9999\">☆{0}</font><br/></td></tr>\r\n",
                                               one_badvirtue);
                    }
                    catch { }
                }
                allstring.AppendLine("</table><br/>");
                // This closing remark only appears when there is at least one weakness.
                allstring.AppendLine("<b>（世上没有十全十美的事，自己满意就行）</b><br/>");
            }
            
            //对比备选名单
            if (allselectname != null)
            {
                // Passing 0 as the surname length makes getnamepinyin treat the whole argument as
                // the given name. The appended comma means only entries whose namesound equals
                // this pinyin followed by a comma will match.
                string targetnamepinyin = localdict.getnamepinyin(name, 0);
                targetnamepinyin = targetnamepinyin+",";
                List<selectname> samenamepinyin = new List<selectname>();
                foreach (selectname  oneselect in allselectname.list)
                {
                    if (oneselect.namesound == targetnamepinyin)
                    {
                        // The evaluated name itself is left out, so only other names with the same
                        // sound are listed.
                        if (oneselect.name != name)
                        {
                            samenamepinyin.Add(oneselect);
                        }
                    }
                }
                if (samenamepinyin.Count > 0)
                {
                    allstring.AppendLine("<font size=4><b>相同发音：</b></font><br/>");
                    foreach (selectname oneselect in samenamepinyin)
                    {
                        allstring.AppendFormat("{0}{1}",surname,oneselect.name);
                        // namesex 1 is written as male and 2 as female. Any other value is shown
                        // as common to both, the same mapping the selection grid uses.
                        if (oneselect.namesex == 1)
                        {
                            allstring.AppendLine("(男)&nbsp;");
                        }
                        else if (oneselect.namesex == 2)
                        {
                            allstring.AppendLine("(女)&nbsp;");
                        }
                        else
                        {
                            allstring.AppendLine("(通用)&nbsp;");
                        }
                    }
                }
            }
            allstring.AppendLine("</font>");
            allstring.AppendLine("</body></html>");

            return allstring.ToString();
        }
        /// <summary>
        /// Builds the main scoring page and, through the ref argument, a plain-text summary of
        /// name, pinyin, sex applicability, blessings and poem. The score starts at 100, gains
        /// soundscore, and loses 5 minus each five-point result. It loses 5 more or 1 more when a
        /// famous person of the same full name has an influence value of at least 200 or above 0.
        /// </summary>
        public string estimatename(List<single_dict> surlist, List<single_dict> namelist, string sur, string name, namelist localnames, string totalpingyin, ref string baiduzhidao)
        {
            //发音字典
            string totalname = sur + name;
            soundlist soundestimate = new soundlist();
            int soundscore = 0;
            string estimatesound = "";
            //逐次两个双个比较
            for (int i = 0; i < totalname.Length - 1; i++)
            {
                //需要忽略掉姓
                int similarsound_score = words.estimate(localdict.getnamepinyin(totalname.Substring(i, 2), sur.Length - i), soundestimate);
                string similarsound_string = words.estimatestr(localdict.getnamepinyin(totalname.Substring(i, 2), sur.Length - i), soundestimate, totalname.Substring(i,2));
                // A pair only contributes when its description is non-empty; a pair with an empty
                // description adds no score.
                if (similarsound_string.Length > 0)
                {
                    if (estimatesound.Length != 0)
                    {
                        estimatesound = estimatesound + "<br>";
                    }
                    estimatesound = estimatesound + totalname.Substring(i, 2);
                    estimatesound = estimatesound + ":";
                    soundscore = soundscore + similarsound_score;
                    estimatesound = estimatesound + similarsound_string + "\r\n";
                }
            }
            string estimateinfo = "";
            // Remarks come only from given-name characters and are joined as "character:remark。".
            foreach (single_dict namedict in namelist)
            {
                if (namedict.remarks != "")
                {
                    estimateinfo = estimateinfo + string.Format("{0}:{1}。", namedict.dict, namedict.remarks);
                }
            }
            // Worked total: soundscore -2, tonality 4, tonality_score 5, layout 5, writing score
            // 3, busou 5, dictscore 5 and no famous namesake give 100 - 2 - 1 - 0 - 0 - 2 - 0 - 0
            // = 95.
            int finalscore = 100;
            //语音分加入最终得分
            finalscore += soundscore;
            StringBuilder allstring = new StringBuilder(1024);
            allstring.Append("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html;charset=gbk\"><style type=\"text/css\">.licolorone{background:#e4e6ea; }.licolortwo{background:#FFFFFF;}</style></head><body>\r\n");
            StringBuilder estimatestring = new StringBuilder(1024);
            estimatestring.Append("<h4><B><font size=\"4\">评估项</font></B></h4>\r\n");
            estimatestring.Append("<ul>\r\n");
            //--------------音律，5分
            int tonality_score = 0;
            string tonality_info="";
            string tonality_reason="";
            // The return value is the tonality rating, while the ref arguments receive the reading
            // score, its text and the reason text shown with the rating.
            int tonality = babyname_estimate.estimate_mode(surlist, namelist, ref tonality_score, ref tonality_info,ref tonality_reason);
            finalscore -= 5 - tonality;
            finalscore -= 5 - tonality_score;
            //显示结果中的tonality_score
            estimatestring.Append(showestimateitem("音律", tonality, tonality_reason, "licolorone"));
            estimatestring.Append(showestimateitem("读音", tonality_score, tonality_info, "licolortwo"));
            // Shown as soundscore + 5 so it uses the same 5-point display scale as the other
            // items.
            estimatestring.Append(showestimateitem("包含词及谐音词", soundscore + 5, estimatesound, "licolorone"));
            //--------------笔画，5分
            int []scorearray = new int[2];
            string []writetyle=new string[2];
            string []infoarray=new string[2];
            int layout = babyname_estimate.estimate_layout(surlist, namelist, ref scorearray[0], ref writetyle[0],ref infoarray[0],sur, name);
            finalscore -= 5 - layout;
            finalscore -= 5 - scorearray[0];
            //显示结果中的scorearray[0]
            estimatestring.Append(showestimateitem("整体字形结构", layout, writetyle[0], "licolortwo"));
            estimatestring.Append(showestimateitem("书写难度", scorearray[0], infoarray[0], "licolorone"));
            int buildupscore = babyname_estimate.estimate_busou(surlist, namelist);
            finalscore -= 5 - buildupscore;
            // Only a score other than 5 gets the explanation about repeated radicals.
            if (buildupscore != 5)
            {
                estimatestring.Append(showestimateitem("整体构成", buildupscore, "姓名中部首重复", "licolortwo"));
            }
            else
            {
                estimatestring.Append(showestimateitem("整体构成", buildupscore, "", "licolortwo"));                
            }
            //--------------敏感字典得分，5分 ，必须包含的字典
            string dictinfo = "";
            // The acceptance check runs on the given-name characters only.
            int dictscore = babyname_estimate.estimate_ifbaddict(namelist, ref dictinfo);
            finalscore -= 5 - dictscore;
            estimatestring.Append(showestimateitem("接受度", dictscore, dictinfo, "licolorone"));
            estimatestring.Append("</ul>\r\n");
            //--------------特殊标注
            //根据名查找
            singlename selname = localnames.getsingle(name);
            // selname is the localnames entry for the given name alone and is reused below for
            // sex, poem and the text summary. Its weakness, when non-empty, is shown as a special
            // warning.
            if (selname != null)
            {
                if (selname.weakness.Length > 0)
                {
                    estimatestring.Append("<h4><B><font size=\"4\">特别提示：</font></B></h4>\r\n");
                    estimatestring.AppendFormat("<font color=\"#FF9999\">“{0}”：{1}\r\n</font><br/>", selname.name, selname.weakness);
                }
            }
            //--------------备注
            if (estimateinfo.Length != 0)
            {
                estimatestring.AppendFormat("<font color=\"#0000FF\">备注：<br/>　　{0}\r\n</font>", estimateinfo);
            }



            //-------------寓意与权重项目
            estimatestring.Append("<h4><B><font size=\"4\">含义评估</font></B></h4>\r\n");
            estimatestring.Append("<ul>\r\n");
            int estimate_sex_retstyle=0;
            string estimate_sex_retinfo="";
            // Returns the blessing lines for the name and sets an inferred sex style and reason
            // through the ref arguments. The list is used twice, for the page and for the text
            // summary.
            List<string> estimate_sex_ret = babyname_estimate.estimate_sex(name, blessing_list ,ref estimate_sex_retstyle, ref estimate_sex_retinfo);
            //---------------男女
            int sextype=0;
            // When the name is in localnames, its recorded sex replaces the inferred one and the
            // inferred reason is not shown. sextype also drives the summary text below.
            if (selname == null)
            {
                estimatestring.Append(showestimateitem_sex(estimate_sex_retstyle,estimate_sex_retinfo, "licolorone"));
                sextype=estimate_sex_retstyle;
            }
            else
            {
                estimatestring.Append(showestimateitem_sex(selname.getsex(),"", "licolorone"));
                sextype=selname.getsex();
            }
            //---------------寓意
            estimatestring.Append(showestimateitem_bless(estimate_sex_ret,  "licolortwo"));
            //---------------特殊含义
            if (selname == null)
            {
                estimatestring.Append(showestimateitem_poem("",  "licolorone"));
            }
            else
            {
                estimatestring.Append(showestimateitem_poem(selname.poeminfo.Replace("\r\n", ""), "licolorone"));
            }

            // The famous-person lookup uses the full name. Publicity and reputation are written as
            // two separate list items.
            singlefamous famoususe = famouslist.getfamousperson(sur + name);
            if (famoususe == null)
            {
                estimatestring.Append(showestimateitem_bless("社会影响力：默默无闻", "" , "licolortwo", false));
            }
            else
            {
                estimatestring.Append(showestimateitem_bless(string.Format("社会影响力：{0}", famoususe.getpublicity()), "", "licolortwo", false));
            }
            if (famoususe != null)
            {
                // Influence of 200 or more costs 5 points and anything above 0 costs 1. These
                // deductions happen before the header with the total is formatted.
                if (famoususe.famousinfluence >= 200)
                {
                    estimatestring.Append(showestimateitem_bless("社会名声：较差", famoususe.badinfluenceinfo, "licolorone", true));
                    finalscore -= 5;
                }
                else if (famoususe.famousinfluence > 0)
                {
                    estimatestring.Append(showestimateitem_bless("社会名声：瑕疵", famoususe.badinfluenceinfo, "licolorone", true));
                    finalscore -= 1;
                }
                else
                {
                    estimatestring.Append(showestimateitem_bless("社会名声：良好", famoususe.badinfluenceinfo, "licolorone", false));
                }
            }
            else
            {
                estimatestring.Append(showestimateitem_bless("社会名声：良好", "", "licolorone", false));
            }
            estimatestring.Append("</ul>\r\n");
            estimatestring.Append("</body></html>");
            // The header is appended to allstring only now, after every deduction, and the item
            // list follows it.
            allstring.AppendFormat("<h1>{1} <font size=\"5\">{2}</font></B><br/><B>\r\n<hr><font size=\"6\">总分：{0}</font></B></h1>\r\n", finalscore, totalname, totalpingyin);
            allstring.Append(estimatestring.ToString());

            string sextip="";
            // Same value-to-text mapping as showestimateitem_sex, used here for the plain-text
            // summary.
            switch (sextype)
            {
                case 0:
                    sextip = "适用性：男女通用";
                    break;
                case 1:
                    sextip = "适用性：男生";
                    break;
                case 2:
                    sextip = "适用性：女生";
                    break;
                case 3:
                    sextip = "适用性：有瑕疵";
               		break;
                default:
                    sextip = "无法辨别";
					break;
            }
            // Summary layout: "name_pinyin", a blank line and the applicability line, then each
            // blessing line followed by a blank line, then the poem text when selname has one.
            baiduzhidao = string.Format("{0}_{1}\r\n\r\n{2}\r\n", totalname, totalpingyin, sextip);
            foreach (string blessline in estimate_sex_ret)
            {
                baiduzhidao = baiduzhidao + string.Format("{0}\r\n\r\n", blessline);
            }
            if (selname != null)
            {
                if (selname.poeminfo.Length != 0)
                {
                    baiduzhidao = baiduzhidao + string.Format("取自诗词：\r\n{0}\r\n", selname.poeminfo);
                }
            }
            baiduzhidao = baiduzhidao + "\r\n";
            return allstring.ToString();
        }
        /// <summary>
        /// Wraps one list item in red when showred is set, otherwise black. The info text goes on
        /// its own line only when non-empty.
        /// </summary>
        string showestimateitem_bless(string outstr, string infostr, string licss, bool showred)
        {
            StringBuilder ret = new StringBuilder(128);
            if (showred)
            {
                ret.Append("<font color=\"red\">");
            }
            else
            {
                ret.Append("<font color=\"#000000\">");
            }
            ret.AppendFormat("<li class=\"{0}\">", licss);
            ret.Append(outstr);
            if (infostr.Length > 0)
            {
                ret.AppendFormat("<br>{0}",infostr);
            }
            ret.Append("</li>");
            ret.Append("</font>\r\n");
            return ret.ToString();
        }

        /// <summary>
        /// List-based poem item: only the first poem is shown, with author, title and the sentence
        /// that get_sentence picks for the name.
        /// </summary>
        string showestimateitem_poem(List<singlepoem> poemlist, string licss, string name)
        {
            string showstr = "";
            if (poemlist.Count == 0)
            {
                showstr = "取自诗词：否";
            }
            else
            {
                showstr = "取自诗词：";
            }
            StringBuilder ret = new StringBuilder(128);
            ret.Append("<font color=\"#000000\">");
            ret.AppendFormat("<li class=\"{0}\">", licss);
            ret.Append(showstr);
            if (poemlist.Count > 0)
            {
            	
                singlepoem onesinglepoem = poemlist[0];
                ret.AppendFormat("\r\n<br>{0}的《{1}》：\"{2}\""
                                 ,onesinglepoem.author
                                 ,onesinglepoem.title,onesinglepoem.get_sentence(name));
                
            }
            ret.Append("</li>");
            ret.Append("</font>\r\n");
            return ret.ToString();
        }
        /// <summary>
        /// String-based poem item used by estimatename. An empty string gives the "not from a poem"
        /// text and no second line.
        /// </summary>
        string showestimateitem_poem(string poeminfo, string licss)
        {
            string showstr = "";
            if (poeminfo.Length == 0)
            {
                showstr = "取自诗词：否";
            }
            else
            {
                showstr = "取自诗词：";
            }
            StringBuilder ret = new StringBuilder(128);
            ret.Append("<font color=\"#000000\">");
            ret.AppendFormat("<li class=\"{0}\">", licss);
            ret.Append(showstr);
            if (poeminfo.Length > 0)
            {
                ret.AppendFormat("\r\n<br>{0}",poeminfo);
            }
            ret.Append("</li>");
            ret.Append("</font>\r\n");
            return ret.ToString();
        }
        /// <summary>
        /// An empty blessing list gives a pink "no meaning" item. Otherwise each blessing line
        /// follows on its own line in black.
        /// </summary>
        string showestimateitem_bless(List<string> estimate_sex_ret, string licss)
        {
            string showstr = "";
            StringBuilder ret = new StringBuilder(128);
            if (estimate_sex_ret.Count == 0)
            {
                showstr = "无寓意";
                ret.Append("<font color=\"#FF9999\">");
            }
            else
            {
                showstr = "包含如下寓意:";
                ret.Append("<font color=\"#000000\">");
            }
            ret.AppendFormat("<li class=\"{0}\">", licss);
            ret.Append(showstr);
            if (estimate_sex_ret.Count > 0)
            {
                foreach (string blessline in estimate_sex_ret)
                {
                    ret.AppendFormat("<br>{0}", blessline);
                }
            }
            ret.Append("</li>");
            ret.Append("</font>\r\n");
            return ret.ToString();
        }
        /// <summary>
        /// Maps a sex style to its text: 0 common, 1 male, 2 female, 3 flawed, anything else
        /// "cannot tell". Only style 3 is drawn in pink, and any info is added in parentheses on a
        /// new line.
        /// </summary>
        string showestimateitem_sex(int itemstyle, string iteminfo, string licss)
        {
            string showstr = "";
            switch (itemstyle)
            {
                case 0:
                    showstr = "适用性：男女通用";
                    break;
                case 1:
                    showstr = "适用性：男生";
                    break;
                case 2:
                    showstr = "适用性：女生";
                    break;
                case 3:
                    showstr = "适用性：有瑕疵";
                    break;
                default:
                    showstr = "无法辨别";
                    break;
            }
            StringBuilder ret = new StringBuilder(128);
            if (itemstyle == 3)
            {
                ret.Append("<font color=\"#FF9999\">");
            }
            else
            {
                ret.Append("<font color=\"#000000\">");
            }
            ret.AppendFormat("<li class=\"{0}\">", licss);
            ret.Append(showstr);
            if (iteminfo.Length > 0)
            {
                ret.AppendFormat("\r\n<br>({0})", iteminfo);
            }
            ret.Append("</li>");
            ret.Append("</font>\r\n");
            return ret.ToString();
        }
        /// <summary>
        /// Formats one scored item. 5 is labeled perfect, 4 and 3 flawed, and every other value,
        /// including zero, negatives and values above 5, defective. The color follows its own rule:
        /// 5 black, any other value of 3 or more pink, lower values red.
        /// </summary>
        string showestimateitem(string itemname, int itemstyle, string iteminfo, string licss)
        {
            string showstr = "";
            switch (itemstyle)
            {
                case 5:
                    showstr = "完美";
                    break;
                case 4:
                    showstr = "瑕疵";
                    break;
                case 3:
                    showstr = "瑕疵";
                    break;
                case 2:
                    showstr = "缺陷";
                    break;
                case 1:
                    showstr = "缺陷";
                    break;
                default:
                    showstr = "缺陷";
                    break;
            }
            showstr += "\r\n";
            // Pads the label to a fixed width with pairs of &nbsp;. showstr already includes its
            // two-character line break. For example, "读音" with "完美\r\n" gives 15 - 2 - 4 = 9,
            // which is 18 spaces. A negative result adds no padding.
            int spacelen = 15 - itemname.Length - showstr.Length;
            StringBuilder ret = new StringBuilder(128);
            if (itemstyle == 5)
            {
                ret.Append("<font color=\"#000000\">");
            }
            else if (itemstyle >= 3)
            {
                ret.Append("<font color=\"#FF9999\">");
            }
            else
            {
                ret.Append("<font color=\"red\">");
            }
            ret.AppendFormat("<li class=\"{0}\">", licss);
            ret.Append(itemname);
            for (int i = 0; i < spacelen * 2; i++)
            {
                ret.Append("&nbsp;");
            }
            ret.Append(showstr);
            if (iteminfo.Length > 0)
            {
                // Each <br> inside the info gets a space after it, so continuation lines line up
                // with the first indented line.
                ret.AppendFormat("<br>&nbsp;{0}\r\n", iteminfo.Replace("<br>", "<br>&nbsp;"));
            }
            ret.Append("</li>");
            ret.Append("</font>");
            return ret.ToString();
        }
        void tv_blessshow_AfterSelect(object sender, TreeViewEventArgs e)
        {
        }


        /// <summary>
        /// Returns an empty string when no famous person matches. Otherwise it returns a page whose
        /// paragraphs start with a full-width space: CRLF breaks become &lt;br/&gt; and each is
        /// followed by that space.
        /// </summary>
        public string showfamousperson(string totalname,string exefilepath)
        {
            StringBuilder allstring = new StringBuilder();
            singlefamous onefamous = famouslist.getfamousperson(totalname);
            if (onefamous == null) return "";
            allstring.Append("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html;charset=gbk\"><style type=\"text/css\"></style></head><body>\r\n");
            allstring.AppendFormat("<h1><B><font size=\"4\">{0} 相关简介:</font></B></h1>\r\n", totalname);
            if (onefamous.famouspicurl.Length > 0)
            {
            }
            allstring.Append("　");
            string tmp = onefamous.famousinfo.Replace("\r\n", "<br/>");
            tmp = tmp.Replace("<br/>", "<br/>　");
            allstring.Append(tmp);
            allstring.Append("</body></html>");
            return allstring.ToString();
        }


        /// <summary>
        /// sender and e are never read. The row comes from CurrentRow, which must not be null, and
        /// cell 0 is taken as the full name.
        /// </summary>
        void dgv_nameestimate_similarname_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            int rowIndex = this.dgv_nameestimate_similarname.CurrentRow.Index;
            string totalname = this.dgv_nameestimate_similarname.Rows[rowIndex].Cells[0].Value.ToString();
            string showstr = showfamousperson(totalname, exefilepath);
            WriteHtml(showstr, wb_nameestimate_similarnameshow);
        }
        void button2_Click_1(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Prepares candidate names for the surname typed in the box. If no data file exists for
        /// it, the list is generated while a progress dialog shares the same allselectname, then
        /// saved compressed and remembered as loadfilename. The filter dialog is then shown, at
        /// most twice, and the loop ends early when it reports success. The displayed list is
        /// refreshed afterwards in every case.
        /// </summary>
        void btn_selectname_init_Click(object sender, EventArgs e)
        {
            string newsurname = tb_selectname_surname.Text.Trim();
            if(newsurname.Length==0)return;
            //查看指定文件是否存在，否则重新生成
            int selectsex = 0;
            // The radio buttons map to 1 for boy and 2 for girl; with neither checked the filter
            // gets 0.
            if (rb_boy.Checked)
            {
                selectsex = 1;
            }
            else if (rb_girl.Checked)
            {
                selectsex = 2;
            }
            for (int ci = 0; ci < 2; ci++)
            {
                
            
            // The same path string is built four times here; all four must stay identical for the
            // dialog to read the file that was just saved.
            if (File.Exists(string.Format("{0}\\userdata\\{1}.data", inifilepath, newsurname)) == false)
            {                
                // init runs before the progress dialog, which receives the same allselectname
                // instance. Saving waits until ShowDialog returns.
                allselectname.init(newsurname, localnames, localdict, famouslist, words);
                form_rateprogress ratform = new form_rateprogress();
                ratform.usestyle = this.usestyle;
                ratform.allselectname = allselectname;
                ratform.surname = newsurname;
                ratform.ShowDialog(this);
                allselectname.savetofile_Compress(string.Format("{0}\\userdata\\{1}.data", inifilepath, newsurname), FileVersion);
                allselectname.loadfilename = string.Format("{0}\\userdata\\{1}.data", inifilepath, newsurname);
            }
            main_select_run selectfrm = new main_select_run();
            selectfrm.main = this;
            selectfrm.select = selectsex;
            selectfrm.selectfilename = string.Format("{0}\\userdata\\{1}.data", inifilepath, newsurname);
            selectfrm.ShowDialog();
            if (selectfrm.operatesuc == true)
            {
                break;
            }
            }
            //显示
            selectnamebyrequire();
        }
        /// <summary>
        /// Fills the candidate grid with page pagenum, 0-based, of size everypagenum, which must be
        /// nonzero. It then relabels the context-menu items so the user can reject the characters
        /// of the current row.
        /// </summary>
        void showselectname()
        {
            int pagecount = 0;
            // Ceiling division: 45 names at 20 per page give 45 / 20 + 1 = 3 pages, while 40 give
            // exactly 2.
            if ((totalcanuse % everypagenum) == 0)
            {
                pagecount = totalcanuse / everypagenum;
            }
            else
            {
                pagecount = totalcanuse / everypagenum + 1;
            }
            if (totalcanuse == 0)
            {
                gb_selectname_showname.Text = "无备选名字";
            }
            else
            {
                gb_selectname_showname.Text = string.Format("备选共{0}个{1}/{2}页", totalcanuse, pagenum + 1, pagecount);
            }
            List<selectname> namelist = allselectname.showname(pagenum, everypagenum);
            dgv_selectname_show.Rows.Clear();
            foreach (selectname onename in namelist)
            {
                string[] data = new String[10];
                data[0] = allselectname.SurName + onename.name;
                data[1] = onename.FractionalNumber.ToString();
                if (onename.namesex == 1)
                {
                    data[2] = "男性";
                }
                else if (onename.namesex == 2)
                {
                    data[2] = "女性";
                }
                else
                {
                    data[2] = "通用";
                }
				data[3] = onename.getpublicity();
                // Reputation uses the same cut-offs as the evaluation page: 0 is good, below 200
                // flawed, 200 or more poor.
                if (onename.badinfluenceinfo == 0)
                {
                    data[4] = "良好";
                }
                else if(onename.badinfluenceinfo < 200)
                {
                	data[4] = "瑕疵";
                }else
                {
                	data[4] = "较差";
                }
                // Blessing counts as present only for exactly 5, while the poem flag counts for
                // any nonzero value.
                if (onename.havebless == 5)
                {
                    data[5] = "包含";
                }
                else
                {
                    data[5] = "无";
                }
                if (onename.havepoem != 0)
                {
                    data[6] = "包含";
                }
                else
                {
                    data[6] = "无";
                }
                // Sound is perfect only with full tonality and multiple-reading scores and a
                // similar-sound score of exactly 0. Shape needs all three structure values at 5.
                if ((onename.tonality == 5)
                    && (onename.multiread == 5)
                    && onename.similarsoundscore == 0)
                {
                    data[7] = "完美";
                }
                else
                {
                    data[7] = "瑕疵";
                }
                if ((onename.structure == 5)
                    && (onename.easywrite == 5)
                    && (onename.busou == 5))
                {
                    data[8] = "完美";
                }
                else
                {
                    data[8] = "瑕疵";
                }
                if (onename.perfectdict == 5)
                {
                    data[9] = "完美";
                }
                else
                {
                    data[9] = "瑕疵";
                }
                dgv_selectname_show.Rows.Add(data);
            }
            // Any exception here, for example Rows[0] on an empty grid, is swallowed, so the menu
            // items simply keep their previous state.
            try
            {
				// With no current row, row 0 is used.
				int rowIndex = 0;
				if(dgv_selectname_show.CurrentRow!=null)
				{
	                rowIndex = this.dgv_selectname_show.CurrentRow.Index;
	                if (rowIndex < 0) return;
				}
                string totalname = this.dgv_selectname_show.Rows[rowIndex].Cells[0].Value.ToString();
                //去掉姓
                totalname = totalname.Remove(0, tb_selectname_surname.Text.Trim().Length);
                // Only one- and two-character given names get menu entries. A doubled character
                // such as "AA" is reduced to one, so only one entry is offered.
                if (totalname.Length > 2) return;
                if (totalname.Length == 0) return;
                if (totalname.Length == 2)
                {
                    if (totalname[0] == totalname[1])
                    {
                        totalname = totalname.Remove(0, 1);
                    }
                }
                if (totalname.Length == 1)
                {
                    tsmi_nolike1.Visible = true;
                    tsmi_nolike1.Text = string.Format("不喜欢‘{0}’", totalname);
                    tsmi_nolike2.Visible =false;
                }
                else if (totalname.Length == 2)
                {
                    tsmi_nolike1.Visible = true;
                    tsmi_nolike1.Text = string.Format("不喜欢‘{0}’", totalname[0]);
                    tsmi_nolike2.Visible = true;
                    tsmi_nolike2.Text = string.Format("不喜欢‘{0}’", totalname[1]);
                }
            }
            catch { }
        }


        /// <summary>
        /// Moves pagenum up by one without an upper bound here; the box shows the 1-based number.
        /// </summary>
        void btn_selectname_frontpage_Click(object sender, EventArgs e)
        {
            pagenum = pagenum + 1;
            tb_selectname_selectpage.Text = (pagenum + 1).ToString();
            showselectname();
        }
        /// <summary>
        /// Moves pagenum down by one, stopping at 0, and shows the 1-based page number.
        /// </summary>
        void btn_selectname_nextpage_Click(object sender, EventArgs e)
        {
            if (pagenum > 0)
            {
                pagenum= pagenum - 1;
            }
            tb_selectname_selectpage.Text = (pagenum + 1).ToString();
            showselectname();
        }
        /// <summary>
        /// Opens the detail dialog for the double-clicked candidate. The surname box's length is
        /// stripped from cell 0 to get the given name.
        /// </summary>
        void dgv_selectname_show_DoubleClick(object sender, EventArgs e)
        {
            int rowIndex = this.dgv_selectname_show.CurrentRow.Index;
            if (rowIndex == -1) return;
            string sur = tb_selectname_surname.Text.Trim();
            string name = this.dgv_selectname_show.Rows[rowIndex].Cells[0].Value.ToString();
            name = name.Remove(0, sur.Length);

            shownameinfo showinfo = new shownameinfo();
            showinfo.sur = sur;
            showinfo.childname = name;
            showinfo.main = this;
            showinfo.localnames = localnames;
            showinfo.ShowDialog();
        }
    }
}
