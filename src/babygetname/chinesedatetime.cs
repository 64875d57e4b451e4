using System;
using System.Text;

namespace babygetname
{
    /// <summary>
    /// 生辰八字 (the four pillars of birth) and the western star sign of a birth time.
    /// The year and month pillars change at the 节 (立春, 惊蛰, … 小寒), the moments the sun's apparent
    /// longitude reaches 315°, 345°, 15°, … 285°; the year therefore starts at 立春, not on 1 January
    /// or at the lunar new year. The day pillar counts days from 1900-01-31, a 甲辰 day. The hour
    /// pillar takes the two-hour branches (子 from 23:00) and its stem from the day stem (五鼠遁);
    /// from 23:00 on, the 子 hour belongs to the next day, so the day pillar moves on too (子初换日).
    /// </summary>
    public class chinesedatetime
    {
        const string tiangan = "甲乙丙丁戊己庚辛壬癸";
        const string dizhi = "子丑寅卯辰巳午未申酉戌亥";
        // The element of each stem and of each branch, in the order above.
        const string ganwuhang = "木木火火土土金金水水";
        const string zhiwuhang = "水土木木土火火土金金土水";
        // Each sign starts where the sun's longitude reaches 0°, 30°, … (白羊 at the vernal equinox).
        static readonly string[] xinzuoname = { "白羊座", "金牛座", "双子座", "巨蟹座", "狮子座", "处女座",
                                                "天秤座", "天蝎座", "射手座", "摩羯座", "水瓶座", "双鱼座" };

        // Stems and branches of the year, month, day and hour pillars, as indexes into tiangan/dizhi.
        int[] gan = new int[4];
        int[] zhi = new int[4];
        DateTime applytime;
        DateTime clocktime;
        string xinzuo = "";

        /// <summary>
        /// 计算八字, time being Beijing time.
        /// </summary>
        public bool calculate(DateTime time)
        {
            return calculate(time, time);
        }

        /// <summary>
        /// 计算八字. applytime is the time the chart goes by (the true solar time where the user
        /// chose it, else the clock time); clocktime is the recorded Beijing time (UTC+8).
        /// The solar terms and the star sign are moments in time, so they are compared with
        /// clocktime; the day and hour pillars follow applytime. False when a date is out of range.
        /// </summary>
        public bool calculate(DateTime applytime, DateTime clocktime)
        {
            try
            {
                this.applytime = applytime;
                this.clocktime = clocktime;
                double lon = sunlongitude(clocktime.AddHours(-8));
                // Month 0 is the 寅 month from 立春 (315°), month 11 the 丑 month from 小寒 (285°).
                int month = (int)Math.Floor(((lon - 315 + 360) % 360) / 30) % 12;
                int year = clocktime.Year;
                // January and February before 立春 (the 子 and 丑 months) belong to the year before.
                if (clocktime.Month <= 2 && month >= 10)
                    year--;
                int yearindex = mod(year - 4, 60);
                gan[0] = yearindex % 10;
                zhi[0] = yearindex % 12;
                // 五虎遁: the 寅 month of a 甲 or 己 year is 丙寅, of an 乙 or 庚 year 戊寅, and so on.
                gan[1] = ((gan[0] % 5) * 2 + 2 + month) % 10;
                zhi[1] = (month + 2) % 12;
                DateTime day = applytime.Date;
                if (applytime.Hour >= 23)
                    day = day.AddDays(1);
                int dayindex = mod(40 + (day - new DateTime(1900, 1, 31)).Days, 60);
                gan[2] = dayindex % 10;
                zhi[2] = dayindex % 12;
                // 五鼠遁: the 子 hour of a 甲 or 己 day is 甲子, of an 乙 or 庚 day 丙子, and so on.
                zhi[3] = ((applytime.Hour + 1) / 2) % 12;
                gan[3] = ((gan[2] % 5) * 2 + zhi[3]) % 10;
                xinzuo = xinzuoname[(int)(lon / 30) % 12];
                return true;
            }
            catch (ArgumentOutOfRangeException)
            {
                return false;
            }
        }

