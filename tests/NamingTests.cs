/*
 * Checks babygetname's scoring, name sounds, area list, preferences and project parameters on
 * hand-made data. dict builds a single_dict from the fields the scorer reads. score runs the same
 * two steps used for every candidate: estimate_ifbaddict rates the given-name characters, and its
 * result feeds countFractionalNumber. The sound and area facts first write their data with
 * belnelix_classsave_function into a compressed file, then load it through the class under test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using babygetname;
using dalridor;
using Xunit;

namespace tests
{
    public class NamingTests
    {
        /// <summary>
        /// dictstyle and virtue are fixed. The optional text after the structure number is what
        /// estimate_ifbaddict reports on, as with 懦 below.
        /// </summary>
        static single_dict dict(string d, string pinyin, string busou, int bihua, int structure, string weakness = "", string commentpinyin = "")
        {
            single_dict one = new single_dict();
            one.dict = d;
            one.pinyin = pinyin;
            one.commentpinyin = commentpinyin;
            one.busou = busou;
            one.bihua = bihua;
            one.dictstructure = structure;
            one.dictstyle = 5;
            one.weakness = weakness;
            one.virtue = "";
            return one;
        }

        // The scoring selectname and namelist run for every candidate name.
        static selectname score(List<single_dict> sur, List<single_dict> name)
        {
            string info = "";
            int perfectdict = babyname_estimate.estimate_ifbaddict(name, ref info);
            selectname sel = new selectname(string.Concat(name.Select(d => d.dict)));
            // Every argument apart from the characters is fixed, so the scores depend only on the
            // dicts.
            sel.countFractionalNumber(sur, name, perfectdict, 0, 0, 5, new babyname_famous(), 0, 0, new singlename(), sur[0].dict);
            return sel;
        }

        [Fact]
        public void GoodNameScoresFullAndFlawedNameLosesForTonesLayoutRadicalAndWeakness()
        {
            selectname good = score(new List<single_dict> { dict("王", "wáng", "王", 4, 1) },
                new List<single_dict> { dict("浩", "hào", "氵", 10, 2), dict("然", "rán", "灬", 12, 3) });
            // A clean name scores 5 in all six parts and 100 in total.
            Assert.Equal(new[] { 5, 5, 5, 5, 5, 5 }, new[] { good.tonality, good.multiread, good.structure, good.easywrite, good.busou, good.perfectdict });
            Assert.Equal(100, good.FractionalNumber);

            // 沈海懦: tones 3 3 4 (all oblique, two third tones), all 左右, 氵 twice, 懦 17 strokes and weak.
            List<single_dict> sur = new List<single_dict> { dict("沈", "shěn", "氵", 7, 2) };
            List<single_dict> name = new List<single_dict> { dict("海", "hǎi", "氵", 10, 2), dict("懦", "nuò", "忄", 17, 2, "懦弱;") };
            selectname bad = score(sur, name);
            Assert.Equal(new[] { 3, 5, 3, 4, 3, 4 }, new[] { bad.tonality, bad.multiread, bad.structure, bad.easywrite, bad.busou, bad.perfectdict });
            // Each deduction is 5 minus a part score, except for multiread. Tonality 3, structure
            // 3, easywrite 4, busou 3 and perfectdict 4 take 2+2+1+2+1 = 8, leaving 92.
            Assert.Equal(100 - 2 - 2 - 1 - 2 - 1, bad.FractionalNumber);
            string info = "";
            babyname_estimate.estimate_ifbaddict(name, ref info);
            // info joins the character and its text with a full-width colon and drops the trailing
            // semicolon.
            Assert.Equal("懦：懦弱", info);

            // Reading: same initial side by side, and a second reading of a given-name character.
            int readscore = 0;
            string readinfo = "", modeinfo = "";
            // 张 and 智 share the initial zh, and 行 carries two comma-separated readings; together
            // they bring readscore to 3.
            babyname_estimate.estimate_mode(new List<single_dict> { dict("张", "zhāng", "弓", 7, 2) },
                new List<single_dict> { dict("智", "zhì", "日", 12, 3), dict("行", "xíng,háng", "彳", 6, 2) }, ref readscore, ref readinfo, ref modeinfo);
            Assert.Equal(3, readscore);
            Assert.Contains("张智声母相同", readinfo);
        }

        /// <summary>
        /// Builds a minimal PCM WAVE: a 44-byte header, mono, 8000 Hz, 8-bit, so the byte rate is
        /// 8000 and block align is 1. The RIFF size is 36 plus the data length.
        /// </summary>
        static byte[] wav(params byte[] samples)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(36 + samples.Length); w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
            w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(8000); w.Write((short)1); w.Write((short)8);
            w.Write(Encoding.ASCII.GetBytes("data")); w.Write(samples.Length); w.Write(samples);
            return ms.ToArray();
        }

        [Fact]
        public void NameSoundJoinsSurnameAndNameClipsAndIsNullForAMissingSyllable()
        {
            belnelix_classsave_function sounds = new belnelix_classsave_function();
            // Sounds are keyed by syllable plus tone number, as in shan4 for shàn.
            sounds.addsingle("shan4", wav(10, 20, 30));
            sounds.addsingle("hao4", wav(40, 50));
            string file = Path.Combine(TempFolder.Create(), "dictsound.data");
            belnelix_classsave_function.savefile_Compress(file, sounds.makebyte(), 1);
            dictsoundlist list = new dictsoundlist();
            Assert.True(list.loadfromfile_Compress(file));

            // 单 as a surname is read shàn (its commentpinyin), as a given name dān.
            single_dict shan = dict("单", "dān,shàn", "八", 8, 3, "", "shàn");
            single_dict hao = dict("浩", "hào", "氵", 10, 2);
            MemoryStream joined = new MemoryStream();
            list.getnamesound(new List<single_dict> { shan, hao }, 1).CopyTo(joined);
            // Expected output is the surname samples, then 800 bytes of 0x80, the 8-bit midpoint,
            // which at 8000 Hz is 0.1 s of silence, then the given-name samples, under a header
            // for the joined length.
            byte[] samples = new byte[] { 10, 20, 30 }.Concat(Enumerable.Repeat((byte)0x80, 800)).Concat(new byte[] { 40, 50 }).ToArray();
            Assert.Equal(wav(samples), joined.ToArray());
            // In reversed order 单 is a given name read dān, and with no dan1 sound stored the
            // result is null.
            Assert.Null(list.getnamesound(new List<single_dict> { hao, shan }, 1));
        }

        [Fact]
        public void AreaListFindsPlacesAndLongitudeAndGivesDefaultsForUnknownPlace()
        {
            belnelix_classsave_function file = new belnelix_classsave_function();
            // Each place is an inner record of GBK strings and BitConverter doubles, stored under
            // the repeated key list of the outer record.
            foreach (object[] p in new[] { new object[] { "北京", "北京", 116.4, "" }, new object[] { "广东", "广州", 113.27, "area\\广州.jpg" }, new object[] { "广东", "深圳", 114.06, "" } })
            {
                belnelix_classsave_function one = new belnelix_classsave_function();
                one.addsingle("bigarea", Encoding.GetEncoding(936).GetBytes((string)p[0]));
                one.addsingle("area", Encoding.GetEncoding(936).GetBytes((string)p[1]));
                one.addsingle("jindu", BitConverter.GetBytes((double)p[2]));
                one.addsingle("map_x", BitConverter.GetBytes(480.0));
                one.addsingle("map_y", BitConverter.GetBytes(560.0));
                one.addsingle("areainfo", Encoding.GetEncoding(936).GetBytes((string)p[1] + "市"));
                one.addsingle("areapicurl", Encoding.GetEncoding(936).GetBytes((string)p[3]));
                file.addsingle("list", one.makebyte());
            }
            string dir = TempFolder.Create();
            belnelix_classsave_function.savefile_Compress(Path.Combine(dir, "area.data"), file.makebyte(), 1);
            baby_area_list areas = new baby_area_list();
            Assert.True(areas.loadfromfile_Compress(dir + "\\area.data"));

            // Big areas come back once each in insertion order, and showarealist gives the areas
            // inside one of them.
            Assert.Equal(new[] { "北京", "广东" }, areas.showbigarealist());
            Assert.Equal(new[] { "广州", "深圳" }, areas.showarealist("广东"));
            baby_area_manage gz = areas.getsingle("广州", "广东");
            // A relative picture path is prefixed with the folder the file was loaded from, and an
            // empty one becomes null.
            Assert.Equal(new object[] { 480.0, 560.0, "广州市", dir + "\\area\\广州.jpg" }, new object[] { gz.map_x, gz.map_y, gz.areainfo, gz.areapicurl });
            Assert.Null(areas.getsingle("深圳", "广东").areapicurl);
            Assert.Equal(114.06, areas.getjindu("广东", "深圳"));
            // An area paired with the wrong big area gives an empty areainfo and the default
            // longitude 120.
            Assert.Equal("", areas.getsingle("深圳", "北京").areainfo);
            Assert.Equal(120, areas.getjindu("北京", "深圳"));
        }

        // quadeto's 喜好双名 (likenamestyle 3) becomes this preference; the names it is given have no surname.
        [Fact]
        public void DoubleNamePreferenceTakesTwoDifferentCharacters()
        {
            // operatestyle 3 accepts two different characters and rejects a repeated character or
            // a single one.
            personprefer like = new personprefer { use = true, style = 1, operatestyle = 3 };
            Assert.Equal(new[] { true, false, false },
                new[] { "浩然", "婷婷", "浩" }.Select(n => like.personlike(new selectname(n), null)));
        }

        [Fact]
        public void ProjectParameterKeepsTheProgramsValuesAndTheWriteProbeStartsAtZero()
        {
            string dir = TempFolder.Create();
            project_parameter p = new project_parameter();
            // Loading from a folder with no settings file still succeeds and gives showknows its
            // default of 1.
            Assert.True(p.loadinifile(dir));
            Assert.Equal(1, p.showknows);
            p.surname = "欧阳";
            p.nowtime = "2026-03-10 08:00:00";
            p.babyinfo = 1; p.checksavesuc = 1; p.help0 = 1; p.runtime = 7; p.showknows = 0;
            // saveinifile writes to the folder given to the last load.
            p.saveinifile();

            project_parameter back = new project_parameter();
            Assert.True(back.loadinifile(dir));
            Assert.Equal(new object[] { "欧阳", "2026-03-10 08:00:00", 1, 1, 1, 7, 0 },
                new object[] { back.surname, back.nowtime, back.babyinfo, back.checksavesuc, back.help0, back.runtime, back.showknows });

            // mainform's probe sets 1 and loads again: a file that never took the save gives 0.
            back.loadinifile(TempFolder.Create());
            // Loading from a fresh folder resets these fields rather than keeping the previous
            // values.
            Assert.Equal(new object[] { "", "", 0 }, new object[] { back.surname, back.nowtime, back.checksavesuc });
        }
    }
}
