using System;
using System.Collections.Generic;
using System.Text;
using dalridor;

// data\star.data, the star sign texts:
// the file is belnelix_classsave_function.savefile_Compress of a belnelix_classsave_function that holds
// one record "star" per sign. The value of each "star" record is the makebyte() of another
// belnelix_classsave_function holding
//   "name": the sign's name in GBK (code page 936), as chinesedatetime.getxinzuo gives it:
//           白羊座 金牛座 双子座 巨蟹座 狮子座 处女座 天秤座 天蝎座 射手座 摩羯座 水瓶座 双鱼座
//   "text": the sign's HTML page in GBK, shown as it is (a whole page with a GBK charset meta).

namespace babygetname
{
    /// <summary>
    /// 星座资料
    /// </summary>
    public class stars
    {
        Dictionary<string, string> list = new Dictionary<string, string>();

        /// <summary>
        /// Loads the star sign file at path; a missing or damaged file leaves the list empty.
        /// </summary>
        public stars(string path)
        {
            belnelix_classsave_function t = new belnelix_classsave_function();
            t.initfrombyte(belnelix_classsave_function.loadtofile_Compress(path));
            int finger = t.find("star", 0);
            while (finger >= 0)
            {
                belnelix_classsave_function single = new belnelix_classsave_function();
                single.initfrombyte(t.savelist[finger].con);
                int name = single.find("name", 0);
                int text = single.find("text", 0);
                if (name >= 0 && text >= 0)
                    list[Encoding.GetEncoding(936).GetString(single.savelist[name].con)] = Encoding.GetEncoding(936).GetString(single.savelist[text].con);
                finger = t.find("star", finger + 1);
            }
        }

        /// <summary>
        /// The HTML of the sign named xinzuo, or "" when the file has no such sign.
        /// </summary>
        public string showhtml(string xinzuo)
        {
            string ret;
            if (list.TryGetValue(xinzuo, out ret))
                return ret;
            return "";
        }
    }
}