        /// <summary>
        /// 八字五行 counted into w (one count per character, eight in all) and the report as an HTML page.
        /// </summary>
        public string getinfo(wuhang w)
        {
            wuhang bazi = count();
            w.add(bazi);
            StringBuilder str = new StringBuilder(1024);
            str.Append("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html;charset=gbk\"></head><body>\r\n");
            str.AppendLine("<font size=3>");
            str.AppendFormat("<h2>生辰八字</h2>\r\n<b>出生时间：</b>{0}<br/>\r\n", clocktime.ToString("yyyy年MM月dd日 HH:mm"));
            if (applytime != clocktime)
                str.AppendFormat("<b>真太阳时：</b>{0}<br/>\r\n", applytime.ToString("yyyy年MM月dd日 HH:mm"));
            str.Append("<table border=1 cellspacing=0 cellpadding=4>\r\n<tr><td></td><td>年柱</td><td>月柱</td><td>日柱</td><td>时柱</td></tr>\r\n<tr><td>八字</td>");
            for (int i = 0; i < 4; i++)
                str.AppendFormat("<td>{0}</td>", pillar(i));
            str.Append("</tr>\r\n<tr><td>五行</td>");
            for (int i = 0; i < 4; i++)
                str.AppendFormat("<td>{0}{1}</td>", ganwuhang[gan[i]], zhiwuhang[zhi[i]]);
            str.Append("</tr>\r\n</table><br/>\r\n");
            str.AppendFormat("<b>星座：</b>{0}<br/><br/>\r\n", xinzuo);
            str.Append(bazi.namesuggest());
            str.AppendLine("</font>");
            str.AppendLine("</body></html>");
            return str.ToString();
        }

        /// <summary>
        /// 八字五行 plus the surname's elements counted into w (so its 喜/忌 take the surname into
        /// account) and the analysis as plain text. birthday_accurate 1 means the chart goes by the
        /// true solar time, 0 by Beijing time.
        /// </summary>
        public string getinfo(wuhang w, string surname, wuhang surname_wuhang, int birthday_accurate)
        {
            wuhang bazi = count();
            StringBuilder str = new StringBuilder(512);
            str.AppendFormat("生辰八字（{0}）：{1} {2} {3} {4}\r\n", birthday_accurate == 1 ? "真太阳时" : "北京时间",
                pillar(0), pillar(1), pillar(2), pillar(3));
            str.Append(bazi.namesuggest(surname, surname_wuhang));
            w.add(bazi);
            w.add(surname_wuhang);
            str.AppendFormat("八字加姓氏五行：{0}\r\n", w.outshow());
            return str.ToString();
        }

        /// <summary>
        /// 星座 of the calculated time, as the name stars.showhtml looks up (e.g. "白羊座").
        /// </summary>
        public string getxinzuo()
        {
            return xinzuo;
        }

        string pillar(int i)
        {
            return tiangan[gan[i]].ToString() + dizhi[zhi[i]];
        }

        wuhang count()
        {
            StringBuilder elements = new StringBuilder(8);
            for (int i = 0; i < 4; i++)
                elements.Append(ganwuhang[gan[i]]).Append(zhiwuhang[zhi[i]]);
            wuhang ret = new wuhang();
            ret.initfromstr(elements.ToString());
            return ret;
        }

        static int mod(int a, int b)
        {
            return ((a % b) + b) % b;
        }

        /// <summary>
        /// The sun's apparent longitude in degrees at a UT moment: the low-precision solar theory of
        /// Meeus, Astronomical Formulae for Calculators (Newcomb's elements from 1900.0, the main
        /// perturbations by Venus, Jupiter and the Moon, aberration and the main nutation term),
        /// with ΔT from the Morrison–Stephenson parabola. The 节 moments it gives for 1950–2030 fall
        /// within a few minutes of the published ones.
        /// </summary>
        static double sunlongitude(DateTime ut)
        {
            double u = (ut.Year - 1820) / 100.0;
            double deltat = -20 + 32 * u * u;
            double jd = 2451545.0 + (ut - new DateTime(2000, 1, 1, 12, 0, 0)).TotalDays + deltat / 86400;
            double t = (jd - 2415020.0) / 36525;
            double l = 279.69668 + 36000.76892 * t + 0.0003025 * t * t;
            double m = rad(358.47583 + 35999.04975 * t - 0.000150 * t * t - 0.0000033 * t * t * t);
            double c = (1.919460 - 0.004789 * t - 0.000014 * t * t) * Math.Sin(m)
                + (0.020094 - 0.000100 * t) * Math.Sin(2 * m) + 0.000293 * Math.Sin(3 * m);
            double perturb = 0.00134 * Math.Cos(rad(153.23 + 22518.7541 * t))
                + 0.00154 * Math.Cos(rad(216.57 + 45037.5082 * t))
                + 0.00200 * Math.Cos(rad(312.69 + 32964.3577 * t))
                + 0.00179 * Math.Sin(rad(350.74 + 445267.1142 * t - 0.00144 * t * t))
                + 0.00178 * Math.Sin(rad(231.19 + 20.20 * t));
            double omega = rad(259.18 - 1934.142 * t);
            double lon = l + c + perturb - 0.00569 - 0.00479 * Math.Sin(omega);
            return ((lon % 360) + 360) % 360;
        }

        static double rad(double deg)
        {
            return deg * Math.PI / 180;
        }
    }
}
