/*
 * Renders Chinese text and digits in a known font onto a white page, cuts it into character images
 * with imglists, and matches them against glyph lattices generated from the same font. The glyph
 * list is built once through a Lazy and shared by the facts that use it, so both reading and
 * saving work on the same glyphs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using orc_getchars;
using Xunit;

namespace tests
{
    public class OcrTests
    {
        // fonts-wqy-zenhei; 16 points is 21 pixels, the widest glyph 22.
        const string font = "WenQuanYi Zen Hei";
        static readonly Lazy<char_lattice_lists> glyphs = new Lazy<char_lattice_lists>(() =>
        {
            char_lattice_lists lists = new char_lattice_lists();
            lists.initaddword(font, 16, 170);
            return lists;
        });

        /// <summary>
        /// Draws the text at (10, 10) on a 300 by 60 white page, saves it as a PNG in a fresh
        /// folder, and returns the character images of the first loaded picture; 21 matches the
        /// glyph height noted above.
        /// </summary>
        static imgcharlist cut(string text)
        {
            string file = Path.Combine(TempFolder.Create(), "page.png");
            using (Bitmap page = new Bitmap(300, 60))
            using (Graphics g = Graphics.FromImage(page))
            using (Font f = new Font(font, 16))
            {
                g.Clear(Color.White);
                g.DrawString(text, f, Brushes.Black, 10, 10);
                page.Save(file, System.Drawing.Imaging.ImageFormat.Png);
            }
            imglists imgs = new imglists();
            imgs.addsinglepic(file, 170, 170, false, 21, 32);
            return imgs.imglist[0].book_img;
        }

        const string line = "我们在春天种下2024棵树";

        [Fact]
        public void LineOfChineseAndDigitsIsReadBack()
        {
            imgcharlist img = cut(line);
            char_lattice_lists lists = glyphs.Value;

            // setbestlist picks the glyph list that best fits the sample characters; findchar then
            // matches every character and counts the text rows.
            Assert.True(lists.setbestlist(img.gettestchar()));
            int rows = 0;
            img.findchar(lists.bestlist, ref rows, new List<char_lattice>());

            Assert.Equal(line, img.outchars(new programsetting()));
            Assert.Equal(1, rows);
            Assert.True(img.getocrinfo() > 0.9);
        }

        [Fact]
        public void SavedGlyphListLoadsTheSameGlyphs()
        {
            string file = Path.Combine(TempFolder.Create(), "glyphs.data");
            Assert.True(glyphs.Value.savetofile_Compress(file));
            char_lattice_lists back = new char_lattice_lists();
            Assert.True(back.loadfromfile_Compress(file));

            // Loading fills bestlist, so it is compared with the first list that was saved.
            List<char_lattice> saved = glyphs.Value.lists[0].charlist, loaded = back.bestlist.charlist;
            Assert.Equal(saved.Count, loaded.Count);
            for (int i = 0; i < saved.Count; i++)
            {
                Assert.Equal(saved[i].showchar(), loaded[i].showchar());
                Assert.Equal(saved[i].lattice, loaded[i].lattice);
                Assert.Equal(saved[i].show_weight(), loaded[i].show_weight());
            }
            Assert.Equal(new[] { font, "16", "22" }, new[] { back.bestlist.wordstyle, back.bestlist.wordsize.ToString(), back.bestlist.maxwidth.ToString() });
            // A glyph cut from a page has the same lattice as the one rendered from the font.
            Assert.Equal("我", back.bestlist.wordstore[char_lattice_list.bytetostr(cut(line).gettestchar()[0].lattice)]);
        }

        [Fact]
        public void UsersPicturesAreKeptByTheTempCleanupAndTheirListSaves()
        {
            string folder = TempFolder.Create();
            using (Bitmap page = new Bitmap(40, 40))
                page.Save(Path.Combine(folder, "page.gif"), System.Drawing.Imaging.ImageFormat.Gif);
            imglists imgs = new imglists();
            // The one picture in the folder is counted, and deleting temporary images afterwards
            // leaves the user's file in place.
            Assert.Equal(1, imgs.loadfilesfrompath(folder, 170, false, 21, 32));
            Assert.True(imgs.savetofile(Path.Combine(folder, "list.data")));
            imgs.deltempimg();
            Assert.True(File.Exists(Path.Combine(folder, "page.gif")));
        }

        [Fact]
        public void BlankImageYieldsNoCharacters()
        {
            // An empty string leaves the page blank, so no characters are found and the output is
            // empty.
            imgcharlist img = cut("");
            Assert.Equal(0, img.showimgcontaincharnum());
            Assert.Empty(img.charslistfromimg.chars);
            Assert.Equal("", img.outchars(new programsetting()));
        }
    }
}
