/*
 * Counts how many times each of the five elements 金, 木, 水, 火 and 土 occurs, and turns those counts
 * into display text, yes/no answers and scores. initfromstr fills the counts from a string, and
 * add sums another instance into this one; the other methods only read the counts. Several methods
 * use the same bands: a count above 2 is strong, exactly 1 is weak and 0 is missing, while exactly
 * 2 falls in none of them. marking, markingstr and getdrawpoint share one weighting step. It
 * scales each count by 1.2 raised to the difference of two other counts before normalising.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace babygetname
{
    /// <summary>
    /// 五行数据结构
    /// </summary>
    public class wuhang
    {
        /// <summary>
        /// 不同的五行数量
        /// </summary>
        public int jin = 0;
        /// <summary>
        /// 不同的五行数量
        /// </summary>
        public int mu = 0;
        /// <summary>
        /// 不同的五行数量
        /// </summary>
        public int shui = 0;
        /// <summary>
        /// 不同的五行数量
        /// </summary>
        public int huo = 0;
        /// <summary>
        /// 不同的五行数量
        /// </summary>
        public int tu = 0;

        /// <summary>
        /// 清零五行
        /// </summary>
        public void clear()
        {
            jin = 0;
            mu = 0;
            shui = 0;
            huo = 0;
            tu = 0;
        }

        /// <summary>
        /// 输出五行 用于显示
        /// </summary>
        /// <returns>返回五行字符串</returns>
        public string outshow()
        {
            // Non-zero counts are written in the fixed order 金木水火土, each followed by a space; jin
            // 2 and huo 1 give "2金 1火 ". When every count is 0 the text is "无".
            StringBuilder str = new StringBuilder(128);
            if (jin > 0)
                str.AppendFormat("{0}金 ", jin);
            if (mu > 0)
                str.AppendFormat("{0}木 ", mu);
            if (shui > 0)
                str.AppendFormat("{0}水 ", shui);
            if (huo > 0)
                str.AppendFormat("{0}火 ", huo);
            if (tu > 0)
                str.AppendFormat("{0}土 ", tu);
            if (str.Length == 0)
            {
                str.Append("无");
            }
            return str.ToString();
        }

        /// <summary>
        /// 增加五行
        /// </summary>
        /// <param name="wu">五行参数</param>
        public void add(wuhang wu)
        {
            // Counts are summed field by field and wu itself is not changed. A null wu throws on
            // the first field access.
            jin = jin + wu.jin;
            mu = mu + wu.mu;
            shui = shui + wu.shui;
            huo = huo + wu.huo;
            tu = tu + wu.tu;
        }

        /// <summary>
        /// 通过五行汉字进行初始化
        /// </summary>
        /// <param name="wuhangcon">五行汉字参数</param>
        public void initfromstr(string wuhangcon)
        {
            // Counts are reset first, so the string replaces earlier values rather than adding to
            // them. Characters other than the five element characters are ignored, so "金金水x" gives
            // jin 2 and shui 1.
            clear();
            foreach (char w in wuhangcon)
            {
                if (w == '金')
                {
                    jin++;
                }
                else if (w == '木')
                {
                    mu++;
                }
                else if (w == '水')
                {
                    shui++;
                }
                else if (w == '火')
                {
                    huo++;
                }
                else if (w == '土')
                {
                    tu++;
                }
            }
        }

        /// <summary>
        /// 取名建议
        /// </summary>
        /// <returns></returns>
        public string namesuggest()
        {
            // Writes the counts, then the strong, weak and missing lists, each printed only when
            // it has at least one element. It then writes a numbered suggestion block built from
            // the same three bands.
            StringBuilder str = new StringBuilder();
            str.Append("生辰五行：");
            if (jin > 0) str.AppendFormat("{0}金 ", jin);
            if (mu > 0) str.AppendFormat("{0}木 ", mu);
            if (shui > 0) str.AppendFormat("{0}水 ", shui);
            if (huo > 0) str.AppendFormat("{0}火 ", huo);
            if (tu > 0) str.AppendFormat("{0}土 ", tu);
            str.Append("\r\n");
            string strquell = "";
            if (jin > 2)
            {
                strquell = strquell + "金 ";
            }
            if (mu > 2)
            {
                strquell = strquell + "木 ";
            }
            if (shui > 2)
            {
                strquell = strquell + "水 ";
            }
            if (huo > 2)
            {
                strquell = strquell + "火 ";
            }
            if (tu > 2)
            {
                strquell = strquell + "土 ";
            }
            if (strquell.Length > 0)
            {
                str.AppendFormat("五行属旺：{0}\r\n", strquell);
            }

            strquell = "";
            if (jin == 1)
            {
                strquell = strquell + "金 ";
            }
            if (mu == 1)
            {
                strquell = strquell + "木 ";
            }
            if (shui == 1)
            {
                strquell = strquell + "水 ";
            }
            if (huo == 1)
            {
                strquell = strquell + "火 ";
            }
            if (tu == 1)
            {
                strquell = strquell + "土 ";
            }
            if (strquell.Length > 0)
            {
                str.AppendFormat("五行属弱：{0}\r\n", strquell);
            }

            strquell = "";
            if (jin == 0)
            {
                strquell = strquell + "金 ";
            }
            if (mu == 0)
            {
                strquell = strquell + "木 ";
            }
            if (shui == 0)
            {
                strquell = strquell + "水 ";
            }
            if (huo == 0)
            {
                strquell = strquell + "火 ";
            }
            if (tu == 0)
            {
                strquell = strquell + "土 ";
            }
            if (strquell.Length > 0)
            {
                str.AppendFormat("五行属缺：{0}\r\n", strquell);
            }

            str.Append("\r\n取名建议：\r\n");
            // indexnum numbers only the suggestion lines actually written. The first one is always
            // written, either as the missing list or as the line saying all five are present, so
            // it is always 1. For jin 3, mu 1, shui 0, huo 2, tu 2 the lines are 1 需补 水, 2 忌讳 金
            // and 3 可略带 木.
            int indexnum = 0;
            strquell = "";
            if (jin == 0)
            {
                strquell = strquell + "金 ";
            }
            if (mu == 0)
            {
                strquell = strquell + "木 ";
            }
            if (shui == 0)
            {
                strquell = strquell + "水 ";
            }
            if (huo == 0)
            {
                strquell = strquell + "火 ";
            }
            if (tu == 0)
            {
                strquell = strquell + "土 ";
            }
            if (strquell != "")
            {
                ++indexnum;
                str.AppendFormat("{1}需补：{0}\r\n", strquell,indexnum);
            }
            else
            {
                ++indexnum;
                str.AppendFormat("{0}你的五行齐全，不需要特意补\r\n", indexnum);
            }

            strquell = "";
            if (jin > 2)
            {
                strquell = strquell + "金 ";
            }
            if (mu > 2)
            {
                strquell = strquell + "木 ";
            }
            if (shui > 2)
            {
                strquell = strquell + "水 ";
            }
            if (huo > 2)
            {
                strquell = strquell + "火 ";
            }
            if (tu > 2)
            {
                strquell = strquell + "土 ";
            }
            if (strquell != "")
            {
                ++indexnum;
                str.AppendFormat("{1}忌讳：{0}\r\n", strquell,indexnum);
            }

            strquell = "";
            if (jin == 1)
            {
                strquell = strquell + "金 ";
            }
            if (mu == 1)
            {
                strquell = strquell + "木 ";
            }
            if (shui == 1)
            {
                strquell = strquell + "水 ";
            }
            if (huo == 1)
            {
                strquell = strquell + "火 ";
            }
            if (tu == 1)
            {
                strquell = strquell + "土 ";
            }
            if (strquell != "")
            {
                ++indexnum;
                str.AppendFormat("{1}可略带：{0}\r\n", strquell,indexnum);
            }

            // Every line break is followed by an HTML <br/> tag so the same text can be shown in a
            // web page. The overload taking a surname does not add these tags.
            return str.ToString().Replace("\r\n", "\r\n<br/>");
        }


        /// <summary>
        /// 取名建议 新增带姓氏 2021年11月8日 修改取消换行
        /// </summary>
        /// <returns></returns>
        public string namesuggest( string surname, wuhang sur_wuhang)
        {
            StringBuilder str = new StringBuilder();
            // Unlike the parameterless version, this one reuses outshow, so all-zero counts print
            // "无". It ends with the surname's own counts instead of numbered suggestions.
            str.AppendFormat("生辰五行：{0}\r\n", outshow());
            string strquell = "";
            if (jin > 2)
            {
                strquell = strquell + "金 ";
            }
            if (mu > 2)
            {
                strquell = strquell + "木 ";
            }
            if (shui > 2)
            {
                strquell = strquell + "水 ";
            }
            if (huo > 2)
            {
                strquell = strquell + "火 ";
            }
            if (tu > 2)
            {
                strquell = strquell + "土 ";
            }
            if (strquell.Length > 0)
            {
                str.AppendFormat("五行属旺：{0}\r\n", strquell);
            }

            strquell = "";
            if (jin == 1)
            {
                strquell = strquell + "金 ";
            }
            if (mu == 1)
            {
                strquell = strquell + "木 ";
            }
            if (shui == 1)
            {
                strquell = strquell + "水 ";
            }
            if (huo == 1)
            {
                strquell = strquell + "火 ";
            }
            if (tu == 1)
            {
                strquell = strquell + "土 ";
            }
            if (strquell.Length > 0)
            {
                str.AppendFormat("五行属弱：{0}\r\n", strquell);
            }

            strquell = "";
            if (jin == 0)
            {
                strquell = strquell + "金 ";
            }
            if (mu == 0)
            {
                strquell = strquell + "木 ";
            }
            if (shui == 0)
            {
                strquell = strquell + "水 ";
            }
            if (huo == 0)
            {
                strquell = strquell + "火 ";
            }
            if (tu == 0)
            {
                strquell = strquell + "土 ";
            }
            if (strquell.Length > 0)
            {
                str.AppendFormat("五行属缺：{0}\r\n", strquell);
            }

            // sur_wuhang must not be null, because its outshow is called here.
            str.AppendFormat("姓氏五行‘{0}’：{1}\r\n", surname,sur_wuhang.outshow());

            return str.ToString();
        }

        /// <summary>
        /// 取名建议 只有建议没有五行不足的
        /// </summary>
        /// <returns>追加方式返回建议</returns>
        public string jianyi()
        {
            // Gives the same numbered suggestions as namesuggest, without the counts and bands.
            // Nothing is written when no element is missing, and the last item is labelled 略带. If
            // every count is exactly 2, only the heading remains.
            StringBuilder str = new StringBuilder();
            str.Append("取名建议：\r\n");
            int indexnum = 0;
            string strquell = "";
            if (jin == 0)
            {
                strquell = strquell + "金 ";
            }
            if (mu == 0)
            {
                strquell = strquell + "木 ";
            }
            if (shui == 0)
            {
                strquell = strquell + "水 ";
            }
            if (huo == 0)
            {
                strquell = strquell + "火 ";
            }
            if (tu == 0)
            {
                strquell = strquell + "土 ";
            }
            if (strquell != "")
            {
                ++indexnum;
                str.AppendFormat("{1}需补：{0}\r\n", strquell, indexnum);
            }

            strquell = "";
            if (jin > 2)
            {
                strquell = strquell + "金 ";
            }
            if (mu > 2)
            {
                strquell = strquell + "木 ";
            }
            if (shui > 2)
            {
                strquell = strquell + "水 ";
            }
            if (huo > 2)
            {
                strquell = strquell + "火 ";
            }
            if (tu > 2)
            {
                strquell = strquell + "土 ";
            }
            if (strquell != "")
            {
                ++indexnum;
                str.AppendFormat("{1}忌讳：{0}\r\n", strquell, indexnum);
            }

            strquell = "";
            if (jin == 1)
            {
                strquell = strquell + "金 ";
            }
            if (mu == 1)
            {
                strquell = strquell + "木 ";
            }
            if (shui == 1)
            {
                strquell = strquell + "水 ";
            }
            if (huo == 1)
            {
                strquell = strquell + "火 ";
            }
            if (tu == 1)
            {
                strquell = strquell + "土 ";
            }
            if (strquell != "")
            {
                ++indexnum;
                str.AppendFormat("{1}略带：{0}\r\n", strquell, indexnum);
            }

            return str.ToString();
        }


        /// <summary>
        /// 比例系数
        /// </summary>
        /// <returns></returns>
        public int marking()
        {
            // Each count is weighted by 1.2 to the power of the count of the element that
            // markingstr's header lists as producing it, minus the count of the one it lists as
            // overcoming it. For example, jin uses tu minus huo.
            double fjin=jin;
            double fmu=mu;
            double fshui=shui;
            double fhuo=huo;
            double ftu=tu;
            double distance=0;


            fjin *= Math.Pow( 1.2 , tu - huo );
            fmu *=Math.Pow( 1.2 , shui - jin );
            fshui *= Math.Pow( 1.2 , jin - tu );
            fhuo *= Math.Pow( 1.2 , mu - shui );
            ftu *= Math.Pow( 1.2 , huo - mu );

            double sum = fjin + fmu + fshui + fhuo + ftu;

            // The weighted values become percentages, and the result is 100 minus their Euclidean
            // distance from an even 20 percent each, truncated to int. With one of each element
            // every weight is 1, each share is 20 and the result is 100. With jin 2, mu 1, shui 1,
            // huo 1 and tu 3, the shares are about 33.7, 9.75, 9.75, 11.7 and 35.1, the distance
            // is about 26.4 and the result is 73. If all counts sit in one element the distance is
            // about 89.4, so non-zero counts score from 10 to 100.
            fjin = fjin * 100 / sum;
            fmu = fmu * 100 / sum;
            fshui= fshui * 100 / sum;
            fhuo = fhuo * 100 / sum;
            ftu = ftu * 100 / sum;

            fjin = Math.Abs(20 - fjin) * Math.Abs(20 - fjin);
            fmu = Math.Abs(20 - fmu)* Math.Abs(20 - fmu);
            fshui = Math.Abs(20 - fshui) * Math.Abs(20 - fshui);
            fhuo = Math.Abs(20 - fhuo) * Math.Abs(20 - fhuo);
            ftu = Math.Abs(20 - ftu) * Math.Abs(20 - ftu);

            distance = fjin + fmu + fshui + fhuo + ftu;

            distance = Math.Sqrt(distance);

            return (int)( 100- distance);
        }

        /// <summary>
        /// 五行欠缺
        /// 后台程序需要
        /// </summary>
        /// <param name="style">0:金 1:木 2:水 3:火 4:土</param>
        /// <returns>true：缺 false：不缺</returns>
        public bool xi(int style)
        {
            // Returns true only when the chosen count is 0. A style outside 0 to 4 matches no case
            // and gives false.
            switch (style)
            {
                case 0:
                    {
                        if (jin == 0)
                            return true;
                        break;
                    }
                case 1:
                    {
                        if (mu == 0)
                            return true;
                        break;
                    }
                case 2:
                    {
                        if (shui == 0)
                            return true;
                        break;
                    }
                case 3:
                    {
                        if (huo == 0)
                            return true;
                        break;
                    }
                case 4:
                    {
                        if (tu == 0)
                            return true;
                        break;
                    }
            }
            return false;
        }


        /// <summary>
        /// 五行忌讳
        /// 后台程序需要
        /// </summary>
        /// <param name="style">0:金 1:木 2:水 3:火 4:土</param>
        /// <returns>true:忌讳 false：不忌讳</returns>
        public bool ji(int style)
        {
            // Uses the same band as the 忌讳 suggestion: true only when the chosen count is above 2.
            // A count of exactly 2 gives false, as does a style outside 0 to 4.
            switch(style)
            {
                case 0:
                    {
                        if (jin > 2)
                            return true;
                        break;
                    }
                case 1: {
                        if (mu > 2)
                            return true;
                        break;
                    }
                case 2:
                    {
                        if (shui > 2)
                            return true;
                        break;
                    }
                case 3:
                    {
                        if (huo > 2)
                            return true;
                        break;
                    }
                case 4:
                    {
                        if (tu > 2)
                            return true;
                        break;
                    }
            }
            return false;
        }

        /// <summary>
        /// 五行 分数用百分比表示式
        /// </summary>
        /// <returns></returns>
        public string markingstr()
        {
            StringBuilder markingstr=new StringBuilder() ;
            markingstr.AppendFormat("金生水，水生木，木生火，火生土，土生金\r\n金克木，木克土，土克水，水克火，火克金\r\n");
            markingstr.AppendFormat("五行相生相克后，属性如下：\r\n");

            double fjin = jin;
            double fmu = mu;
            double fshui = shui;
            double fhuo = huo;
            double ftu = tu;


            // Uses the same weighting and percentages as marking, but prints the shares instead of
            // turning them into a score.
            fjin *= Math.Pow(1.2, tu - huo);
            fmu *= Math.Pow(1.2, shui - jin);
            fshui *= Math.Pow(1.2, jin - tu);
            fhuo *= Math.Pow(1.2, mu - shui);
            ftu *= Math.Pow(1.2, huo - mu);

            double sum = fjin + fmu + fshui + fhuo + ftu;


            fjin = fjin * 100 / sum;
            fmu = fmu * 100 / sum;
            fshui = fshui * 100 / sum;
            fhuo = fhuo * 100 / sum;
            ftu = ftu * 100 / sum;

            // The custom format "{0:.0}" prints one decimal place and no digit before the point
            // for values under 1, so 0.5 shows as ".5%". The five shares add up to 100 apart from
            // rounding.
            markingstr.AppendFormat("金：{0:.0}%\r\n", fjin);
            markingstr.AppendFormat("木：{0:.0}%\r\n", fmu);
            markingstr.AppendFormat("水：{0:.0}%\r\n", fshui);
            markingstr.AppendFormat("火：{0:.0}%\r\n", fhuo);
            markingstr.AppendFormat("土：{0:.0}%\r\n", ftu);
            return markingstr.ToString();
        }

        /// <summary>
        /// 五行是否完备
        /// </summary>
        /// <returns></returns>
        public bool wpf_checkallwuhang()
        {
            // Returns true only when all five counts are non-zero, that is, when xi would be false
            // for every style from 0 to 4.
            if(jin==0|| mu==0|| shui==0|| huo==0|| tu == 0)
            {
                return false;
            }
            else return true;
        }

        /// <summary>
        /// 取得地方坐标 金水木火土
        /// 多边形坐标专用函数 0206加
        /// </summary>
        /// <returns>返回一个列表 金水木火土(要考虑三生万物规则)</returns>
        public List<double> getdrawpoint()
        {
            double fjin = jin;
            double fmu = mu;
            double fshui = shui;
            double fhuo = huo;
            double ftu = tu;
            

            fjin *= Math.Pow(1.2, tu - huo);
            fmu *= Math.Pow(1.2, shui - jin);
            fshui *= Math.Pow(1.2, jin - tu);
            fhuo *= Math.Pow(1.2, mu - shui);
            ftu *= Math.Pow(1.2, huo - mu);

            double sum = fjin + fmu + fshui + fhuo + ftu;

            // The list order is 金, 水, 木, 火, 土, not the field order, so callers must index it in
            // that order.
            List<double> iret = new List<double>();
            iret.Add(fjin / sum);
            iret.Add(fshui / sum);
            iret.Add(fmu / sum);
            iret.Add(fhuo / sum);
            iret.Add(ftu / sum);

            //判断是否都相同 这里约定5个都一样是空的 为了程序方便
            if (iret[0] == iret[1] && iret[1]== iret[2]&& iret[2]== iret[3]&& iret[3]== iret[4])
            {
                // Equal shares, as with one of each element, are all set to 0.5 instead of being
                // scaled to 1.0.
                iret[0] = 0.5;
                iret[1] = 0.5;
                iret[2] = 0.5;
                iret[3] = 0.5;
                iret[4] = 0.5;
            }
            else
            {
                // Otherwise each share is divided by the largest, so the biggest element becomes
                // 1.0. With jin 2, mu 1, shui 1, huo 1 and tu 3 the list is about 0.96, 0.28,
                // 0.28, 0.33 and 1.0.
                double maxnumber= iret.Max();
                iret[0] = iret[0] / maxnumber;
                iret[1] = iret[1] / maxnumber;
                iret[2] = iret[2] / maxnumber;
                iret[3] = iret[3] / maxnumber;
                iret[4] = iret[4] / maxnumber;
            }            
            return iret;
        }
    }
}
