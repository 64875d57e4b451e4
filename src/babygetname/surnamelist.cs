/*
 * Builds three fixed surname tables in their constructors and answers lookups against them.
 * surnamelist keeps single and compound surnames in one ordered list and splits a full name into
 * surname and a one- or two-character given name by taking the first entry that is a prefix with
 * the right remainder. commonsurnamelist is an ordered list whose positions namepublicity uses
 * both to build its full names and as byte positions in saved data. surnamenumlist maps surnames
 * to integers read through getnum. The classes share no state; each instance fills its own
 * collection in its constructor, so queries see the full table once construction returns.
 */
using System;
using System.Collections.Generic;


namespace babygetname
{
    /// <summary>
    /// Full surname list, with single and compound entries mixed. List order matters: iftotalname
    /// and getname(string) take the first entry that fits, and getname(int) returns entries by
    /// index.
    /// </summary>
    public class surnamelist
    {
        /// <summary>
        /// This list is public and can be changed. Adding, removing or reordering entries after
        /// construction changes matching and index lookups for every caller using this instance.
        /// </summary>
        public List<string> surname = new List<string>();

        /// <summary>
        /// An entry's index is its position in this sequence. Some entries are two characters long,
        /// so a full name can start with more than one entry, and the earlier entry is tried first.
        /// </summary>
        public surnamelist()
        {
            // Index 0 here is 赵, while commonsurnamelist starts with 李, so an index from one class
            // does not name the same surname in the other; getname(0) on this class returns 赵.
            surname.Add("赵");
            surname.Add("钱");
            surname.Add("孙");
            surname.Add("李");
            surname.Add("周");
            surname.Add("吴");
            surname.Add("郑");
            surname.Add("王");
            surname.Add("冯");
            surname.Add("陈");
            surname.Add("褚");
            surname.Add("卫");
            surname.Add("蒋");
            surname.Add("沈");
            surname.Add("韩");
            surname.Add("杨");
            surname.Add("朱");
            surname.Add("秦");
            surname.Add("尤");
            surname.Add("许");
            surname.Add("何");
            surname.Add("吕");
            surname.Add("施");
            surname.Add("张");
            surname.Add("孔");
            surname.Add("曹");
            surname.Add("严");
            surname.Add("华");
            surname.Add("金");
            surname.Add("魏");
            surname.Add("陶");
            surname.Add("姜");
            surname.Add("戚");
            surname.Add("谢");
            surname.Add("邹");
            surname.Add("喻");
            surname.Add("柏");
            surname.Add("水");
            surname.Add("窦");
            surname.Add("章");
            surname.Add("云");
            surname.Add("苏");
            surname.Add("潘");
            surname.Add("葛");
            surname.Add("奚");
            surname.Add("范");
            surname.Add("彭");
            surname.Add("郎");
            surname.Add("鲁");
            surname.Add("韦");
            surname.Add("昌");
            surname.Add("马");
            surname.Add("苗");
            surname.Add("凤");
            surname.Add("花");
            surname.Add("方");
            surname.Add("俞");
            surname.Add("任");
            surname.Add("袁");
            surname.Add("柳");
            surname.Add("酆");
            surname.Add("鲍");
            surname.Add("史");
            surname.Add("唐");
            surname.Add("费");
            surname.Add("廉");
            surname.Add("岑");
            surname.Add("薛");
            surname.Add("雷");
            surname.Add("贺");
            surname.Add("倪");
            surname.Add("汤");
            surname.Add("滕");
            surname.Add("殷");
            surname.Add("罗");
            surname.Add("毕");
            surname.Add("郝");
            surname.Add("邬");
            surname.Add("安");
            surname.Add("常");
            surname.Add("乐");
            surname.Add("于");
            surname.Add("时");
            surname.Add("傅");
            surname.Add("皮");
            surname.Add("卞");
            surname.Add("齐");
            surname.Add("康");
            surname.Add("伍");
            surname.Add("余");
            surname.Add("元");
            surname.Add("卜");
            surname.Add("顾");
            surname.Add("孟");
            surname.Add("平");
            surname.Add("黄");
            surname.Add("和");
            surname.Add("穆");
            surname.Add("萧");
            surname.Add("尹");
            surname.Add("姚");
            surname.Add("邵");
            surname.Add("湛");
            surname.Add("汪");
            surname.Add("祁");
            surname.Add("毛");
            surname.Add("禹");
            surname.Add("狄");
            surname.Add("米");
            surname.Add("贝");
            surname.Add("明");
            surname.Add("臧");
            surname.Add("计");
            surname.Add("伏");
            surname.Add("成");
            surname.Add("戴");
            surname.Add("谈");
            surname.Add("宋");
            surname.Add("茅");
            surname.Add("庞");
            surname.Add("熊");
            surname.Add("纪");
            surname.Add("舒");
            surname.Add("屈");
            surname.Add("项");
            surname.Add("祝");
            surname.Add("董");
            surname.Add("梁");
            surname.Add("杜");
            surname.Add("阮");
            surname.Add("蓝");
            surname.Add("闵");
            surname.Add("席");
            surname.Add("季");
            surname.Add("麻");
            surname.Add("强");
            surname.Add("贾");
            surname.Add("路");
            surname.Add("娄");
            surname.Add("危");
            surname.Add("江");
            surname.Add("童");
            surname.Add("颜");
            surname.Add("郭");
            surname.Add("梅");
            surname.Add("盛");
            surname.Add("林");
            surname.Add("刁");
            surname.Add("钟");
            surname.Add("徐");
            surname.Add("邱");
            surname.Add("骆");
            surname.Add("高");
            surname.Add("夏");
            surname.Add("蔡");
            surname.Add("田");
            surname.Add("樊");
            surname.Add("胡");
            surname.Add("凌");
            surname.Add("霍");
            surname.Add("虞");
            surname.Add("万");
            surname.Add("支");
            surname.Add("柯");
            surname.Add("昝");
            surname.Add("管");
            surname.Add("卢");
            surname.Add("莫");
            surname.Add("经");
            surname.Add("房");
            surname.Add("裘");
            surname.Add("缪");
            surname.Add("干");
            surname.Add("解");
            surname.Add("应");
            surname.Add("宗");
            surname.Add("丁");
            surname.Add("宣");
            surname.Add("贲");
            surname.Add("邓");
            surname.Add("郁");
            surname.Add("单");
            surname.Add("杭");
            surname.Add("洪");
            surname.Add("包");
            // 诸 is tested before the compound 诸葛 near the end of the list. For the three-character
            // 诸葛亮, 诸 leaves two characters and getname returns 葛亮. For a four-character 诸葛文华, 诸
            // leaves three and is skipped, so 诸葛 supplies the match and getname returns 文华.
            surname.Add("诸");
            surname.Add("左");
            surname.Add("石");
            surname.Add("崔");
            surname.Add("吉");
            surname.Add("钮");
            surname.Add("龚");
            surname.Add("程");
            surname.Add("嵇");
            surname.Add("邢");
            surname.Add("滑");
            surname.Add("裴");
            surname.Add("陆");
            surname.Add("荣");
            surname.Add("翁");
            surname.Add("荀");
            surname.Add("羊");
            surname.Add("於");
            surname.Add("惠");
            surname.Add("甄");
            surname.Add("曲");
            surname.Add("家");
            surname.Add("封");
            surname.Add("芮");
            surname.Add("羿");
            surname.Add("储");
            surname.Add("靳");
            surname.Add("汲");
            surname.Add("邴");
            surname.Add("糜");
            surname.Add("松");
            surname.Add("井");
            surname.Add("段");
            surname.Add("富");
            surname.Add("巫");
            surname.Add("乌");
            surname.Add("焦");
            surname.Add("巴");
            surname.Add("弓");
            surname.Add("牧");
            surname.Add("隗");
            surname.Add("山");
            surname.Add("谷");
            surname.Add("车");
            surname.Add("侯");
            surname.Add("宓");
            surname.Add("蓬");
            surname.Add("全");
            surname.Add("郗");
            surname.Add("班");
            surname.Add("仰");
            surname.Add("秋");
            // 仲 sits ahead of 仲孙, so 仲孙 is reached only for four-character names: 仲孙文华 is rejected
            // by 仲 (three left) and accepted by 仲孙 with given name 文华.
            surname.Add("仲");
            surname.Add("伊");
            surname.Add("宫");
            surname.Add("宁");
            surname.Add("仇");
            surname.Add("栾");
            surname.Add("暴");
            surname.Add("甘");
            surname.Add("钭");
            surname.Add("厉");
            surname.Add("戎");
            surname.Add("祖");
            surname.Add("武");
            surname.Add("符");
            surname.Add("刘");
            surname.Add("景");
            surname.Add("詹");
            surname.Add("束");
            surname.Add("龙");
            surname.Add("叶");
            surname.Add("幸");
            // This single entry is tested before four compounds further down: 司马, 司徒, 司空 and 司寇.
            // It also lets the two-character string 司马 pass on its own: 司 leaves one character, so
            // iftotalname("司马") is true and getname returns 马.
            surname.Add("司");
            surname.Add("韶");
            surname.Add("郜");
            surname.Add("黎");
            surname.Add("蓟");
            surname.Add("薄");
            surname.Add("印");
            surname.Add("宿");
            surname.Add("白");
            surname.Add("怀");
            surname.Add("蒲");
            surname.Add("台");
            surname.Add("丛");
            surname.Add("鄂");
            surname.Add("索");
            surname.Add("咸");
            surname.Add("籍");
            surname.Add("赖");
            surname.Add("卓");
            surname.Add("蔺");
            surname.Add("屠");
            surname.Add("蒙");
            surname.Add("池");
            surname.Add("乔");
            surname.Add("阴");
            surname.Add("郁");
            surname.Add("胥");
            surname.Add("能");
            surname.Add("苍");
            surname.Add("双");
            surname.Add("闻");
            surname.Add("莘");
            surname.Add("党");
            surname.Add("翟");
            surname.Add("谭");
            surname.Add("贡");
            surname.Add("劳");
            surname.Add("逄");
            surname.Add("姬");
            surname.Add("申");
            surname.Add("扶");
            surname.Add("堵");
            surname.Add("冉");
            surname.Add("宰");
            surname.Add("郦");
            surname.Add("雍");
            surname.Add("却");
            surname.Add("璩");
            surname.Add("桑");
            surname.Add("桂");
            surname.Add("濮");
            surname.Add("牛");
            surname.Add("寿");
            surname.Add("通");
            surname.Add("边");
            surname.Add("扈");
            surname.Add("燕");
            surname.Add("冀");
            surname.Add("郏");
            surname.Add("浦");
            surname.Add("尚");
            surname.Add("农");
            surname.Add("温");
            surname.Add("别");
            surname.Add("庄");
            surname.Add("晏");
            surname.Add("柴");
            surname.Add("瞿");
            surname.Add("阎");
            surname.Add("充");
            surname.Add("慕");
            surname.Add("连");
            surname.Add("茹");
            surname.Add("习");
            surname.Add("宦");
            surname.Add("艾");
            surname.Add("鱼");
            surname.Add("容");
            surname.Add("向");
            surname.Add("古");
            surname.Add("易");
            surname.Add("慎");
            surname.Add("戈");
            surname.Add("廖");
            surname.Add("庚");
            surname.Add("终");
            surname.Add("暨");
            surname.Add("居");
            surname.Add("衡");
            surname.Add("步");
            surname.Add("都");
            surname.Add("耿");
            surname.Add("满");
            surname.Add("弘");
            surname.Add("匡");
            surname.Add("国");
            surname.Add("文");
            surname.Add("寇");
            surname.Add("广");
            surname.Add("禄");
            surname.Add("阙");
            // 东 is matched before 东方, 东郭 and 东门 further down. A two-character input such as 东方
            // therefore passes through this entry with given name 方, and 东方明 gives 方明 rather than
            // 明.
            surname.Add("东");
            surname.Add("殴");
            surname.Add("殳");
            surname.Add("沃");
            surname.Add("利");
            surname.Add("蔚");
            surname.Add("越");
            surname.Add("夔");
            surname.Add("隆");
            surname.Add("师");
            surname.Add("巩");
            surname.Add("厍");
            surname.Add("聂");
            surname.Add("晁");
            surname.Add("勾");
            surname.Add("敖");
            surname.Add("融");
            surname.Add("冷");
            surname.Add("訾");
            surname.Add("辛");
            surname.Add("阚");
            surname.Add("那");
            surname.Add("简");
            surname.Add("饶");
            surname.Add("空");
            surname.Add("曾");
            surname.Add("毋");
            surname.Add("沙");
            surname.Add("乜");
            surname.Add("养");
            surname.Add("鞠");
            surname.Add("须");
            surname.Add("丰");
            surname.Add("巢");
            surname.Add("关");
            surname.Add("蒯");
            surname.Add("相");
            surname.Add("查");
            surname.Add("后");
            surname.Add("荆");
            surname.Add("红");
            surname.Add("游");
            surname.Add("竺");
            surname.Add("权逯");
            surname.Add("盖益");
            surname.Add("桓");
            // 公 comes before 公羊, 公冶, 公孙, 公西 and 公良, so each of those compounds is reached only
            // when 公 leaves three characters, as in 公孙文华, where getname returns 文华.
            surname.Add("公");
            // 万 appears earlier in the list, so this compound can only match a four-character
            // name: for 万俟文华, 万 leaves three characters and is skipped, then 万俟 leaves two and
            // getname returns 文华.
            surname.Add("万俟");
            // Several compound surnames below, such as 司马 and 夏侯, share their first character with
            // a single-character entry placed earlier (司, 夏). That earlier entry is tested first.
            surname.Add("司马");
            // A four-character name starting with a compound resolves the same way whatever single
            // entries precede it, because any single entry leaves three characters and is
            // rejected: 上官文华 gives 文华. A five-character name is rejected by every entry.
            surname.Add("上官");
            surname.Add("欧阳");
            surname.Add("夏侯");
            surname.Add("诸葛");
            surname.Add("闻人");
            surname.Add("东方");
            surname.Add("赫连");
            surname.Add("皇甫");
            surname.Add("尉迟");
            surname.Add("公羊");
            surname.Add("澹台");
            surname.Add("公冶");
            surname.Add("宗政");
            surname.Add("濮阳");
            surname.Add("淳于");
            surname.Add("单于");
            surname.Add("太叔");
            surname.Add("申屠");
            surname.Add("公孙");
            surname.Add("仲孙");
            surname.Add("轩辕");
            surname.Add("令狐");
            surname.Add("钟离");
            surname.Add("宇文");
            surname.Add("长孙");
            surname.Add("慕容");
            surname.Add("鲜于");
            surname.Add("闾丘");
            surname.Add("司徒");
            surname.Add("司空");
            surname.Add("亓官");
            surname.Add("司寇");
            // Two entries can both be prefixes of one name only if they share a first character,
            // so the position of a single entry such as 仉 among the compounds affects results only
            // relative to entries that begin with the same character.
            surname.Add("仉");
            surname.Add("督");
            surname.Add("子车");
            surname.Add("颛孙");
            surname.Add("端木");
            surname.Add("巫马");
            surname.Add("公西");
            surname.Add("漆雕");
            surname.Add("乐正");
            surname.Add("壤驷");
            surname.Add("公良");
            surname.Add("拓跋");
            surname.Add("夹谷");
            surname.Add("宰父");
            surname.Add("谷粱");
            surname.Add("晋");
            surname.Add("楚");
            surname.Add("闫");
            surname.Add("法");
            surname.Add("汝");
            surname.Add("鄢");
            surname.Add("涂");
            surname.Add("钦");
            // 段 appears much earlier, so for 段干明明 the entry 段 leaves three characters and is
            // skipped, and this entry leaves two, giving the given name 明明.
            surname.Add("段干");
            surname.Add("百里");
            surname.Add("东郭");
            surname.Add("南门");
            surname.Add("呼延");
            surname.Add("归海");
            surname.Add("羊舌");
            surname.Add("微生");
            surname.Add("岳");
            surname.Add("帅");
            surname.Add("缑");
            surname.Add("亢");
            surname.Add("况");
            surname.Add("郈");
            surname.Add("有");
            surname.Add("琴");
            // 梁 is earlier in the list; 梁丘文华 falls through 梁 (three left) and matches here with
            // given name 文华, while 梁丘明 stops at 梁 with given name 丘明.
            surname.Add("梁丘");
            surname.Add("左丘");
            surname.Add("东门");
            surname.Add("西门");
            surname.Add("商");
            surname.Add("牟");
            surname.Add("佘");
            surname.Add("佴");
            surname.Add("伯");
            surname.Add("赏");
            surname.Add("南宫");
            surname.Add("墨");
            surname.Add("哈");
            surname.Add("谯");
            surname.Add("笪");
            surname.Add("年");
            surname.Add("爱");
            surname.Add("阳");
            surname.Add("佟");
            surname.Add("肖");
            // Last entry, at index Count-1, so getname(surname.Count - 1) returns 梦 and
            // getname(surname.Count) returns "".
            surname.Add("梦");

        }
        /// <summary>
        /// Returns true when some entry is a prefix of totalname and exactly one or two characters
        /// remain after it. For example, "张三丰" has length 3 and 张 has length 1, so 2 remain and the
        /// result is true. "张" alone leaves 0 and gives false. An empty string matches no entry and
        /// gives false. A null argument throws.
        /// </summary>
        public bool iftotalname(string totalname)
        {
            // Every entry is one or two characters, so only inputs of two to four characters can
            // pass: a two-character name needs a single entry, a four-character name needs a
            // compound, and five or more characters leave at least three after any entry.
            int tempint;

            // The scan runs in list order and stops at the first accepted entry; a name that
            // matches nothing walks every entry before returning false.
            foreach (string str in surname)
            {
                // String.IndexOf(string) compares using the current culture. A result of 0 means
                // the entry is a prefix of the name.
                if (totalname.IndexOf(str) == 0)
                {
                    // Lengths count UTF-16 code units. Every entry here is a single unit per
                    // character, so this is the number of characters left for the given name as
                    // long as the input has no surrogate pairs.
                    tempint = totalname.Length - str.Length;
                    // Given names must be one or two characters. If this entry leaves another
                    // length, the loop moves on, so a later compound entry can still match. For
                    // example, in "司马相如", 司 leaves 3 and is rejected, while 司马 leaves 2 and is
                    // accepted.
                    if (tempint == 1 || tempint == 2)
                    {
                        // Returning here means later entries are never examined, and the caller is
                        // not told which entry matched; getname repeats the same scan to recover
                        // the given-name part.
                        return true;
                    }

                }
            }
            // Reached when no entry is a prefix or every prefix left zero or three or more
            // characters. For example 司马文华明 has five characters: 司 leaves four and 司马 leaves
            // three, so the result is false.
            return false;
        }
        /// <summary>
        /// Applies the same rule as iftotalname and returns only the given-name part. "司马相如" gives
        /// "相如". "司马懿" gives "马懿", because 司 comes first in the list and already leaves two
        /// characters. A matched given name is never empty, so "" always means no entry matched.
        /// </summary>
        public string getname(string totalname)
        {
            // Uses the same loop and test as iftotalname, so for any non-null input iftotalname
            // returns true exactly when this returns a non-empty string, and both throw on null.
            int tempint;

            foreach (string str in surname)
            {
                // Same culture-aware prefix test as in iftotalname; calling IndexOf on a null
                // totalname throws NullReferenceException.
                if (totalname.IndexOf(str) == 0)
                {
                    // For 上官文华 this is 4 minus 2, giving 2; for 司马懿 the earlier entry 司 gives 3
                    // minus 1, also 2, which is why the shorter surname wins there.
                    tempint = totalname.Length - str.Length;
                    // Refusing a remainder of 0, where the input is exactly an entry, is what
                    // keeps the returned given name from ever being empty.
                    if (tempint == 1 || tempint == 2)
                    {
                        // Remove returns a new string without the surname prefix; totalname itself
                        // is unchanged.
                        return totalname.Remove(0, str.Length);

                    }

                }
            }
            // An empty input also ends here, since no non-empty entry is a prefix of an empty
            // string, so callers can test for "" without calling iftotalname first.
            return "";
        }


