/*
 * Dialog that offers eight preset groups of Chinese character components for naming and hands the
 * chosen group back through public fields. yearitemmanage holds one text entry per group. Whenever
 * the selection in cbb_selectyearitem changes, it builds that entry into a FlowDocument shown in
 * fds_yearitem_show. yearselect maps the same SelectedIndex to a string of components, sets select
 * and closes, while w_close closes with select left false. Both handlers read SelectedIndex, so
 * entry k of the list and case k of the switch describe the same group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace quadeto
{
    /// <summary>
    /// W_getnamefromyear.xaml 的交互逻辑
    /// </summary>
    public partial class w_getnamefromyear : Window
    {
        /// <summary>
        /// Text for one group: a heading, an explanation and a space-separated line of example
        /// names.
        /// </summary>
        class yearitem
        {
            public string title = "";
            public string des = "";
            public string example = "";

        }
        class yearitemmanage
        {
            List<yearitem> list = new List<yearitem>();
            /// <summary>
            /// Entries are added in the order the switch in yearselect uses for indexes 0 to 7.
            /// </summary>
            public yearitemmanage()
            {
                yearitem item = null;

                item = new yearitem();
                item.title = "带“口”、“宀”、“艹”的字。 ";
                item.des = "    蛇喜欢在洞中生活，平日又在草丛出没，蛇宝宝采用带“口”字偏旁的字，宝盖头的字，以及草字头的字，寓意着适得其所，福禄双收。";
                item.example = "芳菲 芳馥 芳华 芳洁 芳苓 芳茗 芳卿 芳荃 芳蕤 芳润 芳香 芳心 德茂 范明 范涛 飞英 飞宇 丰茂 锆德 暠皓 冠宇 归荣 国安 海宇 ";
                list.Add(item);

                item = new yearitem();
                item.title = "带“木”的字。";
                item.des = "    蛇如果上了树，意味着气势上升为龙。把带“木”的字加入蛇宝宝名字中，有增势添运，吉祥美好的含义。";
                item.example = "彬蔚 彬雅 冰枫 柏岚 春梅 春桃 冬梅 芳林 格菲 格格 桂枫 桂花 材勇 成林 辞林 栋梁 栋宇 枫畅 枫林 浩权 槐安 桓文 佳树 家林";
                list.Add(item);

                item = new yearitem();
                item.title = "带“衣”、“采”、“巾”偏旁的字。";
                item.des = "    中国传统中，也有蛇身披着彩衣能升格为龙的说法。";
                item.example = "初昕 初旭 初雪 初阳 初月 桂帆 菡彩 鸿彩 锦帆 锦凡 锦诗 锦文 安祯 乘帆 初晨 初然 初日 帝晖 谛晓 弘裕 鸿禧 祜休 加礼 家福";
                list.Add(item);

                item = new yearitem();
                item.title = "三合字。带“羽”“牛”。";
                item.des = "    巳（蛇）与酉（鸡）、丑（牛）为三合，寓意着贵人帮助，增进事业。跟鸟类有关的带“羽”旁的字，以及“牛”字偏旁的字都比较适合蛇宝宝。";
                item.example = "翠彩 翠桃 翠微 翠茵 翻然 翻翔 凡羽 岚翠 安翔 驰翰 飞翮 飞翔 飞羽 翰翮 翰林 翰藻 天翔 轩翊 环翊 田翊";
                list.Add(item);

                item = new yearitem();
                item.title = "三会字。带“马”、“羊”的字";
                item.des = "    巳（蛇）与午（马）、未（羊）为三会，三会也有贵人帮助的寓意。蛇宝宝的名字中使用此类字，非常吉祥。";
                item.example = "骊洁 骊婧 骊娟 骊美 骊娜 骊萍 骊蓉 骊茹 骊婷 骊文 骊霞 骊雪 骏桀 骏俊 骏民 骏年 骏奇 骏伟 骏祥 骏雄 骏泽 骏哲 骏喆 骞骞";
                list.Add(item);

                item = new yearitem();
                item.title = "带蛇形字根的字。";
                item.des = "    有蛇形字根的字，传统中认为这样可以帮助蛇宝宝迎接挑战，增强斗志，事业兴旺。比如带“辶”、“廴”、“弓”、“几”、“己”、“虫”字旁的字。";
                item.example = "蝶梦 海融 红螺 虹彩 虹光 虹辉 虹星 虹英 虹颖 虹影 虹雨 虹玉 宾远 承运 逞博 驰逸 驰誉 德运 洞达 风逸 逢辰 逢吉 高邈 高逸";
                list.Add(item);

                item = new yearitem();
                item.title = "带“心”字根的字。";
                item.des = "    　蛇是吃肉的动物，带心或树心旁的字，寓意着蛇宝宝有吃有喝，福禄双全。";
                item.example = "慧光 慧捷 慧婕 慧君 慧俊 慧丽 慧美 慧巧 慧雅 慧艳 慧英 慧颖 德庸 德佑 德宇 德元 德泽 邓惠 高懿 冠德 涵忍 宏恺 怀安 怀慕";
                list.Add(item);

                item = new yearitem();
                item.title = "带“田”的字";
                item.des = "    　蛇经常在田野间活动，田又有四个口字，蛇宝宝的名字里有田，意味着他有足够的藏身之所，可享富贵。";
                item.example = "画然 画翊 田田 田宇 畴康 畴勤 畴阳 畴墉 奋鳞 奋然 奋威 奋跃 寒畯 鸿畴 稷骞 畯德 畯良 畯明 畯望";
                list.Add(item);
            }

            /// <summary>
            /// Builds five paragraphs: a fixed heading, the entry's title, its description, a fixed
            /// label and its examples. A pos at or past the end of the list returns an empty
            /// document. A negative pos such as -1 passes the count check, the lookup throws after
            /// the heading is added, and the exception is swallowed, so only the heading comes
            /// back.
            /// </summary>
            public FlowDocument showdes(int pos)
            {
                FlowDocument doc = new FlowDocument();
                try
                {
                    if (list.Count > pos)
                    {
                        //line1
                        Paragraph line1 = new Paragraph();
                        Run run1 = new Run("蛇宝宝起名宜用字：");
                        line1.Inlines.Add(run1);
                        doc.Blocks.Add(line1);

                        //line2
                        line1 = new Paragraph();
                        run1 = new Run(list[pos].title);
                        line1.Inlines.Add(run1);
                        doc.Blocks.Add(line1);

                        //line3
                        line1 = new Paragraph();
                        run1 = new Run(list[pos].des);
                        line1.Inlines.Add(run1);
                        doc.Blocks.Add(line1);

                        //line4
                        line1 = new Paragraph();
                        run1 = new Run("举例：");
                        line1.Inlines.Add(run1);
                        doc.Blocks.Add(line1);

                        //line5
                        line1 = new Paragraph();
                        run1 = new Run(list[pos].example);
                        line1.Inlines.Add(run1);
                        doc.Blocks.Add(line1);
                    }
                }
                catch
                {

                }
                return doc;
            }
        }
        yearitemmanage manage = new yearitemmanage();

        /// <summary>
        /// These fields are the dialog's result: select says whether a group was chosen, selectstr
        /// holds its components, and yearselect sets selectstyle to 0.
        /// </summary>
        public bool select = false;
        public string selectstr = "";
        public int selectstyle = 0;

        public w_getnamefromyear()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Closing here leaves select false and selectstr unchanged.
        /// </summary>
        private void w_close(object sender, MouseButtonEventArgs e)
        {

            Close();
        }
        /// <summary>
        /// Each case stores the components that the matching list entry describes. An index outside
        /// 0 to 7, including -1 when nothing is selected, keeps the previous selectstr but still
        /// sets select to true.
        /// </summary>
        private void yearselect(object sender, RoutedEventArgs e)
        {
            switch (cbb_selectyearitem.SelectedIndex)
            {
                //蛇名宜用字：口、宀、艹  
                //蛇喜欢在洞中生活，平日又在草丛出没，蛇宝宝采用带“口”字偏旁的字，宝盖头的字，以及草字头的字，寓意着适得其所，福禄双收。
                case 0:
                    selectstr = "口宀艹";
                    break;
                //木：木字边
                case 1:
                    selectstr = "木";
                    break;
                //衣、采、巾的字：      
                case 2:
                    selectstr = "衣采巾";
                    break;
                //三合字：带羽，牛字边
                //巳（蛇）与酉（鸡）、丑（牛）为三合，寓意着贵人帮助，增进事业。跟鸟类有关的带“羽”旁的字，以及“牛”字偏旁的字都比较适合蛇宝宝。
                case 3:
                    selectstr = "羽牛";
                    break;
                //三会字：带马、羊的字   
                //巳（蛇）与午（马）、未（羊）为三会，三会也有贵人帮助的寓意。蛇宝宝的名字中使用此类字，非常吉祥。
                case 4:
                    selectstr = "马羊";
                    break;
                //蛇形字根的字：带辶廴弓几己虫
                //有蛇形字根的字，传统中认为这样可以帮助蛇宝宝迎接挑战，增强斗志，事业兴旺。比如带“辶”、“廴”、“弓”、“几”、“己”、“虫”字旁的字。
                case 5:
                    selectstr = "辶廴弓几己虫";
                    break;
                //心字根
                case 6:
                    selectstr = "心";
                    break;
                //田：带四方块字形的字
                //蛇经常在田野间活动，田又有四个口字，蛇宝宝的名字里有田，意味着他有足够的藏身之所，可享富贵。
                case 7:
                   selectstr = "田";
                    break;

            }
            // The result fields are set before Close, so they are in place once the window is
            // gone.
            selectstyle = 0;
            select = true;
            this.Close();

        }
        /// <summary>
        /// Replaces the displayed blocks with a fresh document built for the current index. The
        /// blocks are copied into an array first, so the source collection is not enumerated while
        /// they are added.
        /// </summary>
        private void cbb_select_yearresult(object sender, EventArgs e)
        {
            fds_yearitem_show.Document.Blocks.Clear();
            fds_yearitem_show.Document.Blocks.AddRange(manage.showdes(cbb_selectyearitem.SelectedIndex).Blocks.ToArray());
        }
    }

}
