/*
 * Checks that the shipped compressed data files load and hold usable content. The first test runs
 * the naming path for five common surnames: the dictionary, word, name, famous-person and sound
 * lists load, a selectnamelist is built from them, and the candidates are checked for high-scoring
 * boys' and girls' names and for a sound. The second test loads the files behind the WPF windows
 * and menus and spot-checks known entries.
 */
using System;
using System.IO;
using System.Linq;
using babygetname;
using dalridor;
using Xunit;

namespace tests
{
    // The shipped data/ files, copied beside the tests by the library project.
    public class DataTests
    {
        /// <summary>
        /// Data files are looked up in a data folder under the test binary's base directory, not
        /// the working directory.
        /// </summary>
        static string file(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name);
        }

        [Fact]
        public void NamingFilesLoadAndEverySurnameGetsCandidatesTheRecommenderTakesAndASound()
        {
            dictlist dict = new dictlist();
            wordlist words = new wordlist();
            namelist names = new namelist();
            blessinglist blessings = new blessinglist();
            babyname_famous famous = new babyname_famous();
            dictsoundlist sounds = new dictsoundlist();
            Assert.True(dict.loadfromfile_Compress(file("dictinfo.data")));
            Assert.True(words.loadfromfile_Compress(file("word.data")));
            Assert.True(names.loadfromfile_Compress(file("names.data")));
            Assert.True(blessings.loadfromfile_Compress(file("blessing.data")));
            Assert.True(famous.loadfromfile_Compress(file("famous.data")));
            Assert.True(sounds.loadfromfile_Compress(file("dictsound.data")));
            // A lower bound on the name list, so an empty or cut-down names.data fails here and
            // not in the later checks.
            Assert.True(names.list.Count >= 40);

            foreach (string surname in new[] { "王", "李", "张", "刘", "陈" })
            {
                Assert.NotNull(dict.get_single_dict(surname));
                selectnamelist candidates = new selectnamelist();
                candidates.init(surname, names, dict, famous, words);
                candidates.initrun(1);
                // Every stored name becomes one candidate, so no name is dropped for any of the
                // five surnames.
                Assert.Equal(names.list.Count, candidates.list.Count);
                // recommendnamelist takes 100 points and more: each surname has such boys' and girls' names.
                Assert.Contains(candidates.list, one => one.FractionalNumber >= 100 && one.namesex == 1);
                Assert.Contains(candidates.list, one => one.FractionalNumber >= 100 && one.namesex == 2);
                // Only the first candidate is voiced, with the surname before it, which checks
                // that the sound list covers that full name.
                Assert.NotNull(sounds.getnamesound(dict.getlist(surname + candidates.list[0].name), 1));
            }
        }

        [Fact]
        public void WpfAndMenuFilesLoadWithContent()
        {
            dictlist dict = new dictlist();
            Assert.True(dict.loadfromfile_Compress(file("dictinfo.data")));
            wpf_sound_similar groups = new wpf_sound_similar();
            Assert.True(groups.loadfromfile_Compress(file("soundgroup.data")));
            wpf_babyname_famous famous = new wpf_babyname_famous();
            // The famous-person file is read again here through dict and the sound groups, and
            // must yield at least one person.
            Assert.True(famous.initfromfile(file("famous.data"), dict, groups) > 0);
            // The match goes by the given name 翔, so a person of another surname, 刘翔, is found for
            // 王.
            Assert.Contains(famous.showsimilarfamousperson("王", "翔", dict, groups), one => one.famousname == "刘翔");

            stars signs = new stars(file("star.data"));
            foreach (string sign in new[] { "白羊座", "金牛座", "双子座", "巨蟹座", "狮子座", "处女座", "天秤座", "天蝎座", "射手座", "摩羯座", "水瓶座", "双鱼座" })
                Assert.Contains(sign, signs.showhtml(sign));

            baby_area_list areas = new baby_area_list();
            Assert.True(areas.loadfromfile_Compress(file("area.data")));
            // Kashgar's longitude is compared exactly, so a change in how area.data stores it
            // shows up here.
            Assert.Equal(75.99, areas.getjindu("新疆", "喀什"));
            baby_area_manage kashgar = areas.getsingle("喀什", "新疆");
            // Both map coordinates must fall inside the 1 to 700 range checked here.
            Assert.All(new[] { kashgar.map_x, kashgar.map_y }, spot => Assert.InRange(spot, 1.0, 700.0));

            poemlist poems = new poemlist();
            Assert.True(poems.loadfromfile_Compress(file("poem.data")));
            Assert.Contains("独钓寒江雪", poems.getsingle("唐", "柳宗元", "江雪").poemcontent);
            knowledgelist knowledge = new knowledgelist();
            Assert.True(knowledge.loadfromfile_Compress(file("knowledge.data")));
            // No knowledge title may lead to empty content.
            Assert.All(knowledge.showlist(), title => Assert.NotEqual("", knowledge.getcontent(title)));
        }
    }
}
