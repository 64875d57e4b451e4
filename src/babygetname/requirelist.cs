/*
 * Keeps a fixed, ordered set of requirement entries that decide whether a candidate name is kept,
 * and lets callers switch and reconfigure them. The constructor builds every built-in entry, takes
 * five character sets from the dictlist it is given, and leaves only two entries enabled. Callers
 * then enable or reconfigure entries by their Chinese name through change(). Each candidate is
 * tested with selectname, which hands it to every enabled entry together with one shared
 * soundlist. showuselist prints the enabled choices. Both lookups go by exact name and testing
 * runs in list order, so the names and order set in the constructor act as the class's interface.
 */
#define TRACE
using System.Collections.Generic;
using System.Text;
using System.Web;
using dalridor;

namespace babygetname
{
    /// <summary>
    /// 条件列表，其中包含Requirement的一张表
    /// </summary>
    public class requirelist
    {
        /// <summary>
        /// Entries are kept in insertion order. selectname tests the enabled entries in this order
        /// and stops at the first that rejects, and change() acts on the first entry whose name
        /// matches.
        /// </summary>
        List<requirement> list = new List<requirement>();
        /// <summary>
        /// One soundlist instance per requirelist, passed to every requirement's selectname call.
        /// </summary>
        soundlist changesound = new soundlist();

        /// <summary>
        /// Builds a readable summary of the enabled conditions only. Names are compared literally,
        /// so they must stay identical to the ones set in the constructor.
        /// </summary>
        public string showuselist()
        {
            // The capacity of 1024 is only a starting size; the builder grows if many conditions
            // with long require_info1 text are enabled.
            StringBuilder lst = new StringBuilder(1024);
            // The heading is always written, so even with nothing listable enabled the result is
            // this one line and never empty.
            lst.AppendLine("应用删选条件列表：");
            foreach(requirement item in list)
            {
                // A disabled entry is skipped whatever its operatestyle or require_info1 hold, so
                // values set by the six-argument change() with use false never show here.
                if (!item.userequire) continue;
                // The branches are tested by exact whole-name equality in this order, so an entry
                // matches at most one of them.
                if (item.requirename=="名字形式")
                {
                    // Only operatestyle 1 to 3 produce a line; any other value, such as the
                    // constructor default of 0, leaves this condition out of the summary.
                    switch(item.operatestyle)
                    {
                        // These codes are only read here; change() does not check them when it
                        // sets them, so it can store a value that produces no line.
                        case 1:
                            lst.AppendLine("*自取单字名");
                            break;
                        case 2:
                            lst.AppendLine("*自取叠字名");
                            break;
                        case 3:
                            lst.AppendLine("*自取双字名");
                            break;
                    }
                }
                else if (item.requirename=="知名度取名")
                {
                    // Only levels 7 to 12 produce a line; 7 is the constructor default.
                    switch (item.operatestyle)
                    {
                        // Example: change("知名度取名", true) keeps the constructor's 7, so the summary
                        // gains the 默默无闻 line.
                        case 7:
                            lst.AppendLine("*知名度：默默无闻");
                            break;
                        case 8 :
                            lst.AppendLine("*知名度：崭露头角");
                            break;
                        case 9:
                            lst.AppendLine("*知名度：百里闻名");
                            break;
                        case 10 :
                            lst.AppendLine("*知名度：名声远播");
                            break;
                        case 11 :
                            lst.AppendLine("*知名度：举国闻名");
                            break;
                        case 12:
                            lst.AppendLine("*知名度：名震天下");
                            break;
                    }
                }
                else if (item.requirename =="包含字")
                {
                    // String.Format writes a null require_info1 as nothing, so an entry enabled
                    // without text prints only its label. The line break is written as an explicit
                    // \r\n rather than by AppendLine's Environment.NewLine; the two agree on
                    // Windows.
                    lst.AppendFormat("*包含字:{0}\r\n", item.require_info1);
                }
                else if (item.requirename=="不包含字")
                {
                    lst.AppendFormat("*屏蔽字:{0}\r\n", item.require_info1);
                }
                else if (item.requirename == "部首包含")
                {
                    lst.AppendFormat("*部首包含:{0}\r\n", item.require_info1);
                }
                else if (item.requirename == "部首屏蔽")
                {
                    lst.AppendFormat("*部首屏蔽:{0}\r\n", item.require_info1);
                }
                else if (item.requirename=="整体笔画")
                {
                    // The stored require_info1 text is shown as it is, with no check that it holds
                    // a number.
                    lst.AppendFormat("*整体笔画:{0}\r\n", item.require_info1);
                }
                else if (item.requirename == "第一个词锁定")
                {
                    // The two lock entries show only require_info1; the style value of 1 or 2 that
                    // tells them apart is not printed.
                    lst.AppendFormat("*第一个词锁定:{0}\r\n", item.require_info1);
                }
                else if (item.requirename == "第二个词锁定")
                {
                    lst.AppendFormat("*第二个词锁定:{0}\r\n", item.require_info1);
                }
                else if (item.requirename == "坏名声屏蔽")
                {
                    // This entry and 屏蔽有缺陷的 are the two enabled by default in the constructor, so
                    // they are never listed.
                    continue;
                }
                else if (item.requirename=="屏蔽有缺陷的")
                {
                    continue;
                }
                else
                {
                    // Any other enabled condition is listed by name only; its require_info1 is not
                    // shown.
                    lst.AppendFormat("*{0}\r\n", item.requirename);
                }
                
            }
            // Example: with only the defaults enabled, both default entries are skipped and just
            // the heading line is returned.
            return lst.ToString();
        }

