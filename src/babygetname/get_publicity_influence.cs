/*
 * Runs a Baidu web search for a full name and reads two numbers from the result page. The first is
 * publicity, the digits of the result-count span. The second is influence, a count of listed crime
 * characters and phrases found in the first result table. The one shared downloader holds the
 * fetched bytes from autodownload until they are decoded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using dalridor;

namespace babygetname
{
    public class get_publicity_influence
    {
        belnelix_http download = new belnelix_http();
        public bool getpublicityinfluence(string totalname, ref int publicity, ref int influence)
        {
            string url = string.Format("http://www.baidu.com/s?wd={0}", HttpUtility.UrlEncode(totalname));
            bool havereturn = false;
            // Makes two download attempts at most, and returns false when both fail.
            for (int i = 0; i < 2; ++i)
            {
                download.initurl(url);
                if (download.autodownload())
                {
                    havereturn = true;
                    break;
                }
            }
            if (!havereturn)
                return false;
            string allcon = Encoding.UTF8.GetString(download.htmlcontent);
            // Either notice phrase returns true at once, which leaves publicity and influence at
            // the caller's values.
            if (allcon.IndexOf("抱歉，没有找到与") >= 0)
                return true;
            if (allcon.IndexOf("搜索结果可能不符合相关法律法规和政策") >= 0)
                return true;
            dalridor.ret_stringoperate stemp = belnelix_distill_function.catchcontent(allcon, 0, "<span class=\"nums\"[^<>]*?>", "</span>", false, false, false);
            if (stemp.ret < 1)
                return false;
            string nums = stemp.result;
            StringBuilder num = new StringBuilder(20);
            // Only digits are kept, so "1,230,000" parses to 1230000. No digits, or a count above
            // int.MaxValue, makes Convert.ToInt32 throw, so the method returns false.
            foreach (char c in nums)
            {
                if (c >= '0' && c <= '9')
                    num.Append(c);
            }
            try
            {
                publicity = Convert.ToInt32(num.ToString());
            }
            catch
            {
                return false;
            }
            dalridor.ret_stringoperate tempcontent = belnelix_distill_function.catchcontent(allcon, 0, "<table cellpadding=\"0\" cellspacing=\"0\" class=\"result\"[^<>]*?>", "</table>", false, false, true);
            // influence changes only when this extraction reports a ret of zero or more.
            if (tempcontent.ret >= 0)
            {
                string conall = tempcontent.result;
                influence = getinfluence(conall);
            }
            return true;
        }
        int getinfluence(string con)
        {
            // Each of the 12 characters and each of the 7 phrases adds at most 1, so scores run
            // from 0 to 19. Text holding "杀人" scores 2: once for 杀 and once for the phrase.
            string findtemp = "杀撞罪审刑犯案判捕拘嫌虐";
            int ret = 0;
            // These words are stripped first so the 案 inside them does not add to the score.
            con = con.Replace("档案", "");
            con = con.Replace("案例", "");
            foreach (char c in findtemp)
            {
                if (con.IndexOf(c) >= 0)
                    ++ret;
            }
            List<string> findtemp2 = new List<string>();
            findtemp2.Add("杀人");
            findtemp2.Add("杀死");
            findtemp2.Add("死刑");
            findtemp2.Add("强奸");
            findtemp2.Add("盗窃");
            findtemp2.Add("绑架");
            findtemp2.Add("贪污");
            foreach (string s in findtemp2)
            {
                if (con.IndexOf(s) >= 0)
                    ++ret;
            }
            return ret;
        }
    }
}
