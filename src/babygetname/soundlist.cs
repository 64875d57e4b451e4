/*
 * Maps tone-marked pinyin characters to plain letters and tone numbers 1 to 4. It uses that table
 * to strip marks from pinyin strings, compare them or rewrite them. The constructor fills one list
 * of singlesound rows, and every public method scans that list linearly. Characters not in the
 * table pass through unchanged, or report tone 0. outchangpingyin emits the plain letters followed
 * by a tone digit. issimilarsound compares two strings after stripping, allowing a trailing g to
 * differ in some cases.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace babygetname
{
    /// <summary>
    /// One table row: the marked character, the plain letter written for it (the ü series uses
    /// 'v'), and its tone number.
    /// </summary>
    public class singlesound
    {
        public char sound;
        public char letter;
        public int tone;
    }
    public class soundlist
    {
        private List<singlesound> list = new List<singlesound>();
        public soundlist()
        {
            add('ā', 'a', 1);
            add('á', 'a', 2);
            add('ǎ', 'a', 3);
            add('à', 'a', 4);

            add('ī', 'i', 1);
            add('í', 'i', 2);
            add('ǐ', 'i', 3);
            add('ì', 'i', 4);

            add('ē', 'e', 1);
            add('é', 'e', 2);
            add('ě', 'e', 3);
            add('è', 'e', 4);

            add('ū', 'u', 1);
            add('ú', 'u', 2);
            add('ǔ', 'u', 3);
            add('ù', 'u', 4);

            add('ō', 'o', 1);
            add('ó', 'o', 2);
            add('ǒ', 'o', 3);
            add('ò', 'o', 4);

            // The ü rows map to 'v', so stripped output writes "lǜ" as "lv".
            add('ü', 'v', 1);
            add('ǘ', 'v', 2);
            add('ǚ', 'v', 3);
            add('ǜ', 'v', 4);

            add('ń', 'n', 2);
            add('ň', 'n', 3);
            add('\uE7C8', 'n', 4);
        }
        private void add(char sound, char letter, int tone)
        {
            singlesound sinsound = new singlesound();
            sinsound.sound = sound;
            sinsound.letter = letter;
            sinsound.tone = tone;
            list.Add(sinsound);
        }
        /// <summary>
        /// True only for characters present in the table, so plain letters and unlisted characters
        /// give false.
        /// </summary>
        public bool check(char j)
        {
            foreach (singlesound sinsound in list)
            {
                if (sinsound.sound == j) return true;
            }
            return false;
        }

        public char change(char j)
        {
            foreach (singlesound sinsound in list)
            {
                if (sinsound.sound == j) return sinsound.letter;
            }
            return j;
        }

        /// <summary>
        /// Same lookup as change(char), but it also reports the row's tone. tone is left untouched
        /// for unlisted characters, which outchangpingyin relies on by presetting it to -1.
        /// </summary>
        public char change(char j, ref int tone)
        {
            foreach (singlesound sinsound in list)
            {
                if (sinsound.sound == j)
                {
                    tone = sinsound.tone;
                    return sinsound.letter;
                }
            }
            return j;
        }

        /// <summary>
        /// Returns 0 for any character not in the table, so 0 cannot be told apart from "no mark".
        /// </summary>
        public int getshendiao(char j)
        {
            foreach (singlesound sinsound in list)
            {
                if (sinsound.sound == j)
                {
                    return sinsound.tone;
                }
            }
            return 0;
        }

        /// <summary>
        /// Both inputs are stripped first, so "mā" and "ma" are equal. A trailing "g" on one side
        /// also counts as a match, unless the string tested contains "an" after its first
        /// character. For example, "jin" and "jing" match, while "jian" and "jiang" do not. A null
        /// input throws inside the try and yields false.
        /// </summary>
        public bool issimilarsound(string sound1, string sound2)
        {
            try
            {
                StringBuilder builder = new StringBuilder(32);
                foreach (char h in sound1)
                {
                    builder.Append(this.change(h));
                }
                sound1 = builder.ToString();

                // Clears the builder so the second string is built from scratch rather than
                // appended to the first.
                builder.Remove(0, builder.Length);
                foreach (char h in sound2)
                {
                    builder.Append(this.change(h));
                }
                sound2 = builder.ToString();

                if (sound1 == sound2) return true;
                if (sound1 == sound2 + "g")
                {
                    if (sound1.IndexOf("an") > 0) return false;
                    return true;
                }
                if (sound1 + "g" == sound2)
                {
                    if (sound1.IndexOf("an") > 0) return false;
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the input with every marked character replaced by its plain letter. For example,
        /// "hǎo" becomes "hao".
        /// </summary>
        public string outwithoutshendaio(string pinyin)
        {
            StringBuilder builder = new StringBuilder(64);
            foreach (char h in pinyin)
            {
                builder.Append(this.change(h));
            }
            return builder.ToString();
        }
        /// <summary>
        /// Strips marks and appends the tone as a digit. For example, "hǎo" gives "hao3" and an
        /// unmarked "ma" gives "ma0". If several marked characters occur, the tone of the last one
        /// is used.
        /// </summary>
        public string outchangpingyin(string pinyin)
        {
            StringBuilder builder = new StringBuilder(64);
            int changshendiao = 0;
            int tone;
            foreach (char h in pinyin)
            {
                // The -1 sentinel shows whether change found a row for this character, so unmarked
                // characters don't overwrite the tone already seen.
                tone = -1;
                builder.Append(this.change(h, ref tone));
                if (tone != -1)
                {
                    changshendiao = tone;
                }
            }
            builder.Append(changshendiao.ToString());
            return builder.ToString();
        }
    }
}
