/*
 * Checks the storage layer: belnelix_classsave_function keyed records, nested and compressed into
 * a file, and INIClass settings files, each written to a fresh temporary folder and read back.
 */
using System;
using System.IO;
using System.Text;
using dalridor;
using Xunit;

namespace tests
{
    public class StorageTests
    {
        [Fact]
        public void NestedRecordWithRepeatedKeysSurvivesCompressedFile()
        {
            belnelix_classsave_function inner = new belnelix_classsave_function();
            inner.addsingle("name", Encoding.GetEncoding(936).GetBytes("王浩然"));
            // A null value is stored and comes back as an empty array.
            inner.addsingle("empty", null);
            belnelix_classsave_function outer = new belnelix_classsave_function();
            outer.addsingle("list", inner.makebyte());
            // The same key used twice keeps both entries, in order.
            outer.addsingle("list", BitConverter.GetBytes(7));
            string file = Path.Combine(TempFolder.Create(), "nested.data");

            Assert.True(belnelix_classsave_function.savefile_Compress(file, outer.makebyte(), 3));
            belnelix_classsave_function back = new belnelix_classsave_function();
            back.initfrombyte(belnelix_classsave_function.loadtofile_Compress(file));

            // find(key, start) returns the index of the next entry with that key at or after
            // start, and -1 past the last. An inner record is read by feeding its con bytes to
            // initfrombyte.
            int first = back.find("list", 0);
            int second = back.find("list", first + 1);
            Assert.Equal(new[] { 0, 1, -1 }, new[] { first, second, back.find("list", second + 1) });
            Assert.Equal(7, BitConverter.ToInt32(back.savelist[second].con, 0));
            belnelix_classsave_function innerback = new belnelix_classsave_function();
            innerback.initfrombyte(back.savelist[first].con);
            Assert.Equal("王浩然", Encoding.GetEncoding(936).GetString(innerback.savelist[innerback.find("name")].con));
            Assert.Empty(innerback.savelist[innerback.find("empty")].con);
        }

        [Fact]
        public void MissingOrDamagedCompressedFileGivesNull()
        {
            string file = Path.Combine(TempFolder.Create(), "damaged.data");
            Assert.Null(belnelix_classsave_function.loadtofile_Compress(file));
            // Five arbitrary bytes do not decompress, and they give null just like the missing
            // file.
            File.WriteAllBytes(file, new byte[] { 1, 2, 3, 4, 5 });
            Assert.Null(belnelix_classsave_function.loadtofile_Compress(file));
        }

        [Fact]
        public void IniKeepsChineseValuesAndAnswersEmptyForMissingKey()
        {
            string file = Path.Combine(TempFolder.Create(), "setting.ini");
            // An empty file exists before INIClass opens it.
            File.WriteAllBytes(file, new byte[0]);
            INIClass ini = new INIClass(file);
            ini.IniWriteValue("value", "surname", "欧阳");
            ini.IniWriteValue("value", "runtime", "3");
            // Writing a key again replaces its value; a missing key reads as an empty string.
            ini.IniWriteValue("value", "surname", "王");

            INIClass again = new INIClass(file);
            Assert.True(again.ExistINIFile());
            Assert.Equal("王", again.IniReadValue("value", "surname"));
            Assert.Equal("3", again.IniReadValue("value", "runtime"));
            Assert.Equal("", again.IniReadValue("value", "nosuchkey"));
        }
    }
}
