/*
 * Builds a set of personal naming preferences from the UI settings and counts how many of them a
 * candidate name satisfies. init creates one personprefer for each filled-in setting. For the
 * blessing setting it first turns the chosen phrases into a string of matching characters with
 * blessingdict. getlike then asks each enabled preference through personprefer.personlike. init
 * appends without clearing, so a second call adds a second copy of each preference and doubles the
 * counts getlike returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;

namespace dalridor
{
    /// <summary>
    /// 0128 增加
    /// 个性化偏好 数据集
    /// </summary>
    class personpreferlist
    {
        /// <summary>
        /// 数据集
        /// </summary>
        List<personprefer> list = new List<personprefer>();

        /// <summary>
        /// 构造函数
        /// </summary>
        public personpreferlist()
        {
        }

        /// <summary>
        /// 判断指定名字有多少偏好
        /// </summary>
        /// <param name="singlename">单个名字 名字+评价</param>
        /// <param name="localdict">字典 0130加 主要诗句需要额外的字典信息</param>
        /// <returns>返回手动偏好完成度 此函数0129新增</returns>
        public int getlike(babygetname.selectname singlename, babygetname.dictlist localdict)
        {
            // The result ranges from 0 to the number of preferences, and each matching preference
            // adds 1. With both a 包含字 and a 祝福选择 preference, a name that satisfies both scores 2.
            int iret = 0;
            foreach (personprefer sp in list)
            {
                //偏好没启用
                if (sp.use == false)
                    continue;
                if(sp.personlike(singlename,localdict)==true)
                {
                    iret++;
                }
            }
            return iret;
        }

        /// <summary>
        /// 初始化 放在各个偏好的初始化
        /// 方便代码管理和维护
        /// </summary>
        /// <param name="babyinfo">界面信息集合</param>
        public void init(babygetname.WpfBabyInfo babyinfo,babygetname.dictlist localdict)
        {
            personprefer sp;
            /*******后续如果新增个性化偏好请在此处增加！切记*******/
            /**************************个性化偏好区域开始**************/
            #region 名字类型
            if (babyinfo.likenamestyle>0)
            {
                sp = new personprefer();
                sp.prefername = "名字类型";
                sp.style = 1;
                // The UI value becomes operatestyle unchanged. 1 means one character, 2 means a
                // repeated pair, and 3 means two different characters.
                sp.operatestyle = babyinfo.likenamestyle;
                sp.use = true;
                list.Add(sp);
            }
            #endregion

            #region 包含字 可指定
            // likedict is compared only with "". Its characters become info1, and personlike
            // accepts a name that contains any one of them.
            if(babyinfo.likedict!="")
            {
                sp = new personprefer();
                sp.prefername = "包含字";
                sp.style = 2;
                sp.operatestyle = 1;
                sp.use = true;
                sp.info1 = babyinfo.likedict;
                list.Add(sp);
            }
            #endregion

            #region 包含诗句 加 小于诗句 0130
            // This kind needs no characters, because personlike checks the name's havepoem field
            // instead.
            if(babyinfo.likepoem!=0)
            {
                sp = new personprefer();
                sp.prefername = "包含诗句";
                sp.style = 3;
                sp.operatestyle = 1;
                sp.use = true;
                list.Add(sp);
            }
            #endregion

            #region 包含祝福字 0130
            if(babyinfo.blessing!="")
            {
                sp = new personprefer();
                sp.prefername = "祝福选择";
                sp.style = 2;
                sp.operatestyle = 1;
                sp.use = true;
                // The blessing text is turned into a string of characters that is then used the
                // same way as likedict.
                sp.info1 = blessingdict(babyinfo.blessing,localdict);
                list.Add(sp);
            }
            #endregion
            /**************************个性化偏好区域结束**************************/
        }

        /// <summary>
        /// 祝福参数
        /// </summary>
        /// <param name="blessing">字符串 以逗号分配</param>
        /// <param name="localdict">字典数据</param>
        /// <returns>返回每个祝福贴近字</returns>
        public string blessingdict(string blessing, babygetname.dictlist localdict)
        {
            // Any exception thrown inside, such as from a null blessing or localdict, gives an
            // empty string. The 祝福选择 preference then matches no name.
            try
            {
                string strword = "";

                // Each key phrase maps to a number that is only passed on to
                // localdict.getstylelist. Several phrases share a number and so give the same
                // characters.
                Dictionary<string, int> listword = new Dictionary<string, int>();
                listword.Add("平安", 38);
                listword.Add("健康", 28);
                listword.Add("健健康康", 28);
                listword.Add("官运", 24);
                listword.Add("乐观", 19);
                listword.Add("阳光", 19);
                listword.Add("开朗", 19);
                listword.Add("诚实", 20);
                listword.Add("守信", 20);
                listword.Add("稳重", 21);
                listword.Add("踏实", 21);
                listword.Add("文静", 22);
                listword.Add("活泼", 23);
                listword.Add("权利", 24);
                listword.Add("仕途", 24);
                listword.Add("升官", 24);
                listword.Add("智慧", 25);
                listword.Add("聪明", 25);
                listword.Add("好学", 36);
                listword.Add("学习", 36);
                listword.Add("口齿", 26);
                listword.Add("坚强", 27);
                listword.Add("美丽", 29);
                listword.Add("漂亮", 29);
                listword.Add("英俊", 29);
                listword.Add("帅气", 29);
                listword.Add("品德", 27);
                listword.Add("孝顺", 27);
                listword.Add("孝敬", 27);
                listword.Add("顺利", 39);
                listword.Add("风顺", 39);
                listword.Add("运气", 39);
                listword.Add("快乐", 40);
                listword.Add("快快乐乐", 40);
                listword.Add("成就", 41);
                listword.Add("事业", 41);
                listword.Add("有钱", 42);
                listword.Add("富有", 42);
                listword.Add("富裕", 42);
                listword.Add("兴旺", 43);
                listword.Add("志向", 44);
                listword.Add("高贵", 45);

                

                foreach(var item in listword)
                {
                    // Matching is by substring, so one blessing can hit several keys. "健健康康"
                    // contains both 健康 and 健健康康, so the characters for 28 are appended twice.
                    if(blessing.IndexOf(item.Key)>=0)
                    {
                        strword += localdict.getstylelist(item.Value);                        
                    }
                }
                // The HashSet drops repeated characters, so each character appears once in the
                // returned string however many phrases produced it.
                HashSet<char> newhash = new HashSet<char>();
                char ch;
                foreach (char item in strword)
                {
                    ch = item;
                    newhash.Add(ch);
                }
                StringBuilder strout = new StringBuilder();
                foreach (char item in newhash)
                {
                    ch = item;
                    strout.Append(ch.ToString());
                }
                return strout.ToString();
            }
            catch
            {
                return "";
            }
        }
    }
}
