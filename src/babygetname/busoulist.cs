/*
 * Keeps a fixed, ordered list of one-character entries and filters it by the bihua value that a
 * dictlist reports for each entry. The constructor fills the list once, and nothing changes it
 * afterwards. getbihua walks the list in insertion order and asks dicts.get_single_dict for each
 * entry. It keeps an entry when its bihua equals num, or, when num is 6 or more, is at least num.
 * Entries that the dictlist has no record for are skipped, so the result depends on both this list
 * and the dictionary's contents.
 */
using System.Collections.Generic;

namespace babygetname
{
    public class busoulist
    {
        /// <summary>
        /// Insertion order here is the order in which getbihua returns its matches. No
        /// de-duplication is done, so a repeated entry would be returned twice.
        /// </summary>
        private List<string> busou=new List<string>();

        /// <summary>
        /// Each entry is added as a one-character string that later serves only as a lookup key
        /// into the dictlist. Adding or removing an entry changes which keys getbihua can ever
        /// return, and moving one changes its position in results.
        /// </summary>
        public busoulist()
        {
            busou.Add("丨");
            busou.Add("亅");
            busou.Add("丿");
            busou.Add("乛");
            busou.Add("一");
            busou.Add("乙");
            busou.Add("乚");
            busou.Add("丶");
            busou.Add("八");
            busou.Add("勹");
            busou.Add("匕");
            busou.Add("冫");
            busou.Add("卜");
            busou.Add("厂");
            busou.Add("刀");
            busou.Add("刂");
            busou.Add("儿");
            busou.Add("二");
            busou.Add("匚");
            busou.Add("阝");
            busou.Add("丷");
            busou.Add("几");
            busou.Add("卩");
            busou.Add("冂");
            busou.Add("力");
            busou.Add("冖");
            busou.Add("凵");
            busou.Add("人");
            busou.Add("亻");
            busou.Add("入");
            busou.Add("十");
            busou.Add("厶");
            busou.Add("亠");
            busou.Add("讠");
            busou.Add("廴");
            busou.Add("又");
            busou.Add("艹");
            busou.Add("屮");
            busou.Add("彳");
            busou.Add("巛");
            busou.Add("川");
            busou.Add("辶");
            busou.Add("寸");
            busou.Add("大");
            busou.Add("飞");
            busou.Add("干");
            busou.Add("工");
            busou.Add("弓");
            busou.Add("廾");
            busou.Add("广");
            busou.Add("己");
            busou.Add("彐");
            busou.Add("彑");
            busou.Add("巾");
            busou.Add("口");
            busou.Add("马");
            busou.Add("门");
            busou.Add("宀");
            busou.Add("女");
            busou.Add("犭");
            busou.Add("山");
            busou.Add("彡");
            busou.Add("尸");
            busou.Add("饣");
            busou.Add("士");
            busou.Add("扌");
            busou.Add("氵");
            busou.Add("纟");
            busou.Add("巳");
            busou.Add("土");
            busou.Add("囗");
            busou.Add("兀");
            busou.Add("夕");
            busou.Add("小");
            busou.Add("忄");
            busou.Add("幺");
            busou.Add("弋");
            busou.Add("尢");
            busou.Add("夂");
            busou.Add("子");
            busou.Add("贝");
            busou.Add("比");
            busou.Add("灬");
            busou.Add("长");
            busou.Add("车");
            busou.Add("歹");
            busou.Add("斗");
            busou.Add("方");
            busou.Add("风");
            busou.Add("父");
            busou.Add("戈");
            busou.Add("户");
            busou.Add("火");
            busou.Add("旡");
            busou.Add("见");
            busou.Add("斤");
            busou.Add("耂");
            busou.Add("毛");
            busou.Add("木");
            busou.Add("肀");
            busou.Add("牛");
            busou.Add("牜");
            busou.Add("片");
            busou.Add("攴");
            busou.Add("攵");
            busou.Add("气");
            busou.Add("欠");
            busou.Add("犬");
            busou.Add("日");
            busou.Add("氏");
            busou.Add("礻");
            busou.Add("手");
            busou.Add("殳");
            busou.Add("水");
            busou.Add("瓦");
            busou.Add("王");
            busou.Add("韦");
            busou.Add("文");
            busou.Add("毋");
            busou.Add("心");
            busou.Add("牙");
            busou.Add("爻");
            busou.Add("曰");
            busou.Add("月");
            busou.Add("爫");
            busou.Add("支");
            busou.Add("止");
            busou.Add("爪");
            busou.Add("白");
            busou.Add("癶");
            busou.Add("甘");
            busou.Add("瓜");
            busou.Add("禾");
            busou.Add("钅");
            busou.Add("立");
            busou.Add("龙");
            busou.Add("矛");
            busou.Add("皿");
            busou.Add("母");
            busou.Add("目");
            busou.Add("疒");
            busou.Add("鸟");
            busou.Add("皮");
            busou.Add("生");
            busou.Add("石");
            busou.Add("矢");
            busou.Add("示");
            busou.Add("罒");
            busou.Add("田");
            busou.Add("玄");
            busou.Add("穴");
            busou.Add("疋");
            busou.Add("衤");
            busou.Add("用");
            busou.Add("玉");
            busou.Add("臣");
            busou.Add("虫");
            busou.Add("而");
            busou.Add("耳");
            busou.Add("缶");
            busou.Add("艮");
            busou.Add("虍");
            busou.Add("臼");
            busou.Add("耒");
            busou.Add("米");
            busou.Add("糸");
            busou.Add("齐");
            busou.Add("肉");
            busou.Add("色");
            busou.Add("舌");
            busou.Add("覀");
            busou.Add("行");
            busou.Add("衣");
            busou.Add("羽");
            busou.Add("聿");
            busou.Add("至");
            busou.Add("舟");
            busou.Add("竹");
            busou.Add("自");
            busou.Add("采");
            busou.Add("車");
            busou.Add("辰");
            busou.Add("赤");
            busou.Add("豆");
            busou.Add("谷");
            busou.Add("角");
            busou.Add("里");
            busou.Add("卤");
            busou.Add("麦");
            busou.Add("身");
            busou.Add("豕");
            busou.Add("辛");
            busou.Add("言");
            busou.Add("邑");
            busou.Add("酉");
            busou.Add("豸");
            busou.Add("走");
            busou.Add("足");
            busou.Add("齿");
            busou.Add("非");
            busou.Add("阜");
            busou.Add("金");
            busou.Add("隶");
            busou.Add("青");
            busou.Add("飠");
            busou.Add("鱼");
            busou.Add("雨");
            busou.Add("隹");
            busou.Add("革");
            busou.Add("页");
            busou.Add("羊");
            busou.Add("血");
        }
        /// <summary>
        /// Returns, in list order, the entries whose single_dict.bihua matches num. Below 6 the
        /// match is exact. From 6 upward it is open-ended, so getbihua(dicts, 6) gathers entries
        /// with bihua 6, 7, 8 and beyond. For num of 0 or less, only entries whose bihua is exactly
        /// that value qualify. A null dicts fails at the first lookup with a
        /// NullReferenceException.
        /// </summary>
        public List<string> getbihua(dictlist dicts, int num)
        {
            List<string> list = new List<string>();
            // Reused for each entry; it holds only the record for the entry currently being
            // tested.
            single_dict sd;
            foreach(string onebusou in busou)
            {
                // One lookup per entry, so the cost grows with the list length times the cost of
                // get_single_dict.
                sd = dicts.get_single_dict(onebusou);
                // An entry unknown to the dictlist gives null and is skipped instead of failing
                // the whole call.
                if (sd == null)
                {
                    continue;
                }
                // The threshold 6 splits exact and open-ended matching. For example, num 3 keeps
                // only entries with bihua exactly 3. num 8 keeps bihua 8, 9 and above, because the
                // else branch uses >=.
                if (num < 6)
                {
                    if (sd.bihua == num)
                    {
                        list.Add(onebusou);
                    }
                }
                else
                {
                    if (sd.bihua >= num)
                    {
                        list.Add(onebusou);
                    }
                }
            }
            // When nothing matches, the result is an empty list rather than null. A new list is
            // built on every call, so callers may change it without affecting this object.
            return list;
        }
    }
}
