/*
 * Loads a compressed record file into a dictionary of singledictsound entries keyed by their sound
 * string. It then turns a comma-separated list of sounds into two comma-terminated id lists.
 * loadfromfile_Compress must run before getsoundnum, or the dictionary stays empty and nothing is
 * appended.
 */
using System;
using System.Collections.Generic;
using dalridor;
namespace babygetname
{
    public class wpf_sound_similar
    {



        private bool init(byte[] con)
        {
            belnelix_classsave_function save = new belnelix_classsave_function();
            save.initfrombyte(con);
            bool allok = true;

            list.Clear();
            int pos;
            int pos1 = 0;
            // Visits every "list" record by restarting find one past the last hit. Entries whose
            // init fails are skipped, and Dictionary.Add throws on a duplicate sound key.
            for (pos = save.find("list", pos1); pos >= 0; pos = save.find("list", pos1))
            {
                singledictsound single = new singledictsound();
                if (single.init(save.savelist[pos].con) == true)
                {
                    list.Add(single.sound, single);
                }
                pos1 = pos + 1;
            }

            return allok;
        }
        public bool loadfromfile_Compress(string filename)
        {
            byte[] con = belnelix_classsave_function.loadtofile_Compress(filename);
            if (con == null)
            {
                return false;
            }
            else
            {
                // The result of init is ignored, so true only means the file bytes were read.
                init(con);
                return true;
            }
        }


        private Dictionary<string, singledictsound> list = new Dictionary<string, singledictsound>();

        /// <summary>
        /// Appends to both ref strings rather than replacing them, and skips unknown sounds
        /// silently. For example, if "a" has id 3 and soundgroupid1 5, input "a,zz" appends "3,"
        /// and "5,".
        /// </summary>
        public void getsoundnum(string sound, ref string samesoundid, ref string similarsoundid)
        {
            string[] lsoundarry = sound.Split(new char[] { ',' });
            foreach(string onesound in lsoundarry)
            {
                if (list.ContainsKey(onesound))
                {
                    singledictsound tempsingle = list[onesound];
                    samesoundid += string.Format("{0},", tempsingle.id.ToString());
                    similarsoundid += string.Format("{0},", tempsingle.soundgroupid1.ToString());
                }
            }
        }
    }
}