        /// <summary>
        /// 构造函数，同事完成包括字典在内的变量的赋值
        /// </summary>
        public requirelist(dictlist localdict)
        {
            // Creates the fixed set of conditions, all disabled except 坏名声屏蔽 and 屏蔽有缺陷的. The
            // requirename strings are the keys used by change() and showuselist(), so renaming one
            // here breaks lookups by the old name.
            requirement newrequire;
            // Each entry gets a fresh object before its fields are set. Reusing the variable works
            // only because of this new: adding one object twice would put the same entry in two
            // slots, and the later settings would overwrite the earlier ones.
            newrequire = new requirement();
            newrequire.requirename = "名字形式";
            newrequire.style = 0;
            newrequire.operatestyle = 0;
            newrequire.userequire = false;
            // Moving an Add also moves that entry's line in showuselist's summary, because the
            // summary follows list order.
            list.Add(newrequire);

            newrequire = new requirement();
            // 寓意取名 and 诗词取名 have no branch of their own in showuselist, so when enabled they are
            // listed by name only.
            newrequire.requirename = "寓意取名";
            newrequire.style = 0;
            newrequire.operatestyle = 4;
            newrequire.userequire = false;
            list.Add(newrequire);

            newrequire = new requirement();
            newrequire.requirename = "诗词取名";
            newrequire.style = 0;
            newrequire.operatestyle = 5;
            newrequire.userequire = false;
            list.Add(newrequire);

            newrequire = new requirement();
            newrequire.requirename = "坏名声屏蔽";
            newrequire.style = 0;
            newrequire.operatestyle = 6;
            newrequire.userequire = true;
            list.Add(newrequire);

            newrequire = new requirement();
            newrequire.requirename = "知名度取名";
            newrequire.style =0;
            // showuselist's level switch covers 7 to 12, so this default already lies in its
            // range.
            newrequire.operatestyle = 7;
            newrequire.userequire = false;
            list.Add(newrequire);

            newrequire = new requirement();
            // 包含字 and 不包含字 start with no require_info1, so their characters come only from the
            // six-argument change().
            newrequire.requirename = "包含字";
            newrequire.style = 0;
            newrequire.operatestyle = 13;
            newrequire.userequire =false;
            list.Add(newrequire);

            newrequire = new requirement();
            newrequire.requirename = "不包含字";
            newrequire.style = 0;
            newrequire.operatestyle = 22;
            newrequire.userequire = false;
            list.Add(newrequire);

            newrequire = new requirement();
            newrequire.requirename = "父亲音包含";
            newrequire.style = 0;
            // 父亲音包含 and 母亲音包含 share operatestyle 14 and differ only in name.
            newrequire.operatestyle = 14;
            newrequire.userequire = false;
            list.Add(newrequire);

            newrequire = new requirement();
            newrequire.requirename = "母亲音包含";
            newrequire.style = 0;
            newrequire.operatestyle = 14;
            newrequire.userequire = false;
            list.Add(newrequire);

            newrequire = new requirement();
            newrequire.requirename = "部首包含";
            newrequire.style = 0;
            // 部首包含 and 部首屏蔽 use operatestyle 16 and 25. These values differ from the five-element
            // 部首 entries further down, which reuse 13 and 22.
            newrequire.operatestyle = 16;
            newrequire.userequire = false;
            list.Add(newrequire);

            newrequire = new requirement();
            newrequire.requirename = "部首屏蔽";
            newrequire.style = 0;
            newrequire.operatestyle = 25;
            newrequire.userequire = false;
            list.Add(newrequire);

            newrequire = new requirement();
            // 发音洪亮 is the only entry whose require_info1 is filled from a literal here. A
            // six-argument change() on it replaces that set with whatever info1 is passed.
            newrequire.requirename = "发音洪亮";
            newrequire.style = 0;
            newrequire.operatestyle = 28;
            newrequire.userequire = false;
            // Built-in character set for this condition, used with operatestyle 28.
            newrequire.require_info1 = "丰东丛丞公兵冰凌凝争刚兢邦防阳陵隆卿冈功农仓伶倾升充京亭诚廷芒苍芳苓英茗荣莺莹菁菱萌萍营蓬蓉藤蘅征迎逢通平工弘庚庭康庸帮常名呈骢宏宗容婷嫦峥峰崇崧嵘嵩彤彰声扬拥汀沧沣泓洪洋清淞溟溶滢澎潼瀛纲经绒绳缨坪城堂塘增恭恒惊情冬赓赢方成灯灵烽枫杭松桐棠榕樱昂昌明星晶晴承擎玲珑珩琮瑛璋忠朋腾登程钟铃铖铭铮锋铿镗镛章童龙盈盟瞳鸣鸿鹏鹰生罡虹融聆聪耕精裳翎航笙龄青霆雍衡羚";
            list.Add(newrequire);


            newrequire = new requirement();
            // 整体笔画 starts with no require_info1; showuselist prints whatever text change() later
            // stores here.
            newrequire.requirename = "整体笔画";
            newrequire.style = 0;
            newrequire.operatestyle = 33;
            newrequire.userequire = false;
            list.Add(newrequire);

            newrequire = new requirement();
            newrequire.requirename = "第一个词锁定";
            // style 1 is used by the entries for the first character (第一个词锁定, 首字…) and style 2 by
            // those for the second; all others use 0.
            newrequire.style = 1;
            // The two lock entries both keep operatestyle 0, so only style distinguishes them.
            newrequire.operatestyle = 0;
            newrequire.userequire = false;
            list.Add(newrequire);

            newrequire = new requirement();
            newrequire.requirename = "第二个词锁定";
            newrequire.style = 2;
            newrequire.operatestyle = 0;
            newrequire.userequire = false;
            list.Add(newrequire);

            newrequire = new requirement();
            newrequire.requirename = "金部首包含";
            newrequire.style = 0;
            // The five 部首包含 entries share operatestyle 13 with 包含字, and the 不包含 ones below share
            // 22 with 不包含字; only require_info1 differs.
            newrequire.operatestyle = 13;
            // The character set is taken from localdict here, at construction; the string
            // reference is stored, so reassigning a localdict field later does not change this
            // entry.
            newrequire.require_info1 = localdict.jin;
            newrequire.userequire = false;
            list.Add(newrequire);

            newrequire = new requirement();
            newrequire.requirename = "木部首包含";
            newrequire.style = 0;
            newrequire.operatestyle = 13;
            newrequire.require_info1 = localdict.mu;
            newrequire.userequire = false;
            list.Add(newrequire);

            newrequire = new requirement();
            newrequire.requirename = "水部首包含";
            newrequire.style = 0;
            newrequire.operatestyle = 13;
            newrequire.require_info1 = localdict.shui;
            newrequire.userequire = false;
            list.Add(newrequire);

            newrequire = new requirement();
            newrequire.requirename = "火部首包含";
            newrequire.style = 0;
            newrequire.operatestyle = 13;
            newrequire.require_info1 = localdict.huo;
            newrequire.userequire = false;
            list.Add(newrequire);

            newrequire = new requirement();
            newrequire.requirename = "土部首包含";
            newrequire.style = 0;
            newrequire.operatestyle = 13;
            newrequire.require_info1 = localdict.tu; 
            newrequire.userequire = false;
            list.Add(newrequire);

            newrequire = new requirement();
            newrequire.requirename = "金部首不包含";
            newrequire.style = 0;
            newrequire.operatestyle = 22;
            // Each 不包含 entry stores the same localdict string as its 包含 counterpart above, so each
            // pair shares one character set.
            newrequire.require_info1 = localdict.jin;
            newrequire.userequire = false;
            list.Add(newrequire);

            newrequire = new requirement();
            newrequire.requirename = "木部首不包含";
            newrequire.style = 0;
            newrequire.operatestyle = 22;
            newrequire.require_info1 = localdict.mu;
            newrequire.userequire = false;
            list.Add(newrequire);

            newrequire = new requirement();
            newrequire.requirename = "水部首不包含";
            newrequire.style = 0;
            newrequire.operatestyle = 22;
            newrequire.require_info1 = localdict.shui;
            newrequire.userequire = false;
            list.Add(newrequire);

            newrequire = new requirement();
            newrequire.requirename = "火部首不包含";
            newrequire.style = 0;
            newrequire.operatestyle = 22;
            newrequire.require_info1 = localdict.huo;
            newrequire.userequire = false;
            list.Add(newrequire);

            newrequire = new requirement();
            newrequire.requirename = "土部首不包含";
            newrequire.style = 0;
            newrequire.operatestyle = 22;
            newrequire.require_info1 = localdict.tu;
            newrequire.userequire = false;
            list.Add(newrequire);

            newrequire = new requirement();
            // The four 屏蔽使用 entries take the consecutive operatestyle values 18 to 21. When
            // enabled, they appear in showuselist by name only.
            newrequire.requirename = "屏蔽常用名";
            newrequire.style = 0;
            newrequire.operatestyle = 18;
            newrequire.userequire = false;
            list.Add(newrequire);

            newrequire = new requirement();
            newrequire.requirename = "屏蔽使用较多";
            newrequire.style = 0;
            newrequire.operatestyle = 19;
            newrequire.userequire = false;
            list.Add(newrequire);

            newrequire = new requirement();
            newrequire.requirename = "屏蔽使用一般";
            newrequire.style = 0;
            newrequire.operatestyle = 20;
            newrequire.userequire = false;
            list.Add(newrequire);

            newrequire = new requirement();
            newrequire.requirename = "屏蔽使用较少";
            newrequire.style = 0;
            newrequire.operatestyle = 21;
            newrequire.userequire = false;
            list.Add(newrequire);

            newrequire = new requirement();
            // The 首字 and 次字 entries come in pairs with equal operatestyle, 1 for 笔画 and 3 for 部首,
            // and differ only in style.
            newrequire.requirename = "首字锁定笔画";
            newrequire.style = 1;
            newrequire.operatestyle = 1;
            newrequire.userequire = false;
            list.Add(newrequire);

            newrequire = new requirement();
            newrequire.requirename = "次字锁定笔画";
            newrequire.style = 2;
            newrequire.operatestyle = 1;
            newrequire.userequire = false;
            list.Add(newrequire);

            newrequire = new requirement();
            newrequire.requirename = "首字锁定部首";
            newrequire.style = 1;
            newrequire.operatestyle = 3;
            newrequire.userequire = false;
            list.Add(newrequire);

            newrequire = new requirement();
            newrequire.requirename = "次字锁定部首";
            newrequire.style = 2;
            newrequire.operatestyle = 3;
            newrequire.userequire = false;
            list.Add(newrequire);

            newrequire = new requirement();
            newrequire.requirename = "只选通用名字";
            newrequire.style = 0;
            newrequire.operatestyle = 26;
            newrequire.userequire = false;
            list.Add(newrequire);

            newrequire = new requirement();
            newrequire.requirename = "屏蔽有缺陷的";
            newrequire.style = 0;
            newrequire.operatestyle = 27;
            newrequire.userequire = true;
            list.Add(newrequire);

            newrequire = new requirement();
            // The wish entries share operatestyle 13 but are created without require_info1.
            newrequire.requirename = "祝福平安顺利";
            newrequire.style = 0;
            newrequire.operatestyle = 13;
            newrequire.userequire = false;
            list.Add(newrequire);

            newrequire = new requirement();
            newrequire.requirename = "祝福聪明好学";
            newrequire.style = 0;
            newrequire.operatestyle = 13;
            newrequire.userequire = false;
            list.Add(newrequire);

            newrequire = new requirement();
            // The slash is part of the name, so change() must be given 英俊/美丽 exactly to reach this
            // entry.
            newrequire.requirename = "英俊/美丽";
            newrequire.style = 0;
            newrequire.operatestyle = 13;
            newrequire.userequire = false;
            list.Add(newrequire);

            newrequire = new requirement();
            newrequire.requirename = "身体健康";
            newrequire.style = 0;
            newrequire.operatestyle = 13;
            newrequire.userequire = false;
            list.Add(newrequire);

            newrequire = new requirement();
            newrequire.requirename = "为人正直";
            newrequire.style = 0;
            newrequire.operatestyle = 13;
            newrequire.userequire = false;
            list.Add(newrequire);

            newrequire = new requirement();
            newrequire.requirename = "事业有成";
            newrequire.style = 0;
            newrequire.operatestyle = 13;
            newrequire.userequire = false;
            list.Add(newrequire);

            newrequire = new requirement();
            newrequire.requirename = "官运亨通";
            newrequire.style = 0;
            newrequire.operatestyle = 13;
            newrequire.userequire = false;
            list.Add(newrequire);

            newrequire = new requirement();
            newrequire.requirename = "坚强有志";
            newrequire.style = 0;
            newrequire.operatestyle = 13;
            newrequire.userequire = false;
            list.Add(newrequire);

            newrequire = new requirement();
            newrequire.requirename = "财运滚滚";
            newrequire.style = 0;
            newrequire.operatestyle = 13;
            newrequire.userequire = false;
            list.Add(newrequire);

            newrequire = new requirement();
            newrequire.requirename = "乐观活泼";
            newrequire.style = 0;
            newrequire.operatestyle = 13;
            newrequire.userequire = false;
            list.Add(newrequire);

            newrequire = new requirement();
            newrequire.requirename = "不喜字列表";
            newrequire.style = 0;
            // 不喜字列表 shares operatestyle 22 with 不包含字 but is a separate entry. It holds no
            // characters until the six-argument change() supplies require_info1, and showuselist
            // lists it by name only.
            newrequire.operatestyle = 22;
            newrequire.userequire = false;
            // This last Add leaves 46 entries, of which only 坏名声屏蔽 and 屏蔽有缺陷的 are enabled. All
            // names are distinct, so change() can reach each one.
            list.Add(newrequire);
        }

