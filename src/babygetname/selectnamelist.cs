/*
 * Produces and holds the full scored candidate list for one surname. init stores the surname, name
 * source, dictionary, famous list and word list, and an initrun overload must follow. initrun
 * walks the name source, skips names it cannot score, builds a selectname for each of the rest,
 * and reports progress through runrate and runnum. After that, high_grade2 sets each name's
 * canuse, selectsex sorts by the boy or girl key, and showname pages through usable names. The
 * list can be saved to a compressed file with the surname and a version string, and loading
 * succeeds only when that version matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using dalridor;

namespace babygetname
    {
    /// <summary>
    /// 筛出的名字列表
    /// </summary>
    public class selectnamelist
        {
        private namelist localnames = null;
        private dictlist localdict = null;
        /// <summary>
        /// Used only by the first initrun; the wpf initrun receives its famous list as an argument.
        /// </summary>
        private babyname_famous famouslist=null;
        private wordlist words = null;
        public string SurName;
        /// <summary>
        /// Both comparers subtract x from y, so sorting puts the larger key first.
        /// </summary>
        static int comparebyboyindex(selectname x, selectname y)
        {
            return y.boyindex - x.boyindex;
        }
        static int comparebygirlindex(selectname x, selectname y)
        {
            return y.girlindex - x.girlindex;
        }

        /// <summary>
        /// 显示的名单数量
        /// </summary>
        /// <returns></returns>
        public int shownum ()
            {
            // Counts every name, including those whose canuse is false.
            return list.Count();
            }
        /// <summary>
        /// 运行计算
        /// </summary>
        /// <param name="usestyle">0表示运行十万结束 1表示运行到最后所有名字跑完</param>
        public void initrun ( int usestyle )
            {
            // Progress and the list start over on each run, so results from an earlier run are
            // replaced.
            runrate = 0 ;
            list.Clear() ;
            soundlist localsoundlist = new soundlist() ;
            List<single_dict> surlist = new List<single_dict>() ;
            // One dictionary entry per surname character, in order, shared by every name's
            // scoring.
            foreach ( char ch in SurName )
                {
                single_dict sur = localdict.get_single_dict( ch.ToString() ) ;
                surlist.Add( sur ) ;
                }
            runnum = 0;
            foreach (singlename temp in localnames.list)
            {
                //如果名字没有使用
                if ( temp.use == 0 )
                    continue;
                //检验名字是否和户姓名字重名
                bool isnext = false;
                // A name sharing any character with the surname is skipped.
                foreach (char ch in temp.name)
                    {
                    if( SurName.IndexOf( ch ) >= 0 )
                        {
                        isnext = true;
                        break;
                        }
                    }
                if (isnext)
                    continue;
                //检验字是否在字典中
                List<single_dict> namelist = new List<single_dict>();
                // A name with any character missing from the dictionary is skipped, so namelist
                // always has one entry per character.
                foreach (char ch in temp.name)
                    {
                    single_dict tempcc = localdict.get_single_dict(ch.ToString());
                    if (tempcc == null)
                        {
                        isnext = true;
                        break;
                        }
                    namelist.Add(tempcc);
                    }
                if (isnext)
                    continue;
                selectname newname = new selectname(temp.name);
                string namestr = SurName + temp.name;
                int namesimilar = 0;
                // Sums a similarity estimate over each adjacent pair of surname plus name. Surname
                // "A" with name "BC" gives pairs "AB" and "BC", with second arguments 1 and then
                // 0: the surname length minus the pair position.
                for (int counter = 0; counter<namestr.Length-1; counter++)
                    {
                    String temppinyin = localdict.getnamepinyin(namestr.Substring(counter, 2), SurName.Length - counter );
                    namesimilar += words.estimate(temppinyin, localsoundlist);
                    }
                int tempsex = temp.getsex();
                newname.countFractionalNumber(surlist, namelist, temp.perfectdict, temp.havepoem, tempsex,
                    temp.havebless, famouslist, temp.havefamousperson, namesimilar, temp,SurName ) ;
                list.Add(newname);
                runnum++;
                // With usestyle 0, progress is measured against 100000 and the loop stops after
                // 100000 accepted names. Otherwise it runs the whole source and divides by its
                // full size, skipped entries included. runrate is refreshed only on every
                // hundredth accepted name; for example, 25000 accepted names give 25.
                if ( usestyle == 0 )
                    {
                    if (runnum % 100 == 0)
                        runrate = runnum * 100 / 100000;
                    }
                else
                    {
                    if (runnum % 100 == 0)
                        runrate = runnum * 100 / localnames.list.Count;
                    }
                if ( usestyle == 0 )
                    {
                    if (runnum >= 100000)
                        break;
                    }
                //
                }
            }
         /// <summary>
        /// 运行计算
        /// </summary>
        /// <param name="famouslist">名人列表</param>
        public void initrun ( wpf_babyname_famous famouslist)
            {
            // The inner catch drops a single name that throws, while the outer catch ends the
            // whole run quietly. Unlike the other overload, there is no 100000 limit, and progress
            // always uses the full source size.
            try
                {
                runrate = 0;
                list.Clear();
                soundlist localsoundlist = new soundlist();
                List<single_dict> surlist = new List<single_dict>();
                foreach (char ch in SurName)
                {
                    single_dict sur = localdict.get_single_dict(ch.ToString());
                    surlist.Add(sur);
                }
                runnum = 0;
                foreach (singlename temp in localnames.list)
                {
                    try
                    {
                        if (temp.use == 0)
                            continue;
                        //检验名字是否和户姓名字重名
                        bool isnext = false;
                        foreach (char ch in temp.name)
                        {
                            if (SurName.IndexOf(ch) >= 0)
                            {
                                isnext = true;
                                break;
                            }
                        }
                        if (isnext)
                            continue;
                        //检验字是否在字典中
                        List<single_dict> namelist = new List<single_dict>();
                        foreach (char ch in temp.name)
                        {
                            single_dict tempcc = localdict.get_single_dict(ch.ToString());
                            if (tempcc == null)
                            {
                                isnext = true;
                                break;
                            }
                            namelist.Add(tempcc);
                        }
                        if (isnext)
                            continue;
                        selectname newname = new selectname(temp.name);
                        string namestr = SurName + temp.name;
                        int namesimilar = 0;
                        for (int counter = 0; counter<namestr.Length-1; counter++)
                        {
                            String temppinyin = localdict.getnamepinyin(namestr.Substring(counter, 2), SurName.Length - counter );
                            namesimilar += words.estimate(temppinyin, localsoundlist);
                        }
                        int tempsex = temp.getsex();
                        newname.wpf_countFractionalNumber(surlist, namelist, temp.perfectdict, temp.havepoem, tempsex,
                            temp.havebless, famouslist, temp.havefamousperson, namesimilar, temp,SurName);
                        list.Add(newname);
                        runnum++;
                        if (runnum % 100 == 0)
                            runrate = runnum * 100 / localnames.list.Count;
                        //
                    }
                    catch
                    {
                    }
                }
                }
            catch
                {
                }
            }

        /// <summary>
        /// Must run before initrun, which reads every reference stored here.
        /// </summary>
        public void init ( string iSurName,namelist ilocalnames,dictlist ilocaldict, babyname_famous ifamouslist, wordlist wordlist )
            {
            SurName = iSurName ;
            localnames = ilocalnames ;
            localdict = ilocaldict ;
            famouslist = ifamouslist;
            words = wordlist;
            }

        /// <summary>
        /// Leaves famouslist unchanged; pair it with the initrun overload that takes its own famous
        /// list.
        /// </summary>
        public void init ( string iSurName, namelist ilocalnames, dictlist ilocaldict, wordlist wordlist )
        {
            SurName = iSurName;
            localnames = ilocalnames;
            localdict = ilocaldict;
            words = wordlist;
        }
        /// <summary>
        /// 按男孩或女孩的指数排序
        /// </summary>
        /// <param name="selectsex"></param>
        public void selectsex ( int selectsex )
            {
            // 1 orders by the boy key; any other value orders by the girl key.
            if( selectsex == 1 )
                list.Sort ( comparebyboyindex ) ;
            else
                list.Sort ( comparebygirlindex ) ;
            }
        /// <summary>
        /// 输出一页的名字
        /// </summary>
        /// <param name="pagenum"></param>
        /// <param name="everypagenum"></param>
        /// <returns></returns>
        public System.Collections.Generic.List<selectname> showname ( int pagenum , int everypagenum )
            {
            // Only names with canuse set are skipped over or returned. For example, page 2 with 10
            // per page passes the first 20 usable names and returns up to the next 10. A negative
            // page is treated as page 0.
            if ( pagenum < 0 )
                pagenum = 0;
            int skipnum = everypagenum * pagenum ;
            System.Collections.Generic.List<selectname> selectlist = new System.Collections.Generic.List<selectname>();
            foreach(selectname temp in list)
                {
                if( temp.canuse )
                    {
                    if ( skipnum > 0 )
                    {
                        skipnum--;
                    }
                    else
                        {
                        selectlist.Add(temp);
                        if (selectlist.Count >= everypagenum)
                            break;
                        }
                    }
                }
            return selectlist ;
            }
        /// <summary>
        /// 把测出来的内容弄成byte
        /// </summary>
        /// <returns></returns>
        private byte[] madetobyte ()
            {
            // Each name becomes one "list" record in the text form from madetobyte2, followed by
            // the version and surname records.
            belnelix_classsave_function svefunction = new belnelix_classsave_function() ;
            for ( int counter = 0 ; counter < list.Count ; counter++ )
                {
                svefunction.addsingle("list", list[counter].madetobyte2()) ;
                }
            svefunction.addsingle("fileversion", (System.Text.Encoding.GetEncoding(936)).GetBytes(fileversion));
            svefunction.addsingle("SurName", System.Text.Encoding.GetEncoding(936).GetBytes(SurName));
            return svefunction.makebyte();
            }
        /// <summary>
        /// 载入测试保存文件
        /// </summary>
        /// <param name="con"></param>
        /// <returns></returns>
        private bool init(byte[] con)
            {
            bool ret = true ;
            belnelix_classsave_function svefunction = new belnelix_classsave_function() ;
            svefunction.initfrombyte(con) ;
            int index = 0 ;
            list.Clear() ;
            //对名字列表载入
            int nameindex = svefunction.find("list", index);
            // Finds every "list" record by searching again from the slot after the previous hit.
            // An entry that init2 rejects is dropped silently.
            while ( nameindex >= 0 )
                {
                // Starts with namestyle 0 until init2 overwrites the saved fields.
                selectname tempname = new selectname( "" ) ;
                //
                if( tempname.init2(svefunction.savelist[nameindex].con) )
                    {
                    list.Add(tempname);
                    }
                index = nameindex + 1 ;
                nameindex = svefunction.find("list", index);
                }
            //
            nameindex = svefunction.find("fileversion", 0);
            // A missing version reads as an empty string, which loadfromfile_Compress then
            // compares with the expected version.
            if (nameindex == -1)
                fileversion = "";
            else
                fileversion = System.Text.Encoding.GetEncoding(936).GetString(svefunction.savelist[nameindex].con);
            //
            if (list.Count == 0)
                return false;
            //
            nameindex = svefunction.find("SurName", 0);
            // Reached only when at least one name loaded. A missing surname record returns false
            // but keeps the loaded names.
            if (nameindex == -1)
                ret = false;
            else
                SurName = System.Text.Encoding.GetEncoding(936).GetString(svefunction.savelist[nameindex].con);
            return ret;
            }
        /// <summary>
        /// 载入comp文件
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public bool loadfromfile_Compress(string filename , string FileVersion )
            {
            byte[] temp = belnelix_classsave_function.loadtofile_Compress(filename);
            if (temp == null)
                return false;
            if( !init(temp) )
                return false;
            // Recorded once the data parses. If the version then differs, false is returned even
            // though list and SurName already hold the file's contents.
            loadfilename = filename;
            if (FileVersion != fileversion)
                return false;
            return true ;
            }
        /// <summary>
        /// 保存comp文件
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public bool savetofile_Compress(string filename , string FileVersion)
            {
            // Set before serializing so madetobyte writes this version into the file.
            fileversion = FileVersion ;
            bool ret = belnelix_classsave_function.savefile_Compress(filename, madetobyte(), 3) ;
            return ret ;
            }
        /// <summary>
        /// 按条件筛选名字，返回符合条件的数量
        /// </summary>
        /// <param name="requirelists"></param>
        public int high_grade2 ( requirelist requirelists , dictlist localdict )
            {
            // Rewrites canuse on every name rather than narrowing the previous result, so each
            // call filters the whole list afresh.
            int num = 0;
            foreach (selectname temp in list)
                {
                bool selectvalue = requirelists.selectname( temp, localdict );
                if ( selectvalue )
                    {
                    num++ ;
                    }
                temp.canuse = selectvalue;
                }
            return num ;
            }
        /// <summary>
        /// 运行进度百分比
        /// </summary>
        public int runrate = 0 ;
        /// <summary>
        /// 运行计数
        /// </summary>
        public int runnum=0;
        /// <summary>
        /// 文件版本
        /// </summary>
        string fileversion = "";
        public string loadfilename = "";
        /// <summary>
        /// Public so callers can read the scored names directly; initrun clears and refills it, and
        /// loading replaces it.
        /// </summary>
        public List<selectname> list = new List<selectname>();
        }
    }
