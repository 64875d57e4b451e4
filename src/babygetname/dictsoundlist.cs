using System;
using System.Collections.Generic;
using System.IO;
using dalridor;

namespace babygetname
{
    /// <summary>
    /// 发音库: one recorded WAV clip per toned syllable, read aloud by joining the clips of a name.
    ///
    /// File format of data\dictsound.data (written with belnelix_classsave_function and saved by
    /// belnelix_classsave_function.savefile_Compress, so the file is the GZip of the records):
    ///   one record per syllable, sign = the syllable in soundlist.outchangpingyin form, that is
    ///   the letters without tone marks, ü written v, then the tone digit (0 for none):
    ///   "hao3", "zhang1", "lv4", "ma0"; con = the whole WAV file of the clip.
    ///   Every clip is a canonical 44-byte-header RIFF/WAVE file (a 16-byte "fmt " chunk followed
    ///   directly by the "data" chunk, RIFF size = file length - 8), as singlewav reads it. All
    ///   clips share one format: 8-bit unsigned mono PCM (silence 0x80, which singlewav trims
    ///   from both ends of a clip and puts 100 ms of between clips), e.g. 8000 or 16000 Hz.
    ///   When a syllable appears twice, the first record is used.
    /// </summary>
    public class dictsoundlist
    {
        private Dictionary<string, byte[]> list = new Dictionary<string, byte[]>();

        public bool loadfromfile_Compress(string filename)
        {
            byte[] con = belnelix_classsave_function.loadtofile_Compress(filename);
            if (con == null) return false;
            belnelix_classsave_function classsave = new belnelix_classsave_function();
            if (!classsave.initfrombyte(con)) return false;
            list.Clear();
            foreach (savesingle one in classsave.savelist)
            {
                if (!list.ContainsKey(one.sign))
                    list.Add(one.sign, one.con);
            }
            return true;
        }

        /// <summary>
        /// The clip of one toned syllable ("hao3"), or null when it is not in the file or is not
        /// a WAV singlewav can read.
        /// </summary>
        public singlewav getsound(string sound)
        {
            byte[] con;
            if (!list.TryGetValue(sound, out con)) return null;
            singlewav wav = new singlewav();
            if (!wav.initfrombyte(con)) return null;
            return wav;
        }

        /// <summary>
        /// The clips of the characters joined into one WAV stream. The first surlen characters
        /// are read with their surname reading. Null when the list is empty or any syllable has
        /// no clip, so nothing half is read.
        /// </summary>
        public Stream getnamesound(List<single_dict> dicts, int surlen)
        {
            if (dicts.Count == 0) return null;
            soundlist soundlist1 = new soundlist();
            singlewav namewav = new singlewav();
            for (int i = 0; i < dicts.Count; i++)
            {
                singlewav one = getsound(dicts[i].getsound(soundlist1, i < surlen));
                if (one == null) return null;
                namewav.add(one);
            }
            return namewav.getwavstream();
        }
    }
}
