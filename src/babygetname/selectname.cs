/*
 * Holds one candidate given name with every score and derived string kept for it.
 * countFractionalNumber, or its twin wpf_countFractionalNumber, fills the ratings and derives
 * FractionalNumber. It then calls initboyindex and initgirlindex, which need FractionalNumber,
 * namesex, name and famousnum to be set first. The object has two byte forms: madetobyte2 with
 * init2 writes one space-separated text line, and madetobyte with init writes named records. Each
 * pair must stay field-for-field in step. getpublicity, checkpublicity and contain answer display
 * and filter questions from the stored fields.
 */
using System;
using dalridor;

namespace babygetname
    {
    /// <summary>
    /// 筛选出的名字
    /// </summary>
    public class selectname
        {
        //
        // 声明类的属性
        // 这里为了方便计算所有的属性都写成公有
        //
        /// <summary>
        /// 名字 单字或双字
        /// </summary>
        public string name;
        /// <summary>
        /// 总分
        /// </summary>
        public int FractionalNumber;
        //
        /// <summary>
        /// 声调评估
        /// </summary>
        public int tonality;
        /// <summary>
        /// 常用性评估
        /// </summary>
        public int multiread;
        //
        /// <summary>
        /// 结构布局评估
        /// </summary>
        public int structure;
        /// <summary>
        /// 书写评估
        /// </summary>
        public int easywrite;
        /// <summary>
        /// 部首含义评估。
        /// 好：部首组合包含正向信息
        /// 差：部首组合包含缺点信息
        /// </summary>
        public int busou;
        /// <summary>
        /// 信息完思数量
        /// 每个字信息完思加2分
        /// </summary>
        public int perfectdict;
        /// <summary>
        /// 祝福语词组数量/层数
        /// </summary>
        public int havebless;
        /// <summary>
        /// 诗句词组里的数量/层数
        /// </summary>
        public uint havepoem;
        /// <summary>
        /// 这个字的男性属性 0：这个字可能是男性用的，可能是女性用的 1：这个字只有男性用的 2：这个字只有女性用的
        /// </summary>
        public int namesex;
        //
        /// <summary>
        /// 名字的名声影响力等级
        /// </summary>
        public int publicity;
        /// <summary>
        /// 名字的影响力 负数表示不好的，正数表示有好的影响
        /// </summary>
        public int badinfluenceinfo;
        /// <summary>
        /// 同名名人数量 最多记为100
        /// </summary>
        public int famousnum;
        //
        public void initboyindex()
            {
            // The boy key has three decimal layers. First comes FractionalNumber times 100, plus
            // 10 for a boy-only name, or minus 1000 (ten points) for any other nonzero namesex.
            // Then 1 is added for a two-character name. Finally the result is multiplied by 100
            // and famousnum is added. For example, score 98, namesex 1, two characters and
            // famousnum 3 give 9810, then 9811, then 981103.
            if (namesex == 0 )
                {
                boyindex = FractionalNumber * 100 ;
                }
            else
                {
                if ( namesex == 1 )
                    boyindex = FractionalNumber * 100 + 10 ;
                else
                    boyindex = (FractionalNumber - 10 )* 100 ;
                }
            // A two-character name ranks one step above a name of any other length with the same
            // score.
            if (name.Length == 2)
                boyindex++;
            // famousnum, which the scoring methods cap at 100, is the lowest term and mainly
            // separates names whose other terms tie.
            boyindex = boyindex * 100 + famousnum;
            }
        public void initgirlindex()
            {
            // Mirrors initboyindex, except that namesex 2 gets the +10 while namesex 1 or 3 loses
            // ten points. The inputs from the boy example with namesex 2 give 981103 here and
            // 880103 in boyindex.
            if (namesex == 0 )
                {
                girlindex = FractionalNumber * 100 ;
                }
            else
                {
                if ( namesex == 2 )
                    girlindex = FractionalNumber * 100 + 10 ;
                else
                    girlindex = (FractionalNumber - 10 ) * 100 ;
                }
            if (name.Length == 2)
                girlindex++;
            girlindex = girlindex * 100 + famousnum;
            }
        /// <summary>
        /// 发音：中间用空格分割
        /// </summary>
        public string namesound = "";
        /// <summary>
        /// 风格 1：单字 2:叠字 3:双字
        /// </summary>
        public int namestyle = 0;
        /// <summary>
        /// 编号 从0开始
        /// 唯一值
        /// 但目前没有用到
        /// </summary>
        public int index = 0;
        /// <summary>
        /// Sort keys set by initboyindex and initgirlindex; selectnamelist.selectsex sorts on them
        /// in descending order.
        /// </summary>
        public int boyindex = 0;
        public int girlindex = 0;
        //
        public int similarsoundscore = 0;
        /// <summary>
        /// 整个名字部首组合
        /// </summary>
        public string namebusou = "";
        /// <summary>
        /// 单个字部首组合
        /// </summary>
        public string bihuastr = "";
        /// <summary>
        /// 单个字康熙部首笔画数组合
        /// </summary>
        public string bihuakangxi = "";
        /// <summary>
        /// 使用的等级
        /// </summary>
        public int namelevel = 0;
        /// <summary>
        /// Filter flag set by selectnamelist.high_grade2. showname and recommendnamelist.init skip
        /// a name when it is false. Neither serializer writes it, so a loaded name starts as true.
        /// </summary>
        public bool canuse = true;
        /// <summary>
        /// 判断是否只是弱字组成的名字
        /// </summary>
        public int haveweakness = 0;
        //
        /// <summary>
        /// 逸人用的比重指数
        /// </summary>
        public int commentindex = 0;
        //
        /// <summary>
        /// selectname类构造函数
        /// </summary>
        /// <param name="Name"></param>
        public selectname ( string Name )
            {
            name = Name ;
            // namestyle follows from the string alone. One character gives 1, two equal characters
            // 2, two different characters 3. Any other length gives 0, including the empty name
            // that selectnamelist creates before init2.
            if( name.Length == 1 )
                {
                namestyle = 1 ;
                }
            else if( name.Length == 2 )
                {
                if( name[0] == name[1] )
                    namestyle = 2 ;
                else
                    namestyle = 3 ;
                }
            else
                {
                namestyle = 0 ;
                }
            }
        /// <summary>
        /// 名字的记分算法
        /// </summary>
        /// <param name="surlist"></param>
        /// <param name="namelist"></param>
        /// <param name="index"></param>
        public void countFractionalNumber ( System.Collections.Generic.List<single_dict> surlist , System.Collections.Generic.List<single_dict> namelist , int Perfectdict , uint Havepoem , int Namesex , int Havebless, babyname_famous famouslist, int havefamousperson, int similarsound_score , singlename singlename, string surname )
            {
            // This method only raises haveweakness to 1 and never clears it.
            if ( singlename.weakness.Length != 0 )
                {
                haveweakness = 1;
                }
            foreach ( single_dict temp in namelist )
                {
                // Stroke counts are joined with semicolons and no trailing separator; two
                // characters with 5 and 12 strokes give "5;12". The strings are appended to, not
                // reset first.
                if (bihuastr.Length != 0)
                {
                    bihuastr += ";";
                    bihuakangxi += ";";
                }
                bihuastr+= temp.bihua.ToString() ;
                bihuakangxi += temp.kangxibihua.ToString();
                }
            //
            FractionalNumber = 100 ; //第一次计算分数
            string wuhangstr="";//缺水火木金土
            string surwuhangstr = "";
            // multiread is passed by ref into estimate_mode and read on the next deduction.
            // easywrite is likewise passed into estimate_layout before its deduction.
            tonality = babyname_estimate.estimate_mode ( surlist , namelist, ref multiread, ref wuhangstr, ref surwuhangstr ) ;
            FractionalNumber = FractionalNumber - ( 5 - tonality ) ;
            FractionalNumber = FractionalNumber - ( 5 - multiread ) ;
            structure = babyname_estimate.estimate_layout ( surlist , namelist , ref easywrite, ref wuhangstr, ref surwuhangstr, "", "");
            FractionalNumber = FractionalNumber - ( 5 - structure ) ;
            FractionalNumber = FractionalNumber - ( 5 - easywrite ) ;
            busou = babyname_estimate.estimate_busou ( surlist , namelist ) ;
            FractionalNumber = FractionalNumber - ( 5 - busou ) ;
            //
            perfectdict = Perfectdict ;
            // perfectdict and havebless come in from the caller rather than from an estimate.
            // havepoem is stored but never changes the score.
            FractionalNumber = FractionalNumber - ( 5 - perfectdict ) ;
            //
            havebless = Havebless ;
            FractionalNumber = FractionalNumber - ( 5 - havebless ) ;
            //
            havepoem = Havepoem ;
            //
            namesex = Namesex ;
            // namesex 3 costs one point here. It also takes the ten-point penalty in both
            // initboyindex and initgirlindex.
            if ( Namesex == 3 )
                {
                    FractionalNumber--;
                }
            // The lookup uses surname plus given name. When nothing matches, publicity and
            // badinfluenceinfo are reset to 0.
            singlefamous temp1 = famouslist.getfamousperson( surname+name );
            if( temp1 != null )
            {
                publicity = temp1.famouspublicity;
                badinfluenceinfo = temp1.famousinfluence;
                // An influence of 200 or more costs 5 points, any positive value below that costs
                // 2, and zero or negative costs nothing.
                if (badinfluenceinfo >= 200)
                    {
                        FractionalNumber = FractionalNumber - 5;
                    }
                else if (badinfluenceinfo > 0)
                    {
                        FractionalNumber = FractionalNumber - 2;
                    }
            }
            else
            {
                publicity = 0;
                badinfluenceinfo = 0;
            }
            famousnum = havefamousperson;
            // Caps the count at 100 before it becomes the low term of both sort keys.
            if ( famousnum >= 100 )
                {
                    famousnum = 100;
                }
            similarsoundscore = similarsound_score;
            // The similar-sound score is added unchanged, so it can lift FractionalNumber above
            // 100 and, if negative, lower it.
            FractionalNumber = FractionalNumber + (similarsoundscore );
            foreach ( single_dict temp in namelist )
                {
                // Each syllable is followed by a comma, the last one included, while radicals are
                // joined with no separator. Both strings are appended to their current contents.
                namesound = namesound + string.Format( "{0}," , temp.getsinglepinyin (false) ) ;
                namebusou = namebusou + temp.busou ;
                }
            // The sort keys are built last because they read FractionalNumber, namesex, name and
            // famousnum set above.
            namelevel = singlename.uselevel;
            initboyindex();
            initgirlindex();
            }
        /// <summary>
        /// Repeats countFractionalNumber step for step; only the type of the famous-person list
        /// differs. Any change to the scoring must be made in both methods so both paths give the
        /// same values.
        /// </summary>
        public void wpf_countFractionalNumber
            ( System.Collections.Generic.List<single_dict> surlist ,
            System.Collections.Generic.List<single_dict> namelist ,
            int Perfectdict , uint Havepoem , int Namesex , int Havebless,
            wpf_babyname_famous famouslist, int havefamousperson,
            int similarsound_score , singlename singlename, string surname )
        {
            if (singlename.weakness.Length != 0)
            {
                haveweakness = 1;
            }
            foreach (single_dict temp in namelist)
            {
                if (bihuastr.Length != 0)
                {
                    bihuastr += ";";
                    bihuakangxi += ";";
                }
                bihuastr += temp.bihua.ToString();
                bihuakangxi += temp.kangxibihua.ToString();
            }
            //
            FractionalNumber = 100; //第一次计算分数
            string wuhangstr = "";//缺水火木金土
            string surwuhangstr = "";
            tonality = babyname_estimate.estimate_mode(surlist, namelist, ref multiread, ref wuhangstr, ref surwuhangstr);
            FractionalNumber = FractionalNumber - (5 - tonality);
            FractionalNumber = FractionalNumber - (5 - multiread);
            structure = babyname_estimate.estimate_layout(surlist, namelist, ref easywrite, ref wuhangstr, ref surwuhangstr, "", "");
            FractionalNumber = FractionalNumber - (5 - structure);
            FractionalNumber = FractionalNumber - (5 - easywrite);
            busou = babyname_estimate.estimate_busou(surlist, namelist);
            FractionalNumber = FractionalNumber - (5 - busou);
            //
            perfectdict = Perfectdict;
            FractionalNumber = FractionalNumber - (5 - perfectdict);
            //
            havebless = Havebless;
            FractionalNumber = FractionalNumber - (5 - havebless);
            //
            havepoem = Havepoem;
            //
            namesex = Namesex;
            if (Namesex == 3)
            {
                FractionalNumber--;
            }
            singlefamous temp1 = famouslist.getfamousperson(surname + name);
            if (temp1 != null)
            {
                publicity = temp1.famouspublicity;
                badinfluenceinfo = temp1.famousinfluence;
                if (badinfluenceinfo >= 200)
                {
                    FractionalNumber = FractionalNumber - 5;
                }
                else if (badinfluenceinfo > 0)
                {
                    FractionalNumber = FractionalNumber - 2;
                }
            }
            else
            {
                publicity = 0;
                badinfluenceinfo = 0;
            }
            famousnum = havefamousperson;
            if (famousnum >= 100)
            {
                famousnum = 100;
            }
            similarsoundscore = similarsound_score;
            FractionalNumber = FractionalNumber + (similarsoundscore);
            foreach (single_dict temp in namelist)
            {
                namesound = namesound + string.Format("{0},", temp.getsinglepinyin(false));
                namebusou = namebusou + temp.busou;
            }
            namelevel = singlename.uselevel;
            initboyindex();
            initgirlindex();
        }
        /// <summary>
        /// 获取名人影响力的文字
        /// </summary>
        /// <returns></returns>
        public string getpublicity ()
            {
            // Six bands with limits at 0, 100000, 1000000, 10000000 and 50000000. checkpublicity
            // levels 1 to 6 test the same bands, but a negative publicity lands in the second text
            // here and matches no checkpublicity level except 0.
            if ( publicity == 0 )
                return "默默无闻" ;
            else if ( publicity < 100000 )
                {
                return "崭露头角" ;
                }
            else if ( publicity < 1000000 )
                {
                return "百里闻名" ;
                }
            else if ( publicity < 10000000 )
                {
                return "名声远播" ;
                }
            else if ( publicity < 50000000 )
                {
                return "举国闻名" ;
                }
            else
                {
                return "名震天下" ;
                }
            }
        /// <summary>
        /// Writes the 24 fields as one line separated by single spaces and encodes it with code
        /// page 936. Spaces are stripped from every string field so init2 can split on ' ' and get
        /// exactly 24 parts. An empty string still leaves its own empty part between two spaces.
        /// canuse, index and commentindex are not written.
        /// </summary>
        public byte[] madetobyte2()
            {
            System.Text.StringBuilder tempstr = new System.Text.StringBuilder( 1024 ) ;
            tempstr.Append(name.Replace(" ", ""));
            tempstr.AppendFormat(" {0}", namebusou.Replace(" ", ""));
            tempstr.AppendFormat(" {0}", namesound.Replace(" ", ""));
            tempstr.AppendFormat(" {0}", namestyle.ToString());
            tempstr.AppendFormat(" {0}", FractionalNumber.ToString());
            tempstr.AppendFormat(" {0}", tonality.ToString());
            tempstr.AppendFormat(" {0}", multiread.ToString());
            tempstr.AppendFormat(" {0}", structure.ToString());
            tempstr.AppendFormat(" {0}", easywrite.ToString());
            tempstr.AppendFormat(" {0}", busou.ToString());
            tempstr.AppendFormat(" {0}", perfectdict.ToString());
            tempstr.AppendFormat(" {0}", havebless.ToString());
            tempstr.AppendFormat(" {0}", havepoem.ToString());
            tempstr.AppendFormat(" {0}", namesex.ToString());
            tempstr.AppendFormat(" {0}", publicity.ToString());
            tempstr.AppendFormat(" {0}", badinfluenceinfo.ToString());
            tempstr.AppendFormat(" {0}", famousnum.ToString());
            tempstr.AppendFormat(" {0}", similarsoundscore.ToString());
            tempstr.AppendFormat(" {0}", namelevel.ToString());
            tempstr.AppendFormat(" {0}", bihuastr.Replace(" ", ""));
            tempstr.AppendFormat(" {0}", bihuakangxi.Replace(" ", ""));
            tempstr.AppendFormat(" {0}", boyindex.ToString());
            tempstr.AppendFormat(" {0}", girlindex.ToString());
            tempstr.AppendFormat
                (
                " {0}" , haveweakness.ToString()
                ) ;
            return (System.Text.Encoding.GetEncoding(936)).GetBytes(tempstr.ToString());
            }
        /// <summary>
        /// Reads the parts back in the same positional order as madetobyte2. Any part count other
        /// than 24 returns false before a field is touched. A number that fails to convert returns
        /// false through the catch, after earlier fields have already been overwritten.
        /// </summary>
        public bool init2(byte[] con)
            {
            try
            {
                string tempstr = System.Text.Encoding.GetEncoding(936).GetString(con);
                string[] temparr = tempstr.Split(' ');
                if (temparr.Length != 24)
                {
                    return false;
                }
                name = temparr[0];
                namebusou = temparr[1];
                namesound = temparr[2];
                namestyle = Convert.ToInt32(temparr[3]);
                FractionalNumber = Convert.ToInt32(temparr[4]);
                tonality = Convert.ToInt32(temparr[5]);
                multiread = Convert.ToInt32(temparr[6]);
                structure = Convert.ToInt32(temparr[7]);
                easywrite = Convert.ToInt32(temparr[8]);
                busou = Convert.ToInt32(temparr[9]);
                perfectdict = Convert.ToInt32(temparr[10]);
                havebless = Convert.ToInt32(temparr[11]);
                havepoem = Convert.ToUInt32(temparr[12]);
                namesex = Convert.ToInt32(temparr[13]);
                publicity = Convert.ToInt32(temparr[14]);
                badinfluenceinfo = Convert.ToInt32(temparr[15]);
                famousnum = Convert.ToInt32(temparr[16]);
                similarsoundscore = Convert.ToInt32(temparr[17]);
                namelevel = Convert.ToInt32(temparr[18]);
                bihuastr = temparr[19];
                bihuakangxi = temparr[20];
                boyindex = Convert.ToInt32(temparr[21]);
                girlindex = Convert.ToInt32(temparr[22]);
                haveweakness = Convert.ToInt32(temparr[23]);
                return true;
            }
            catch
            {
                return false;
            }

            }
        /// <summary>
        /// Stores each field as a named record: strings as code page 936 bytes and numbers as
        /// BitConverter's four-byte form in the machine's byte order. init must read them back with
        /// the matching ToInt32 or, for havepoem, ToUInt32.
        /// </summary>
        public byte[] madetobyte()
            {
            belnelix_classsave_function sve = new belnelix_classsave_function();
            sve.addsingle("name",( System.Text.Encoding.GetEncoding(936)).GetBytes(name));
            sve.addsingle("namebusou", (System.Text.Encoding.GetEncoding(936)).GetBytes(namebusou));
            sve.addsingle("namesound", (System.Text.Encoding.GetEncoding(936)).GetBytes(namesound));
            sve.addsingle("namestyle", BitConverter.GetBytes(namestyle));
            sve.addsingle("FractionalNumber", BitConverter.GetBytes(FractionalNumber));
            sve.addsingle("tonality", BitConverter.GetBytes(tonality));
            sve.addsingle("multiread", BitConverter.GetBytes(multiread));
            sve.addsingle("structure", BitConverter.GetBytes(structure));
            sve.addsingle("easywrite", BitConverter.GetBytes(easywrite));
            sve.addsingle("busou", BitConverter.GetBytes(busou));
            sve.addsingle("perfectdict", BitConverter.GetBytes(perfectdict));
            sve.addsingle("havebless", BitConverter.GetBytes(havebless));
            sve.addsingle("havepoem", BitConverter.GetBytes(havepoem));
            sve.addsingle("namesex", BitConverter.GetBytes(namesex));
            sve.addsingle("publicity", BitConverter.GetBytes(publicity));
            sve.addsingle("badinfluenceinfo", BitConverter.GetBytes(badinfluenceinfo));
            sve.addsingle("famousnum", BitConverter.GetBytes(famousnum));
            sve.addsingle("similarsoundscore", BitConverter.GetBytes(similarsoundscore));
            sve.addsingle("namelevel", BitConverter.GetBytes(namelevel));
            sve.addsingle("bihuastr", System.Text.Encoding.GetEncoding(936).GetBytes(bihuastr));
            sve.addsingle("bihuakangxi", System.Text.Encoding.GetEncoding(936).GetBytes(bihuakangxi));
            sve.addsingle("boyindex", BitConverter.GetBytes(boyindex));
            sve.addsingle("girlindex", BitConverter.GetBytes(girlindex));
            sve.addsingle("haveweakness", BitConverter.GetBytes(haveweakness));
            return sve.makebyte();
            }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="con"></param>
        /// <returns></returns>
        public bool init(byte[] con)
            {
            // Looks up every field by its record name. name, namesound, namestyle through
            // badinfluenceinfo, boyindex and girlindex are required: a missing one returns false
            // at once and leaves fields already read in place. namebusou, famousnum,
            // similarsoundscore, namelevel, bihuastr, bihuakangxi and haveweakness fall back to an
            // empty string or 0, so data without those records still loads.
            belnelix_classsave_function sve = new belnelix_classsave_function();
            sve.initfrombyte(con);
            // Never changed below, so getting past every required lookup always returns true.
            bool ret = true;
            // A result of -1 is treated as a missing record; each lookup searches from the first
            // record.
            int index = sve.find("name", 0);
            if (index == -1)
                return false;
            else
                name = (System.Text.Encoding.GetEncoding(936)).GetString(sve.savelist[index].con);
            //
            index = sve.find("namebusou", 0);
            if ( index == -1 )
                namebusou = "" ;
            else
                namebusou = (System.Text.Encoding.GetEncoding(936)).GetString(sve.savelist[index].con);
            //
            index = sve.find("namesound", 0);
            if (index == -1)
                return false;
            else
                namesound = (System.Text.Encoding.GetEncoding(936)).GetString(sve.savelist[index].con);
            index = sve.find("namestyle", 0);
            if (index == -1)
                return false;
            else
                namestyle = (BitConverter.ToInt32(sve.savelist[index].con, 0));
            index = sve.find("FractionalNumber", 0);
            if (index == -1)
                return false;
            else
                FractionalNumber = (BitConverter.ToInt32(sve.savelist[index].con, 0));
            index = sve.find("tonality", 0);
            if (index == -1)
                return false;
            else
                tonality = (BitConverter.ToInt32(sve.savelist[index].con, 0));
            index = sve.find("multiread", 0);
            if (index == -1)
                return false;
            else
                multiread = (BitConverter.ToInt32(sve.savelist[index].con, 0));
            index = sve.find("structure", 0);
            if (index == -1)
                return false;
            else
                structure = (BitConverter.ToInt32(sve.savelist[index].con, 0));
            index = sve.find("easywrite", 0);
            if (index == -1)
                return false;
            else
                easywrite = (BitConverter.ToInt32(sve.savelist[index].con, 0));
            index = sve.find("busou", 0);
            if (index == -1)
                return false;
            else
                busou = (BitConverter.ToInt32(sve.savelist[index].con, 0));
            index = sve.find("perfectdict", 0);
            if (index == -1)
                return false;
            else
                perfectdict = (BitConverter.ToInt32(sve.savelist[index].con, 0));
            index = sve.find("havebless", 0);
            if (index == -1)
                return false;
            else
                havebless = (BitConverter.ToInt32(sve.savelist[index].con, 0));
            index = sve.find("havepoem", 0);
            if (index == -1)
                return false;
            else
                havepoem = (BitConverter.ToUInt32(sve.savelist[index].con, 0));
            index = sve.find("namesex", 0);
            if (index == -1)
                return false;
            else
                namesex = (BitConverter.ToInt32(sve.savelist[index].con, 0));
            index = sve.find("publicity", 0);
            if (index == -1)
                return false;
            else
                publicity = (BitConverter.ToInt32(sve.savelist[index].con, 0));
            index = sve.find("badinfluenceinfo", 0);
            if (index == -1)
                return false;
            else
                badinfluenceinfo = (BitConverter.ToInt32(sve.savelist[index].con, 0));
            //
            index = sve.find("famousnum", 0);
            if (index == -1)
                famousnum = 0;
            else
                famousnum = (BitConverter.ToInt32(sve.savelist[index].con, 0));
            //
            index = sve.find("similarsoundscore", 0);
            if (index == -1)
                similarsoundscore = 0;
            else
                similarsoundscore = (BitConverter.ToInt32(sve.savelist[index].con, 0));
            //
            index = sve.find("namelevel", 0);
            if (index == -1)
                namelevel = 0;
            else
                namelevel = (BitConverter.ToInt32(sve.savelist[index].con, 0));
            //
            index = sve.find("bihuastr", 0);
            if (index == -1)
                bihuastr = "";
            else
                bihuastr = (System.Text.Encoding.GetEncoding(936)).GetString(sve.savelist[index].con);
            
            //
            index = sve.find("bihuakangxi", 0);
            if (index == -1)
                bihuakangxi = "";
            else
                bihuakangxi = (System.Text.Encoding.GetEncoding(936)).GetString(sve.savelist[index].con);
            //
            index = sve.find("boyindex", 0);
            if (index == -1)
                return false;
            else
                boyindex = (BitConverter.ToInt32(sve.savelist[index].con, 0));
            //
            index = sve.find("girlindex", 0);
            if (index == -1)
                return false;
            else
                girlindex = (BitConverter.ToInt32(sve.savelist[index].con, 0));
            //
            index = sve.find("haveweakness", 0);
            if (index == -1)
                haveweakness = 0;
            else
                haveweakness = BitConverter.ToInt32(sve.savelist[index].con, 0);
            return ret;
            }
        /// <summary>
        /// 检查名人影响力等级
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public bool checkpublicity ( int level )
            {
            //0表示不限
            if ( level == 0 )
                return true ;
            // Levels 1 to 6 select the getpublicity bands in the same order. Any level outside 0
            // to 6 falls through to false.
            switch ( level )
                {
                case 1:
                    if( publicity == 0 )
                        return true;
                    break ;
                case 2:
                    if ( publicity > 0 && publicity < 100000 )
                        return true;
                    break ;
                case 3:
                    if ( publicity >= 100000 && publicity < 1000000 )
                        return true;
                    break ;
                case 4:
                    if ( publicity >= 1000000 && publicity < 10000000 )
                        return true;
                    break ;
                case 5:
                    if ( publicity >= 10000000 && publicity < 50000000 )
                        return true;
                    break ;
                case 6:
                    if ( publicity >= 50000000 )
                        return true;
                    break ;
                }
            return false ;
            }
        /// <summary>
        /// 检查是否有指定的字
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public bool contain ( string str )
            {
            // An empty query matches every name, and a query longer than two characters matches
            // none.
            if (str.Length == 0)
                return true;
            if ( str.Length>2 )
                return false;
            // Each query character only has to occur somewhere in name, in any order. So "AB"
            // matches "BA", and a repeated query character needs just one occurrence.
            foreach ( char temp in str )
                {
                if( name.IndexOf( temp ) == -1 )
                    return false;
                }
            return true;
            }
        }
    }
