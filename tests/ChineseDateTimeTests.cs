using System;
using System.IO;
using System.Text;
using babygetname;
using dalridor;
using Xunit;

namespace tests
{
    public class ChineseDateTimeTests
    {
        static int[] counts(wuhang w)
        {
            return new[] { w.jin, w.mu, w.shui, w.huo, w.tu };
        }

        static byte[] gbk(string s)
        {
            return Encoding.GetEncoding(936).GetBytes(s);
        }

        // The 生日分析 tab (mainform btn_jisuan_Click): 立春 2024 fell at 16:27 Beijing time, after
        // 1 January and before the lunar new year (10 February).
        [Fact]
        public void BirthdayTabPillarsChangeAtLichunAndShowTheStarSign()
        {
            chinesedatetime before = new chinesedatetime();
            Assert.True(before.calculate(new DateTime(2024, 2, 4, 16, 15, 0)));
            Assert.Contains("<td>癸卯</td><td>乙丑</td><td>戊戌</td><td>庚申</td>", before.getinfo(new wuhang()));

            chinesedatetime after = new chinesedatetime();
            Assert.True(after.calculate(new DateTime(2024, 2, 4, 16, 40, 0)));
            wuhang w = new wuhang();
            w.jin = 1;
            Assert.Contains("<td>甲辰</td><td>丙寅</td><td>戊戌</td><td>庚申</td>", after.getinfo(w));
            // 甲木 辰土 丙火 寅木 戊土 戌土 庚金 申金, added to what w held.
            Assert.Equal(new[] { 3, 2, 0, 1, 3 }, counts(w));

            belnelix_classsave_function file = new belnelix_classsave_function();
            foreach (string name in new[] { "摩羯座", "水瓶座" })
            {
                belnelix_classsave_function single = new belnelix_classsave_function();
                single.addsingle("name", gbk(name));
                single.addsingle("text", gbk("<p>" + name + "</p>"));
                file.addsingle("star", single.makebyte());
            }
            string dir = TempFolder.Create();
            string path = Path.Combine(dir, "star.data");
            Assert.True(belnelix_classsave_function.savefile_Compress(path, file.makebyte(), 1));
            Assert.Equal("<p>水瓶座</p>", new stars(path).showhtml(after.getxinzuo()));
        }

        // The WPF guide and recommendation (getapplybirthday, getbirthday): the solar terms go by the
        // clock time, the day and hour by the time applied; 23:00 starts the next day's 子 hour.
        [Fact]
        public void GuideChartTakesDayAndHourFromAppliedTimeAndAddsTheSurname()
        {
            chinesedatetime ct = new chinesedatetime();
            ct.calculate(new DateTime(2024, 2, 4, 14, 30, 0), new DateTime(2024, 2, 4, 16, 40, 0));
            Assert.StartsWith("生辰八字（真太阳时）：甲辰 丙寅 戊戌 己未\r\n", ct.getinfo(new wuhang(), "江", new wuhang(), 1));

            DateTime late = new DateTime(2024, 2, 4, 23, 30, 0);
            ct.calculate(late, late);
            wuhang sur = new wuhang();
            sur.initfromstr("水");
            wuhang w = new wuhang();
            Assert.StartsWith("生辰八字（北京时间）：甲辰 丙寅 己亥 甲子\r\n", ct.getinfo(w, "江", sur, 0));
            // 甲木 辰土 丙火 寅木 己土 亥水 甲木 子水, and the surname's 水.
            Assert.Equal(new[] { 0, 3, 3, 1, 2 }, counts(w));
        }
    }
}