        /// <summary>
        /// Returns the entry at pos in list order. Any index outside 0..Count-1, including a
        /// negative one, gives "".
        /// </summary>
        public string getname(int pos)
        {
            // Checking both bounds keeps List's indexer from throwing ArgumentOutOfRangeException,
            // so getname(-1) and getname(surname.Count) both return "". The result reflects the
            // list as it is now, including entries callers added or removed.
            if (pos >= 0 && pos < surname.Count)
                return surname[pos];
            else
                return "";
        }

        /// <summary>
        /// Uses exact whole-string equality. "司马" is found, but "司马相如" or a surname with
        /// surrounding spaces is not.
        /// </summary>
        public bool checkcontain(string i)
        {
            // Linear scan over every entry, returning on the first equal one, so a surname listed
            // more than once still gives a single true.
            foreach (string str in surname)
            {
                // String == compares ordinally and is false against null, so checkcontain(null)
                // returns false instead of throwing, unlike iftotalname and getname, which use
                // culture-aware IndexOf and throw on null.
                if (str == i)
                    return true;
            }
            // An empty string also ends here, since no entry is empty.
            return false;

        }


    }
    /// <summary>
    /// 最常见姓氏列表
    /// </summary>
    public class commonsurnamelist
    {
        /// <summary>
        /// The order of this list defines the byte layout that namepublicity saves: byte k belongs
        /// to surname[k]. Reordering, inserting or deleting entries changes the meaning of
        /// already-saved data. Appending at the end keeps existing indices valid.
        /// </summary>
        public List<string> surname = new List<string>();

