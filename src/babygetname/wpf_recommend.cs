/*
 * Builds and pages a list of candidate given names for a baby. getlistbaseofbabyinfo turns the
 * baby's details into a requirelist and has the selectnamelist filter by it. It then splits the
 * usable candidates by sex code, scores them according to sortstyle, sorts each group by
 * descending score and interleaves the groups into the shared list. getlistbaseofrequire fills the
 * same list from a requirelist the caller supplies, without scoring. Both reset showpage to 0, so
 * one of them has to run before showatpage, nextpage, frontpage or setpage, which all read that
 * list and the current page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using dalridor;
using babygetname;
using quadeto;

namespace babygetname
{
    //数据容器类（主要用于数据的无条件暂时存储）
    public class wpf_recommend
    {//获得一页的命名信息
        /// <summary>
        /// Current result set; each getlist call clears and refills it, and the paging and display
        /// methods only read it.
        /// </summary>
        private System.Collections.Generic.List<selectname> list = new System.Collections.Generic.List<selectname>();//综合的列表信息
        /// <summary>
        /// Page size set by the constructor; showatpage divides by it when the list is not empty,
        /// so callers pass a positive count.
        /// </summary>
        private int everypageshownum = 0;//每页的显示数量
        /// <summary>
        /// Zero-based index of the page being shown; changed only by the getlist calls and the
        /// paging methods below.
        /// </summary>
        private int showpage = 0;//展示的页码
        public wpf_recommend(int shownum)//构造函数
        {
            everypageshownum = shownum;
        }
        //排序比较类
        private static int CompareComment(selectname x, selectname y)
        {
            // Returning y minus x makes List.Sort order by commentindex descending: with x=5 and
            // y=9 the result is 4, so y comes first.
            return y.commentindex - x.commentindex;
        }
        public int totalnum()//得到总的数量
        {
            return list.Count();
        }
        public int getlistbaseofbabyinfo(selectnamelist allselectname,  WpfBabyInfo babyinfo, dictlist localdict, int sortstyle)
        {//基于宝宝信息得到搜索结果
            showpage = 0;
            list.Clear();
            // Turns the baby's details into filter requirements, such as sex, parent names,
            // avoided characters and five-element preferences.
            requirelist guiderequire = getrequirefrombabyinfo(babyinfo, localdict, babyinfo.babysurname);//将宝宝的信息生成命名的要求结构
            // Filters the candidates against the requirements; the loop below skips any entry
            // whose canuse is false.
            allselectname.high_grade2(guiderequire, localdict);//搜索达到要求的姓名

            List<selectname> manlist = new List<selectname>();//男性的列表信息
            List<selectname> womanlist = new List<selectname>();//女性的列表信息
            List<selectname> unisexlist = new List<selectname>();//通用的列表信息
            //将所有的可供筛选的数据转移到列表中
            foreach (selectname temp in allselectname.list)
            {
                // Sex codes: 0 is unisex, 1 male, 2 female. An entry with any other code is left
                // out of the result.
                if (temp.canuse == false) continue;
                else if(temp.namesex == 0) unisexlist.Add(temp);
                else if(temp.namesex == 1)  manlist.Add(temp);
                else if(temp.namesex == 2) womanlist.Add(temp);
            }
            //做一个选择数据的数组
            List<System.Collections.Generic.List<selectname>> cutlist = new List<List<selectname>>();
            cutlist.Add(manlist);
            cutlist.Add(womanlist);
            cutlist.Add(unisexlist);

            //对每个排序
            //基礎評價系統是一組以十萬為倍數的隨機數，作爲吉兇加成的系數
            Random ran = new Random(DateTime.Now.Millisecond);
            wuhang wholewuhang = new wuhang();
            // The birth-time five-element totals are worked out once here and reused for every
            // candidate in the smart-sort branch; they stay empty when there is no birthday.
            if (babyinfo.getbirthday() != "")
            {
                chinesedatetime mytime = new chinesedatetime();
                mytime.calculate(Convert.ToDateTime(babyinfo.getapplybirthday()), Convert.ToDateTime(babyinfo.getbirthday()));
                mytime.getinfo(wholewuhang);
            }
            // The preference scorer feeds only the normal sort (sortstyle 0).
            dalridor.personpreferlist personpraise = new dalridor.personpreferlist();
            personpraise.init(babyinfo, localdict);
            foreach (List<selectname> singlegrouplist in cutlist)
            {
                foreach (var temp in singlegrouplist)
                {

                    if (sortstyle == 0)
                    {//正常排序
                        // A zero weight gives a random score in 0..99999. A positive weight gives
                        // 100000 + r*weight, so with weight 3 and r=20000 the score is 160000,
                        // which is always above any zero-weight score.
                        int baseweight = localdict.youhuatuijian(temp.name);
                        if (baseweight == 0) temp.commentindex = ran.Next(100000);
                        else temp.commentindex = 100000 + ran.Next(100000) * baseweight;

                        // Each unit returned by getlike adds 1,000,000; for example, getlike 2
                        // adds 2,000,000 to the base score.
                        temp.commentindex += personpraise.getlike(temp, localdict) * 1000000;
                    }
                    else if (sortstyle == 1) temp.commentindex = ran.Next();//純粹隨機排序
                    else
                    {//智能排序
                        //先進行基礎推薦排序(多基礎打分系統)
                        int baseweight = localdict.youhuatuijian(temp.name);
                        if (baseweight == 0) temp.commentindex = ran.Next(100000);
                        else temp.commentindex = 100000 + ran.Next(100000) * baseweight;

                        //獲取八字的基礎評分
                        if (babyinfo.getbirthday() != "")
                        {
                            // Adds up the five-element values of every character of surname plus
                            // name, together with the birth-time totals, and lets marking() grade
                            // the mix.
                            int wholepoint = 100;
                            wuhang mainwuhang = new wuhang();
                            string newname = babyinfo.babysurname + temp.name;
                            foreach (char st in newname)
                            {
                                wuhang t = new wuhang();
                                localdict.outwuhang(st.ToString(), t);
                                mainwuhang.add(t);
                            }
                            mainwuhang.add(wholewuhang);
                            wholepoint = mainwuhang.marking();
                            // The grade is scaled by 100000 and added to the base score: a grade
                            // of 80 with a base of 50000 gives 8,050,000.
                            temp.commentindex = wholepoint * 100000 + temp.commentindex;
                        }
                    }
                }
                // Each group is sorted as soon as its own scores are set.
                singlegrouplist.Sort(CompareComment);
            }
            //將結果合併
            List<int> numrecord = new List<int>();
            numrecord.Add(manlist.Count);
            numrecord.Add(womanlist.Count);
            numrecord.Add(unisexlist.Count);
            // Merges round-robin in the order man, woman, unisex, skipping groups that have run
            // out. With counts 2, 1 and 3 the result is m0, w0, u0, m1, u1, u2.
            int maxnum = numrecord.Max();
            for (int i = 0; i < maxnum; i++)
            {
                if (manlist.Count > i)
                {
                    list.Add(manlist[i]);
                }
                if (womanlist.Count > i)
                {
                    list.Add(womanlist[i]);
                }
                if (unisexlist.Count > i)
                {
                    list.Add(unisexlist[i]);
                }
            }
            return list.Count;
        }
        /// <summary>
        /// After filtering, selectsex reorders or limits the collection by sexsortstyle. The usable
        /// entries are then copied in that order with no scoring.
        /// </summary>
        public int getlistbaseofrequire(selectnamelist allselectname, requirelist guiderequire , dictlist localdict, int sexsortstyle)//基于要求生成命名列表
        {
            showpage = 0;
            list.Clear();
            int num = allselectname.high_grade2(guiderequire, localdict);//搜索达到要求的姓名
            allselectname.selectsex(sexsortstyle);
            foreach (selectname temp in allselectname.list)
                 {
                     if (temp.canuse == false) continue;
                      list.Add(temp);
                 }
            return list.Count;
        }
        public string showatpage( control_shownamelist showname, WpfBabyInfo babyinfo, wpf_userselectresult userselect, dictlist localdict, int showstyle, quadeto.w_main main)
        {//在首页显示相应的结果
            // The control is cleared first so that only this page's names are shown.
            showname.initclearshow();
            for (int i = 0; i < everypageshownum; i++)
            {
                // With page 2 and a page size of 10 this reads indices 20–29, stopping early at
                // the end of the list.
                int showindex = showpage * everypageshownum + i;
                if (showindex >= list.Count) break;
                bool willxuanzhong = false;
                // Builds a label such as name(男). If the user's selection already holds that exact
                // label, the entry is shown as chosen.
                string showname1 = list[showindex].name + "(";
                if (list[showindex].namesex == 0) showname1 += "通用";
                else if (list[showindex].namesex == 1) showname1 += "男";
                else showname1 += "女";
                showname1 += ")";
                if (userselect.checkcontain(showname1)) willxuanzhong = true;
                string fullname = babyinfo.babysurname + list[showindex].name;
                //需要再统计五行
                wuhang thiswuhang = null;
                // Five-element totals for display need a birthday; without one, null is passed to
                // addname.
                if (babyinfo.getbirthday() != "")
                {
                    thiswuhang = new wuhang();
                    foreach (char temp in fullname)
                    {
                        var t = new wuhang();
                        localdict.outwuhang(temp.ToString(), t);
                        thiswuhang.add(t);
                    }
                    chinesedatetime mytime = new chinesedatetime();
                    mytime.calculate(Convert.ToDateTime(babyinfo.getapplybirthday()), Convert.ToDateTime(babyinfo.getbirthday()));
                    var anotherwuhang = new wuhang();
                    mytime.getinfo(anotherwuhang);
                    thiswuhang.add(anotherwuhang);
                }
                string nameinfo = "";
                // Style 0 uses the dictionary's comment. Any other style asks the main window, and
                // if that throws, it falls back to pinyin and the stored score.
                if (showstyle == 0)
                {
                    nameinfo = localdict.namecomment(list[showindex].name);
                }
                else
                {
                    try
                    {
                        nameinfo = main.shownamelistinfo(babyinfo.babysurname, list[showindex].name);
                    }
                    catch
                    {
                        // The commas between pinyin syllables become spaces.
                        nameinfo = string.Format("拼音：{0} 综合评分：{1}", localdict.getnamepinyin(list[showindex].name, 0).Replace(",", " "), list[showindex].FractionalNumber);
                    }
                }                    
                showname.addname(babyinfo.babysurname, list[showindex].name, nameinfo, list[showindex].namesex, list[showindex].FractionalNumber, willxuanzhong, thiswuhang);
            }
            showname.showname(); 
            System.Text.StringBuilder sb = new System.Text.StringBuilder(128);
            if (list.Count == 0)
            {
                sb.AppendFormat("无符合要求的名字！");
            }
            else
            {
                // The page count is rounded up: 25 names at 10 per page gives 3 pages, and 20
                // gives 2.
                if (list.Count % everypageshownum == 0)
                {
                    sb.AppendFormat("推荐{0}个({1}/{2})", list.Count, showpage + 1, list.Count / everypageshownum);
                }
                else
                {
                    sb.AppendFormat("推荐{0}个({1}/{2})", list.Count, showpage + 1, list.Count / everypageshownum + 1);
                }
            }
            return sb.ToString();
        }
        public bool nextpage()
        {//下一页
            // Moves forward only if some name lies past the current page. With a page size of 10
            // on page 0, a count of 11 moves to page 1, while a count of 10 does not.
            if (list.Count > (showpage + 1) * everypageshownum )
            {
                showpage += 1;
                return true;
            }
            return false;
        }
        public bool frontpage()
        {//前一页
            // Page 0 is the lower bound, so the page never goes negative.
            if (showpage > 0)
            {
                showpage -= 1;
                return true;
            }
            return false;
        }
        public bool setpage(int page)
        {//跳到某页
            // A page is valid when it is not negative and its first index, page*size, is below the
            // count.
            if (page >= 0 && list.Count > page * everypageshownum)
            {
                this.showpage = page;
                return true;
            }
            return false;
        }
        public int getpage()
        {
            return showpage;
        }
        //以下为子处理,以为前段数据可能暂时的准确性
        //根据宝宝的信息转变成起名的强制要求
        private requirelist getrequirefrombabyinfo(WpfBabyInfo babyinfo,  dictlist localdict, string surname)
        {
            // Every list starts with the score filter, operatestyle 32 with info "99", ahead of
            // any conditional requirement.
            requirelist requireguide = new requirelist(localdict);
            requirement tempguide = new requirement();
            tempguide.requirename = "信息_分值过滤";
            tempguide.style = 0;
            tempguide.userequire = true;
            tempguide.operatestyle = 32;
            tempguide.require_info1 = "99";
            requireguide.add(tempguide);
            //性别选择
            //1为男，2为女，3为通用男，4为通用女，
            if (babyinfo.babystate == 1 || babyinfo.babystate == 3)
            {
                requirement guide2 = new requirement();
                guide2.requirename = "信息_屏蔽女";
                guide2.style = 0;
                guide2.operatestyle = 31;
                guide2.userequire = true;
                requireguide.add(guide2);
            }
            else if (babyinfo.babystate == 2 || babyinfo.babystate == 4)
            {
                requirement guide2 = new requirement();
                guide2.requirename = "信息_屏蔽男";
                guide2.style = 0;
                guide2.operatestyle = 30;
                guide2.userequire = true;
                requireguide.add(guide2);
            }
            // nameshowsex 1 also drops unisex names (operatestyle 29).
            if (babyinfo.nameshowsex == 1)
            {
                requirement guide2 = new requirement();
                guide2.requirename = "信息_屏蔽通用名";
                guide2.style = 0;
                guide2.operatestyle = 29;
                guide2.userequire = true;
                requireguide.add(guide2);
            }
            // The father's and mother's names are joined, and the requirement is added only when
            // the result is not empty and avoidparent is 1. It carries both the pinyin and the
            // toneless sound, so names that share either can be filtered.
            string cankaozi = babyinfo.fathername + babyinfo.mothername;
            //父母名字
            if (cankaozi.Length != 0 && babyinfo.avoidparent == 1)
            {
                tempguide = new requirement();
                tempguide.requirename = "信息_父母名字";
                tempguide.style = 0;
                tempguide.userequire = true;
                tempguide.operatestyle = 23;
                tempguide.require_info1 = localdict.getnamepinyin(cankaozi, 0);
                tempguide.require_info2 = localdict.getnamesoundwithoutshendiao(cankaozi, 0);
                requireguide.add(tempguide);
            }
            if (babyinfo.usefrequency == 1)
            {
                // These switch on requirements already in the list by name rather than adding new
                // ones.
                requireguide.change("屏蔽常用名", true);
                requireguide.change("屏蔽使用较多", true);
            }
            //忌讳的字
            if (babyinfo.notusedict.Length != 0)
            {
                tempguide = new requirement();
                tempguide.requirename = "信息_忌讳字";
                tempguide.style = 0;
                tempguide.userequire = true;
                tempguide.operatestyle = 24;
                // The avoided characters are passed as pinyin and toneless sound, as the
                // parent-name rule is.
                tempguide.require_info1 = localdict.getnamepinyin(babyinfo.notusedict, 0);
                tempguide.require_info2 = localdict.getnamesoundwithoutshendiao(babyinfo.notusedict, 0);
                requireguide.add(tempguide);
            }
            //宝宝生辰八字与姓名的分析
            if (babyinfo.getbirthday() != "" &&  babyinfo.usethink == 1)
            {
                chinesedatetime mytime = new chinesedatetime();
                mytime.calculate(Convert.ToDateTime(babyinfo.getapplybirthday()), Convert.ToDateTime(babyinfo.getbirthday()));
                wuhang mywuhang = new wuhang();

                wuhang surwuhang = new wuhang();
                foreach (char temp in surname)
                {
                    wuhang t = new wuhang();
                    localdict.outwuhang(temp.ToString(), t);
                    surwuhang.add(t);
                }
                mytime.getinfo(mywuhang, surname, surwuhang, babyinfo.birthday_accurate);
                // Indices 0–4 map to metal, wood, water, fire and earth. A favoured element (xi)
                // turns on its radical-included requirement, and an unfavoured one (ji) turns on
                // its radical-excluded requirement.
                if (mywuhang.xi(0)) requireguide.change("金部首包含", true);
                if (mywuhang.xi(1)) requireguide.change("木部首包含", true);
                if (mywuhang.xi(2)) requireguide.change("水部首包含", true);
                if (mywuhang.xi(3)) requireguide.change("火部首包含", true);
                if (mywuhang.xi(4)) requireguide.change("土部首包含", true);
                if (mywuhang.ji(0)) requireguide.change("金部首不包含", true);
                if (mywuhang.ji(1)) requireguide.change("木部首不包含", true);
                if (mywuhang.ji(2)) requireguide.change("水部首不包含", true);
                if (mywuhang.ji(3)) requireguide.change("火部首不包含", true);
                if (mywuhang.ji(4)) requireguide.change("土部首不包含", true);
            }
            return requireguide;
        }
    }
}
