/*
 * Provides Chinese text helpers. ToSimplified converts a string to simplified characters with the
 * Visual Basic StrConv routine, but only when IsTraditional judges the text traditional; that
 * judgment counts characters that fail IsBG2312. SourceTime pulls a date out of free text: it maps
 * English month abbreviations to numbers, then picks one of several regex patterns depending on
 * whether a four-digit run and the characters 年, 月 and 日 appear, and returns the parsed date's
 * ToString or null. DistinguishErrorCode fills a word set with ReadDictionary, which must run
 * first; belnelix_iserrorcode then measures runs of characters that no word in the set covers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

using System.IO;
using System.Windows.Forms;

namespace dalridor
{ 
    //繁体转简体
    public class TraditionalToSimplified {
        /// <summary>
        /// When StrConv leaves the text unchanged, it is taken as simplified; otherwise only
        /// characters in U+4E00–U+9FFF are kept, and the method returns true once the number
        /// failing IsBG2312 exceeds newOrgLength/20 in integer division. With 30 such characters
        /// the limit is 1, so a second failing character returns true; below 20 characters the
        /// limit is 0 and one is enough. Any exception prints its message and gives false.
        /// </summary>
        static bool IsTraditional(String str)//如果返回值为true则为繁体字符
        {
            try
            {
                //全部转换为简体
                string SimplifiedString = Microsoft.VisualBasic.Strings.StrConv(str, Microsoft.VisualBasic.VbStrConv.SimplifiedChinese, 0);
                if (SimplifiedString == str)
                    return false;
                //由于很多常用字 简体和繁体字符的Unicode码是一样的，所以需要一下处理
                //只保留汉字，再统计其中不属于国标字符的个数，如果超过样本容量的1/20则为繁体
                char[] orgChars = str.ToCharArray();
                char[] newOrgChars = new Char[str.Length];
                int newOrgLength = 0;
                for (int i = 0; i < str.Length; i++)
                {
                    if ((orgChars[i] >= 0x4e00 && orgChars[i] <= 0x9fff))
                    {
                        newOrgChars[newOrgLength] = orgChars[i];
                        newOrgLength++;
                    }
                }
                // The buffer is as long as the whole input, so its unused tail holds '\0'
                // characters; appending one more '\0' and cutting at the first one guarantees the
                // cut finds one and keeps only the collected characters.
                string newOrgString = new String(newOrgChars);
                newOrgString += '\0';
                newOrgString = newOrgString.Substring(0,newOrgString.IndexOf('\0'));
                orgChars = newOrgString.ToCharArray();
                for (int k = 0, j = 0; j < newOrgString.Length; j++)
                {
                    if (IsBG2312(orgChars[j]) == false)//判断是否为国标扩张字符
                        k++;
                    if (k > newOrgLength / 20)
                        return true;
                }
                return false;
            }
            catch (Exception ex) { Console.WriteLine(ex.Message);return false; }
        }
        //进行字符转换
        public static String ToSimplified(String str)
        {
            // Text not judged traditional is returned unchanged, even if StrConv would have
            // altered some of its characters.
            bool isTraditional = false;
            String repStr = str;
            isTraditional = IsTraditional(str);
            if (isTraditional) repStr = Microsoft.VisualBasic.Strings.StrConv(str, Microsoft.VisualBasic.VbStrConv.SimplifiedChinese, 0);
            return repStr;
        }

        //获取IsBG2312（国标扩张字符）
        public static  Boolean IsBG2312(char word) { 
            // Encodes the single character as GB2312 and accepts it only when this gives at least
            // two bytes, the first in 0xB0–0xF7 and the second in 0xA0–0xFF; a character that
            // encodes to one byte, such as ASCII, returns false.
            char[] chr = new char[1];
            chr[0] = word;
            Byte[] bt = System.Text.Encoding.GetEncoding("gb2312").GetBytes(chr);
            if (bt.Length >= 2 && bt[0] >= 0xb0 && bt[0] <= 0xf7 && bt[1] >= 0xa0 && bt[1] <= 0xff) return true;
            else return false;
        }


        //从一堆字符窜中获取时间
        public static string SourceTime(string str,ref bool yearMissingFlg)
        {
            // The flag is cleared first and set only by the two month-day branches, which have no
            // year.
            yearMissingFlg = false;
            if (str == null || str.Length == 0) return null;
            try
            {
                str = str.Trim();
                //原始的外文简写转数字时间
                str = Regex.Replace(str, "dec", "12", RegexOptions.IgnoreCase);
                str = Regex.Replace(str, "nov", "11", RegexOptions.IgnoreCase);
                str = Regex.Replace(str, "oct", "10", RegexOptions.IgnoreCase);
                str = Regex.Replace(str, "sep", "09", RegexOptions.IgnoreCase);
                str = Regex.Replace(str, "aug", "08", RegexOptions.IgnoreCase);
                str = Regex.Replace(str, "jul", "07", RegexOptions.IgnoreCase);
                str = Regex.Replace(str, "jun", "06", RegexOptions.IgnoreCase);
                str = Regex.Replace(str, "may", "05", RegexOptions.IgnoreCase);
                str = Regex.Replace(str, "apr", "04", RegexOptions.IgnoreCase);
                str = Regex.Replace(str, "mar", "03", RegexOptions.IgnoreCase);
                str = Regex.Replace(str, "feb", "02", RegexOptions.IgnoreCase);
                str = Regex.Replace(str, "jan", "01", RegexOptions.IgnoreCase);
                if(str.IndexOf(".jpg") !=-1)
                {
                    str = str.Substring(str.IndexOf(".jpg"));
                }
                // The scan records whether 年, 月 and 日 appear and sets havenum when a run of
                // exactly four digits ends at a non-digit or at the end of the text: 2020年5月1日
                // sets it through 2020 followed by 年, while 12345 does not.
                bool nodigit = true;
                char[] chr = str.ToCharArray();
                int numcount = 0;
                bool havenum = false;
                bool haveyear = false;
                bool havemonth = false;
                bool haveday = false;

                for (int i = 0; i < str.Length; i++)
                {

                    if (chr[i] == '年')
                    {
                        haveyear = true;
                    }
                    if (chr[i] == '月')
                    {
                        havemonth = true;
                    }
                    if (chr[i] == '日')
                    {
                        haveday = true;
                    }
                    if (chr[i] >= '0' && chr[i] <= '9')
                    {
                        nodigit = false;
                        numcount++;
                        if (i == str.Length - 1 && numcount == 4)
                        {
                            havenum = true;
                        }
                    }
                    else
                    {
                        if(numcount==4) havenum= true;
                        numcount = 0;
                    }
                }
                // Text with no digit at all gives null before any pattern is tried.
                if (nodigit) return null;
                //0000年00月00日
                if (havenum && haveyear!=false && havemonth!=false && haveday)
                {
                    // A four-digit run together with 年, 月 and 日: takes the first match of year,
                    // one or two non-digits, month, one or two non-digits and day, and parses it
                    // with the current culture through Convert.ToDateTime.
                    Regex rg = new Regex(@"(\d{4})\D{1,2}(\d{1,2})\D{1,2}(\d{1,2})");
                    Match match = rg.Match(str);
                    // Regex.Match returns an unsuccessful match of length 0 rather than null when
                    // nothing matches.
                    if (match == null || match.Length == 0)
                    {
                        return null;
                    }
                    string resultdata = match.ToString();
                    try
                    {
                        DateTime d = Convert.ToDateTime(resultdata);
                        // Each branch returns d.ToString() in the current culture's default date
                        // and time format, not the matched text.
                        return d.ToString();
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex);
                        Console.WriteLine("时间格式错误！！");
                        return null;
                    }
                }
                //0000/00/00 或 0000-00-00 或 0000.00.00
                if (havenum)
                {
                    // Other text with a four-digit run tries d/m/yyyy with slashes, or yyyy, one
                    // separator, m, one separator, d; the fr-FR culture reads the slashed form day
                    // first, so 03/04/2020 becomes 3 April 2020.
                    Regex rg = new Regex(@"((\d{1,2})\/{1}(\d{1,2})\/{1}(\d{4})|(\d{4})\D{1}(\d{1,2})\D{1}(\d{1,2}))");
                    Match match = rg.Match(str);
                    if (match == null || match.Length == 0)
                    {
                        return null;
                    }
                    string resultdata = match.ToString();
                    try
                    {
                        System.IFormatProvider format = new System.Globalization.CultureInfo("fr-FR", true);
                        DateTime d = DateTime.Parse(resultdata,format);
                        return d.ToString();
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex);
                        Console.WriteLine("时间格式错误！！");
                        return null;
                    }
                }
                //00-00-00
                Regex rg2 = new Regex(@"(\d{2})\-{1}(\d{1,2})\-{1}(\d{1,2})");
                Match match2 = rg2.Match(str);
                if (!havenum && match2.Success)
                {
                    if (match2 == null || match2.Length == 0)
                    {
                        return null;
                    }
                    string resultdata = match2.ToString();
                    try
                    {
                        DateTime d = Convert.ToDateTime(resultdata);
                        return d.ToString();
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex);
                        Console.WriteLine("时间格式错误！！");
                        return null;
                    }
                }
                //00-00
                Regex rg3 = new Regex(@"(\d{1,2})\D{1}(\d{1,2})");
                Match match3 = rg3.Match(str);
                // Day and month without a year: needs 月 but no 年; the flag is set before parsing,
                // so it stays true even when parsing fails and null is returned.
                if (!havenum && !match2.Success && match3.Success && haveyear==false && havemonth!=false)
                {
                    if (match3 == null || match3.Length == 0)
                    {
                        return null;
                    }
                    yearMissingFlg = true;
                    string resultdata = match3.ToString();
                    try
                    {
                        DateTime d = Convert.ToDateTime(resultdata);
                        return d.ToString();
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex);
                        Console.WriteLine("时间格式错误！！");
                        return null;
                    }
                }
                //00-00
                Regex rg4 = new Regex(@"(\d{1,2})\-{1}(\d{1,2})");
                Match match4 = rg4.Match(str);
                // The same for hyphenated pairs such as 5-1 when neither 年 nor 月 appears.
                if (!havenum && !match2.Success && match4.Success && haveyear == false && havemonth == false)
                {
                    if (match4 == null || match4.Length == 0)
                    {
                        return null;
                    }
                    yearMissingFlg = true;
                    string resultdata = match4.ToString();
                    try
                    {
                        DateTime d = Convert.ToDateTime(resultdata);
                        return d.ToString();
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex);
                        Console.WriteLine("时间格式错误！！");
                        return null;
                    }
                }
                //00年00月00日
                Regex rg5 = new Regex(@"(\d{2})\D{1}(\d{1,2})\D{1}(\d{1,2})");
                Match match5 = rg5.Match(str);
                // Last case: 年, 月 and 日 without a four-digit run, matched as two digits, then one
                // non-digit and one or two digits twice; text reaching the end of the method gives
                // null.
                if (!havenum&& haveyear != false && havemonth!=false && haveday)
                {
                    if (match5 == null || match5.Length == 0)
                    {
                        return null;
                    }
                    string resultdata = match5.ToString();
                    try
                    {
                        DateTime d = Convert.ToDateTime(resultdata);
                        return d.ToString();
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex);
                        Console.WriteLine("时间格式错误！！");
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the normalization or regex steps are printed and end in null.
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
            }
            return null;
        }
    }

    //错误代码识别
    public class DistinguishErrorCode
    {
        //错误代码字典
        HashSet<String> ht = new HashSet<String>();

        /// <summary>
        /// 读取字典
        /// </summary>
        /// <param name="strReadDictionaryPath"></param>
        /// <returns></returns>
        public int ReadDictionary(String strReadDictionaryPath)
        {
            // Loads each .txt file directly in the folder as UTF-8, keeping each line's text
            // before its first tab; duplicates collapse and the set is never cleared, so repeated
            // calls add up. Returns the set's total size, or 0 when the path is null or missing or
            // any read throws, even if some words were already added.
            int readCount=0;
            try
            {
                if(strReadDictionaryPath==null || !Directory.Exists(strReadDictionaryPath))
                {
                    return readCount;
                }
                String[] files = Directory.GetFiles(strReadDictionaryPath,"*.txt");
                foreach (String path in files)
                {
                    StreamReader sr = new StreamReader(path,System.Text.Encoding.UTF8);
                    String line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        //只取制表符前的词语
                        if (line.IndexOf("\t")>=0)
                        {
                            line = line.Substring(0, line.IndexOf("\t"));
                        }
                        ht.Add(line);
                    }
                    sr.Close();
                }
                readCount=ht.Count;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return readCount;
        }
        
        /// <summary>
        /// 是否存在错误代码
        /// </summary>
        /// <param name="str"></param>
        /// <param name="sumOfErrorCodeNum"></param>
        /// <returns></returns>
        public bool belnelix_iserrorcode(string str, ref int sumOfErrorCodeNum)
        {
            try
            {
                // Null or empty text returns false before sumOfErrorCodeNum is reset, so the
                // caller's value stays as it was.
                if (str == null || str.Length == 0)
                {
                    return false;
                }
           
                    //将换行转换为。
                    str = str.Replace("<br/>", "。");
                    // Only characters in U+4E00–U+9FFF and the Chinese comma, full stop,
                    // enumeration comma, quotes and title marks are kept; these marks count as
                    // unknown unless the dictionary contains them.
                    StringBuilder strTran = new StringBuilder(str.Length);
                    foreach (char c in str.ToCharArray())
                    {
                        if ((c >= 0x4e00 && c <= 0x9fff) || c=='，' || c=='。'|| c=='、' || c=='“' || c=='”' || c=='《' || c=='》')
                        {
                            strTran.Append(c);
                        }
                    }
                    string tempStr = strTran.ToString();
                    int i = 0;
                    sumOfErrorCodeNum = 0;
                    int maxErrorCodeNum = 0;
                    int num = 0;
                    int errnum=0;
                    while (i < tempStr.Length)
                    {
                        //先判断1个字，再判断2个字，3个字，4个字
                        Boolean findDic = false;
                        int findlen = 1;
                        // Tries lengths 1 to 4 and stops at the first hit, so the shortest
                        // dictionary word at this position wins; an unmatched character advances
                        // by one and lengthens the current unknown run.
                        for (int length = 1; length < 5; length++)
                        {
                            if (i + length > tempStr.Length) continue;
                            if (ht.Contains(tempStr.Substring(i, length)))
                            {
                                findlen = length;
                                findDic = true;
                                break;
                            }
                        }
                        if (findDic)
                        {
                            //超过5个错误单独统计
                            if(errnum>5)
                            {
                                string errString=tempStr.Substring(i-errnum,errnum);
                                System.Console.WriteLine(errString);
                                sumOfErrorCodeNum+=errnum;
                                num++;
                                if(errnum>maxErrorCodeNum)
                                    maxErrorCodeNum=errnum;
                            }
                            errnum=0;
                            
                        }
                        else
                        {
                            errnum++;
                        }
                        i = i + findlen;
                    }
                    //处理最后一次
                    if(errnum>5)
                    {
                        sumOfErrorCodeNum+=errnum;
                        num++;
                        if(errnum>maxErrorCodeNum)
                            maxErrorCodeNum=errnum;
                    }

                    // Flags the text when one run has at least 12 characters or at least three
                    // runs exceed five: runs of 7, 6 and 8 give num 3, a sum of 21 and true, while
                    // a single run of 11 gives false.
                    if(maxErrorCodeNum>=12 ||  num >= 3)
                        return true;
                    return false;
            }
            catch (Exception ex)
            {
                // Exceptions print and return false, and sumOfErrorCodeNum keeps whatever had been
                // summed so far.
                Console.WriteLine(ex.Message);
                return false;
            }
        }

    }
}