        /// <summary>
        /// Adds 256 entries, so namepublicity builds 256 full names and saves 256 packed bytes.
        /// </summary>
        public commonsurnamelist()
        {
            // Index 0: namepublicity builds 李 followed by the given name first and stores its
            // packed scores in byte 0 of the saved totalnamelist field.
            surname.Add("李");
            surname.Add("王");
            surname.Add("张");
            surname.Add("刘");
            surname.Add("陈");
            surname.Add("杨");
            surname.Add("赵");
            surname.Add("黄");
            surname.Add("周");
            surname.Add("吴");
            surname.Add("徐");
            surname.Add("孙");
            surname.Add("胡");
            surname.Add("朱");
            surname.Add("高");
            surname.Add("林");
            surname.Add("何");
            surname.Add("郭");
            surname.Add("马");
            surname.Add("罗");
            surname.Add("梁");
            surname.Add("宋");
            surname.Add("郑");
            surname.Add("谢");
            surname.Add("韩");
            surname.Add("唐");
            surname.Add("冯");
            surname.Add("于");
            surname.Add("董");
            surname.Add("萧");
            surname.Add("程");
            surname.Add("曹");
            surname.Add("袁");
            surname.Add("邓");
            surname.Add("许");
            surname.Add("傅");
            surname.Add("沈");
            surname.Add("曾");
            surname.Add("彭");
            surname.Add("吕");
            surname.Add("苏");
            surname.Add("卢");
            surname.Add("蒋");
            surname.Add("蔡");
            surname.Add("贾");
            surname.Add("丁");
            surname.Add("魏");
            surname.Add("薛");
            surname.Add("叶");
            surname.Add("阎");
            surname.Add("余");
            surname.Add("潘");
            surname.Add("杜");
            surname.Add("戴");
            surname.Add("夏");
            surname.Add("钟");
            surname.Add("汪");
            surname.Add("田");
            surname.Add("任");
            surname.Add("姜");
            surname.Add("范");
            surname.Add("方");
            surname.Add("石");
            surname.Add("姚");
            surname.Add("谭");
            surname.Add("盛");
            surname.Add("邹");
            surname.Add("熊");
            surname.Add("金");
            surname.Add("陆");
            surname.Add("郝");
            surname.Add("孔");
            surname.Add("白");
            surname.Add("崔");
            surname.Add("康");
            surname.Add("毛");
            surname.Add("邱");
            surname.Add("秦");
            surname.Add("江");
            surname.Add("史");
            surname.Add("顾");
            surname.Add("侯");
            surname.Add("邵");
            surname.Add("孟");
            surname.Add("龙");
            surname.Add("万");
            surname.Add("段");
            surname.Add("章");
            surname.Add("钱");
            surname.Add("汤");
            surname.Add("尹");
            surname.Add("黎");
            surname.Add("易");
            surname.Add("常");
            surname.Add("武");
            surname.Add("乔");
            surname.Add("贺");
            surname.Add("赖");
            surname.Add("龚");
            surname.Add("文");
            surname.Add("庞");
            surname.Add("樊");
            surname.Add("兰");
            surname.Add("殷");
            surname.Add("施");
            surname.Add("陶");
            surname.Add("洪");
            surname.Add("翟");
            surname.Add("安");
            surname.Add("顔");
            surname.Add("倪");
            surname.Add("严");
            surname.Add("牛");
            surname.Add("温");
            surname.Add("芦");
            surname.Add("季");
            surname.Add("俞");
            surname.Add("章");
            surname.Add("鲁");
            surname.Add("葛");
            surname.Add("伍");
            surname.Add("韦");
            surname.Add("申");
            surname.Add("尤");
            surname.Add("毕");
            surname.Add("聂");
            surname.Add("丛");
            surname.Add("焦");
            surname.Add("向");
            surname.Add("柳");
            surname.Add("邢");
            surname.Add("路");
            surname.Add("岳");
            surname.Add("齐");
            surname.Add("沿");
            surname.Add("梅");
            surname.Add("莫");
            surname.Add("庄");
            surname.Add("辛");
            surname.Add("管");
            surname.Add("祝");
            surname.Add("左");
            surname.Add("涂");
            surname.Add("谷");
            surname.Add("祁");
            surname.Add("时");
            surname.Add("舒");
            surname.Add("耿");
            surname.Add("牟");
            surname.Add("蔔");
            surname.Add("路");
            surname.Add("詹");
            surname.Add("关");
            surname.Add("苗");
            surname.Add("凌");
            surname.Add("费");
            surname.Add("纪");
            surname.Add("靳");
            surname.Add("盛");
            surname.Add("童");
            // Index 160, a separate entry from the compound 欧阳 at index 191, so namepublicity
            // builds and scores both 欧 plus the given name and 欧阳 plus the given name.
            surname.Add("欧");
            surname.Add("甄");
            surname.Add("项");
            surname.Add("曲");
            surname.Add("成");
            surname.Add("游");
            surname.Add("阳");
            surname.Add("裴");
            surname.Add("席");
            surname.Add("卫");
            surname.Add("查");
            surname.Add("屈");
            surname.Add("鲍");
            surname.Add("位");
            surname.Add("覃");
            surname.Add("霍");
            surname.Add("翁");
            surname.Add("隋");
            surname.Add("植");
            surname.Add("甘");
            surname.Add("景");
            surname.Add("薄");
            surname.Add("单");
            surname.Add("包");
            surname.Add("司");
            surname.Add("柏");
            surname.Add("甯");
            surname.Add("柯");
            surname.Add("阮");
            surname.Add("桂");
            surname.Add("闵");
            // The only two-character entry in this list, at index 191; the full name namepublicity
            // builds from it is one character longer than those around it.
            surname.Add("欧阳");
            surname.Add("解");
            surname.Add("强");
            surname.Add("柴");
            surname.Add("华");
            surname.Add("车");
            surname.Add("冉");
            surname.Add("房");
            surname.Add("边");
            surname.Add("辜");
            surname.Add("吉");
            surname.Add("饶");
            surname.Add("刁");
            surname.Add("瞿");
            surname.Add("戚");
            surname.Add("丘");
            surname.Add("古");
            surname.Add("米");
            surname.Add("池");
            surname.Add("滕");
            surname.Add("晋");
            surname.Add("苑");
            surname.Add("邬");
            surname.Add("臧");
            surname.Add("畅");
            surname.Add("宫");
            surname.Add("来");
            surname.Add("嵺");
            surname.Add("苟");
            surname.Add("全");
            surname.Add("褚");
            surname.Add("廉");
            surname.Add("简");
            surname.Add("娄");
            surname.Add("盖");
            surname.Add("符");
            surname.Add("奚");
            surname.Add("木");
            surname.Add("穆");
            surname.Add("党");
            surname.Add("燕");
            surname.Add("郎");
            surname.Add("邸");
            surname.Add("冀");
            surname.Add("谈");
            surname.Add("姬");
            surname.Add("屠");
            surname.Add("连");
            surname.Add("郜");
            surname.Add("晏");
            surname.Add("窻");
            surname.Add("郁");
            surname.Add("商");
            surname.Add("蒙");
            surname.Add("计");
            surname.Add("喻");
            surname.Add("揭");
            surname.Add("窦");
            surname.Add("迟");
            surname.Add("宇");
            surname.Add("敖");
            surname.Add("糜");
            surname.Add("鄢");
            surname.Add("冷");
            // Last entry, index 255. Appending after it gives index 256; data saved earlier has
            // only 256 bytes, and init loops over the saved bytes, so it simply builds fewer
            // entries than the list holds.
            surname.Add("卓");
        }

    }

