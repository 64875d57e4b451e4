/*
 * Builds the recommendation list shown to the user from a scored selectnamelist. init drops names
 * whose canuse is false, whose FractionalNumber is below a style-dependent minimum, or whose sex
 * does not fit the baby. It gives each remaining name a commentindex built from a random draw, the
 * dictionary's youhuatuijian weight and, for style 3 with a birthday, a five-element mark, then
 * sorts the names from highest to lowest index. showrecommend then returns the sorted names in
 * consecutive batches, with showposion remembering where the last batch ended.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using dalridor;

namespace babygetname
    {
    /// <summary>
    /// 处理给用户显示的取名名单
    /// 特别是推荐功能
    /// </summary>
    public class recommendnamelist
        {
        /// <summary>
        /// Holds the same selectname objects as the source list, so the commentindex that init
        /// writes lands on those shared objects.
        /// </summary>
        private System.Collections.Generic.List<selectname> list = new System.Collections.Generic.List<selectname>();
        public int showposion = 0;
        //
        private static int CompareComment(selectname x, selectname y)
        {
            // Subtracts x from y so that List.Sort puts the larger commentindex first.
            return y.commentindex - x.commentindex ;
        }

        /// <summary>
        /// 导入数据
        /// </summary>
        /// <param name="namelist"></param>
        /// <param name="style">推荐方式 1、3用优化推荐 2随机 3另结合生日五行</param>
        /// <returns></returns>
        public int init ( selectnamelist namelist, babyname_babyinfo babyinfo, dictlist localdict,
            int style , string surname )
            {
            try
                {
                int num = 0;
                // Restarts paging so the first showrecommend call after init begins at the top.
                showposion = 0 ;
                Random ran = new Random();
                //
                wuhang wuhangval = new wuhang();
                chinesedatetime cdt;
                // The birth values are only computed when a birthday is given. An unparsable date
                // makes Convert.ToDateTime throw, and init then returns 0 through the catch.
                if ( babyinfo.birthday != "" )
                    {
                    cdt = new chinesedatetime();
                    cdt.calculate ( Convert.ToDateTime( babyinfo.birthday ), Convert.ToDateTime(babyinfo.birthday) );
                    cdt.getinfo ( wuhangval ) ;
                    }
                foreach ( selectname temp in namelist.list )
                    {
                    if( !temp.canuse )
                        continue;
                    // Styles 1 and 2 keep only scores of 100 or more; style 3 and higher accept
                    // 95. countFractionalNumber starts at 100 and only deducts, so reaching 100
                    // needs every rating at 5 or a similar-sound score that offsets the
                    // deductions.
                    if ( style < 3 )
                        {
                        if ( temp.FractionalNumber < 100 )
                            continue ;
                        }
                    else
                        {
                        if( temp.FractionalNumber < 95 )
                            continue ;
                        }
                    // A name tied to one sex is kept only when that value equals the baby's sex. A
                    // name usable by either sex (namesex 0) is dropped when the baby's sexname is
                    // 0.
                    if ( temp.namesex != 0 )
                        {
                        if( babyinfo.sex != temp.namesex )
                            {
                            continue;
                            }
                        }
                    else
                        {
                        if (babyinfo.sexname == 0)
                            {
                            continue;
                            }
                        }
                    //
                    if ( style == 1 || style == 3 )
                        {
                        // A zero weight gives a random value below 100000. A weight e of 1 or more
                        // gives 100000 plus a random multiple of e, so weighted names start above
                        // every unweighted one. For example, e of 2 and a draw of 500 give 101000.
                        int e = localdict.youhuatuijian(temp.name) ;
                        if (e == 0)
                        {
                            temp.commentindex = ran.Next(100000);
                        }
                        else
                        {
                            temp.commentindex = 100000 + ran.Next(100000) * e;
                        }
                        }
                    else if ( style == 2 )
                        temp.commentindex = ran.Next( 100000 ) ;
                    // Stays 100 unless the style 3 birthday branch computes a mark.
                    int wuhanganalysis = 100;
                    if ( style == 3 && babyinfo.birthday != "" )
                        {
                        wuhang namewuhang = new wuhang() ;
                        string totalname = surname + temp.name ;
                        foreach ( char ch in totalname )
                            {
                            wuhang onewuhang = new wuhang();
                            localdict.outwuhang ( ch.ToString() , onewuhang ) ;
                            namewuhang.add ( onewuhang );
                            }
                        namewuhang.add ( wuhangval );
                        wuhanganalysis = namewuhang.marking();
                        }
                    // The mark becomes the leading part of the index: a mark of 100 with the
                    // 101000 above gives 10101000.
                    temp.commentindex = wuhanganalysis * 100000 + temp.commentindex;
                    //
                    list.Add ( temp ) ;
                    num++;
                    }
                list.Sort( new Comparison<selectname>(CompareComment) ) ;
                return num ;
                }
            catch
                {
                return 0 ;
                }
            }
        /// <summary>
        /// 显示推荐名字
        /// </summary>
        /// <param name="num">显示的数量</param>
        /// <returns></returns>
        public System.Collections.Generic.List<selectname> showrecommend ( int num )
            {
            System.Collections.Generic.List<selectname> temp = new System.Collections.Generic.List<selectname>() ;
            // Copies up to num names starting at showposion. Once the list is used up, or if num
            // is 0 or less, the result is empty.
            for ( int index = showposion ; index < list.Count ; index++ )
                {
                if ( num > 0 )
                    {
                    temp.Add( list[index] ) ;
                    num--;
                    }
                else
                    break;
                }
            // Advances by the number actually returned, so the next call continues right after
            // this batch.
            showposion = showposion + temp.Count ;
            return temp;
            }
        /// <summary>
        /// 推荐名单的数量
        /// </summary>
        /// <returns></returns>
        public int shownum()
            {
            return list.Count();
            }
        }
    }