        /// <summary>
        /// Appends without checking names, so a duplicate name is never reached by change(), which
        /// stops at the first match.
        /// </summary>
        public void add(requirement single)
        {
            // The entry goes after all 46 built-in ones, so selectname tests it last. It must not
            // be null, since every loop here reads each entry's fields.
            list.Add(single);
        }

        /// <summary>
        /// Overwrites every field of the first entry named name; returns false and adds nothing
        /// when no entry has that name.
        /// </summary>
        public bool change(string name, bool use, int style, int operatestyle, string info1, string info2)
        {
            // Names are matched with ordinal, case-sensitive string equality, scanning the entries
            // one by one from the start.
            foreach(requirement item in list)
            {
                if (item.requirename==name)
                {
                    // All five fields are replaced, so to keep an entry's built-in character set
                    // the caller must pass it back as info1. For example, change("金部首包含", true, 0,
                    // 13, null, null) leaves that entry with no characters.
                    item.userequire = use;
                    item.style = style;
                    item.operatestyle = operatestyle;
                    item.require_info1 = info1;
                    item.require_info2 = info2;
                    return true;
                }
            }
            // No entry is created for an unknown name, so the false result is the only sign the
            // call did nothing.
            return false;
        }

        /// <summary>
        /// Only toggles userequire, keeping style, operatestyle and info of the first matching
        /// entry.
        /// </summary>
        public bool change(string name, bool use)
        {
            foreach(requirement item in list)
            {
                if (item.requirename == name)
                {
                    // Example: change("屏蔽常用名", true) enables that entry with its constructor
                    // operatestyle of 18 still in place.
                    item.userequire = use;
                    return true;
                }
            }
            // The same false-on-unknown-name rule as the six-argument overload applies here.
            return false;
        }

        /// <summary>
        /// 按照名字列表中的强制条件选择名字
        /// </summary>
        /// <param name="singlename">待判断的名字</param>
        /// <param name="localdict">字典</param>
        /// <returns>按照强制条件选择之后的结果</returns>
        public bool selectname(selectname singlename,dictlist localdict)
        {
            // A name passes only if every enabled condition accepts it; the loop stops at the
            // first rejection, and with no condition enabled every name passes.
            foreach (requirement item in list)
            {
                if (item.userequire == false) continue;
                // The same changesound object is handed to every entry for every candidate; it is
                // not recreated per name or per entry.
                if (item.selectname(singlename,localdict,changesound) == false)
                    return false;
            }
            // Example: with only the two default entries enabled, a name passes when both of their
            // selectname calls return true.
            return true;
        }
    }
}