    /// <summary>
    /// 姓氏分布
    /// </summary>
    public class surnamenumlist
    {
        /// <summary>
        /// Maps a surname to an integer count. String keys use the default ordinal comparer, so a
        /// key must match the surname character for character.
        /// </summary>
        public Dictionary<string, int> list = new Dictionary<string, int>();
        /// <summary>
        /// Dictionary.Add throws ArgumentException on a repeated key, so adding a surname that is
        /// already present makes every construction fail. Entries are added in non-increasing count
        /// order; code should not rely on the dictionary enumerating them in that order.
        /// </summary>
        public surnamenumlist()
        {
            // The first and largest value in the table; getnum("李") returns 794.
            list.Add("李", 794);
            list.Add("王", 741);
            list.Add("张", 707);
            list.Add("刘", 540);
            list.Add("陈", 453);
            list.Add("杨", 308);
            list.Add("赵", 229);
            list.Add("黄", 226);
            list.Add("周", 225);
            list.Add("吴", 200);
            list.Add("徐", 170);
            list.Add("孙", 154);
            list.Add("胡", 131);
            list.Add("朱", 126);
            list.Add("高", 121);
            list.Add("林", 118);
            list.Add("何", 117);
            list.Add("郭", 115);
            list.Add("马", 100);
            list.Add("罗", 86);
            list.Add("梁", 84);
            list.Add("宋", 81);
            list.Add("郑", 78);
            list.Add("谢", 72);
            list.Add("韩", 68);
            list.Add("唐", 65);
            list.Add("冯", 64);
            list.Add("于", 62);
            list.Add("董", 61);
            list.Add("萧", 59);
            // 程 and 曹 share the value 57; ties are allowed because uniqueness is required only for
            // keys, and their relative order has no effect on lookups.
            list.Add("程", 57);
            list.Add("曹", 57);
            list.Add("袁", 54);
            list.Add("邓", 54);
            list.Add("许", 54);
            list.Add("傅", 51);
            list.Add("沈", 50);
            list.Add("曾", 50);
            list.Add("彭", 49);
            list.Add("吕", 47);
            list.Add("苏", 47);
            list.Add("卢", 47);
            list.Add("蒋", 47);
            list.Add("蔡", 46);
            list.Add("魏", 45);
            list.Add("贾", 42);
            list.Add("丁", 42);
            list.Add("薛", 42);
            list.Add("叶", 42);
            list.Add("阎", 41);
            list.Add("余", 41);
            list.Add("潘", 41);
            list.Add("杜", 40);
            list.Add("戴", 39);
            list.Add("夏", 39);
            list.Add("钟", 38);
            list.Add("汪", 37);
            list.Add("田", 37);
            list.Add("任", 37);
            list.Add("姜", 36);
            list.Add("范", 36);
            list.Add("方", 36);
            list.Add("石", 35);
            list.Add("姚", 35);
            list.Add("谭", 34);
            list.Add("廖", 34);
            list.Add("邹", 33);
            list.Add("熊", 32);
            list.Add("金", 32);
            list.Add("陆", 31);
            list.Add("郝", 30);
            list.Add("孔", 29);
            list.Add("白", 29);
            list.Add("崔", 28);
            list.Add("康", 28);
            list.Add("毛", 27);
            list.Add("邱", 27);
            list.Add("秦", 26);
            list.Add("江", 26);
            list.Add("史", 25);
            list.Add("顾", 25);
            list.Add("侯", 25);
            list.Add("邵", 24);
            list.Add("孟", 24);
            list.Add("龙", 24);
            list.Add("万", 24);
            list.Add("段", 23);
            list.Add("雷", 23);
            list.Add("钱", 22);
            list.Add("汤", 19);
            list.Add("尹", 19);
            list.Add("易", 19);
            list.Add("黎", 19);
            list.Add("常", 18);
            list.Add("武", 18);
            list.Add("乔", 18);
            list.Add("贺", 18);
            list.Add("赖", 18);
            list.Add("龚", 17);
            list.Add("文", 17);
            list.Add("庞", 16);
            list.Add("樊", 16);
            list.Add("兰", 16);
            list.Add("殷", 16);
            list.Add("施", 16);
            list.Add("陶", 16);
            list.Add("洪", 16);
            list.Add("翟", 15);
            list.Add("安", 15);
            list.Add("颜", 15);
            list.Add("倪", 15);
            list.Add("严", 15);
            list.Add("牛", 14);
            list.Add("温", 14);
            list.Add("芦", 14);
            list.Add("季", 14);
            list.Add("俞", 14);
            list.Add("章", 13);
            list.Add("鲁", 13);
            list.Add("葛", 13);
            list.Add("伍", 13);
            list.Add("韦", 13);
            list.Add("申", 13);
            list.Add("尤", 13);
            list.Add("毕", 12);
            list.Add("聂", 12);
            list.Add("丛", 12);
            list.Add("焦", 12);
            list.Add("向", 12);
            list.Add("柳", 12);
            list.Add("邢", 12);
            list.Add("骆", 11);
            list.Add("岳", 11);
            list.Add("齐", 11);
            list.Add("沿", 11);
            list.Add("梅", 11);
            list.Add("莫", 11);
            list.Add("庄", 11);
            list.Add("辛", 11);

            list.Add("管", 11);
            list.Add("祝", 10);
            list.Add("左", 10);
            list.Add("涂", 10);
            list.Add("谷", 10);
            list.Add("祁", 10);
            list.Add("时", 10);
            list.Add("舒", 10);
            list.Add("耿", 10);
            list.Add("牟", 10);
            list.Add("卜", 10);
            list.Add("路", 10);
            list.Add("詹", 10);
            list.Add("关", 10);
            list.Add("苗", 10);

            list.Add("凌", 9);
            list.Add("费", 9);
            list.Add("纪", 9);
            list.Add("靳", 9);
            list.Add("盛", 9);
            list.Add("童", 9);
            // 欧 and 欧阳 are separate keys: getnum("欧") returns 9 and getnum("欧阳") returns 7, and
            // neither lookup falls back to the other.
            list.Add("欧", 9);
            list.Add("甄", 9);
            list.Add("项", 9);
            list.Add("曲", 9);
            list.Add("成", 9);
            list.Add("游", 9);
            list.Add("阳", 9);
            list.Add("裴", 8);
            list.Add("席", 8);
            list.Add("卫", 8);
            list.Add("查", 8);
            list.Add("屈", 8);
            list.Add("鲍", 8);
            list.Add("位", 8);
            list.Add("覃", 8);
            list.Add("霍", 8);
            list.Add("翁", 8);
            list.Add("隋", 8);
            list.Add("植", 8);
            list.Add("甘", 8);
            list.Add("景", 8);
            list.Add("薄", 8);
            list.Add("单", 8);
            list.Add("包", 8);
            list.Add("司", 8);
            list.Add("柏", 8);
            list.Add("宁", 8);
            list.Add("柯", 8);
            list.Add("阮", 8);
            list.Add("桂", 8);
            list.Add("闵", 8);
            // 欧阳 is the only two-character key. getnum needs the whole compound surname, since 欧
            // has its own separate entry.
            list.Add("欧阳", 7);
            list.Add("解", 7);
            list.Add("强", 7);
            list.Add("柴", 7);
            list.Add("华", 7);
            list.Add("车", 7);
            list.Add("冉", 7);
            list.Add("房", 7);
            // Last and smallest value; every key in the table returns at least 7, so any result
            // below 7 can only be the 0 returned for a missing key.
            list.Add("边", 7);
        }
        /// <summary>
        /// No entry holds 0, so a result of 0 always means the surname is not in the table. A null
        /// argument makes ContainsKey throw ArgumentNullException.
        /// </summary>
        public int getnum(string surname)
        {
            // ContainsKey guards the indexer, which would throw KeyNotFoundException for a missing
            // key. Only whole keys match: getnum("李四") returns 0 even though 李 is present, so
            // callers must split off the surname first, for example with surnamelist.getname.
            if (list.ContainsKey(surname))
                return list[surname];
            else
                return 0;
        }
    }

}
