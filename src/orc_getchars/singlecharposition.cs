/*
 * Describes one located character: an inclusive box from rows beg_height to end_height and columns
 * ben_char_w to end_char_w, plus the recognized text and a few flags. It converts to and from the
 * same keyed byte container used for glyph lists. The four bounds and findchar are required on
 * load, while similar_scale, notuse and paragraph_ben fall back to defaults. perfect and
 * ifchineseword are not saved.
 */
using System;
using System.Text;

namespace orc_getchars
{
    public class singlecharposition
    {
        /// <summary>
        /// Leaves every bound at 0 with empty text.
        /// </summary>
        public singlecharposition()
        {
            findchar="";
            
          
        }
        /// <summary>
        /// fchar is stored as a one-character string, and cutapartperfect becomes perfect.
        /// </summary>
        public singlecharposition(int h_b, int h_e,int w_b, int w_e,char fchar,bool cutapartperfect )
        {
            beg_height = h_b;
            end_height = h_e;
            ben_char_w = w_b;
            end_char_w = w_e;
            findchar = "" + fchar;
            perfect = cutapartperfect;
         
        }

        /// <summary>
        /// Both ranges are inclusive: with rows 5 to 10 and columns 3 to 7, the point (7, 10) is
        /// inside and (8, 10) is not.
        /// </summary>
        public bool ifcontainpoint(int x, int y)
        {
            if (y >= beg_height && y <= end_height)
                if (x >= ben_char_w && x <= end_char_w) return true;
            return false;
        }
        /// <summary>
        /// The key names must match the ones init searches for.
        /// </summary>
        public byte[] madetobyte()
        {

            dalridor.belnelix_classsave_function saves = new dalridor.belnelix_classsave_function();
            saves.addsingle("beg_height", System.BitConverter.GetBytes(beg_height));
            saves.addsingle("end_height", System.BitConverter.GetBytes(end_height));
            saves.addsingle("ben_char_w", System.BitConverter.GetBytes(ben_char_w));
            saves.addsingle("end_char_w", System.BitConverter.GetBytes(end_char_w));
            saves.addsingle("findchar", System.Text.Encoding.GetEncoding(936).GetBytes(findchar));
            saves.addsingle("similar_scale", System.BitConverter.GetBytes(similar_scale));
            saves.addsingle("notuse", System.BitConverter.GetBytes(notuse));
            saves.addsingle("paragraph_ben", System.BitConverter.GetBytes(paragraph_ben));
        
            return saves.makebyte();
        }
        /// <summary>
        /// Returns false when any bound or findchar is missing, but still reads every entry that is
        /// present. A missing required field keeps its current value, while missing optional ones
        /// reset to -1, false and false.
        /// </summary>
        public bool init(byte[] con)
        {
            dalridor.belnelix_classsave_function hkwcon = new dalridor.belnelix_classsave_function();
            hkwcon.initfrombyte(con);
            bool result = true;
            int pos=hkwcon.find("beg_height", 0);
            if (pos == -1)
            {
                result = false;
            }
            else
            {
                beg_height = BitConverter.ToInt32(hkwcon.savelist[pos].con, 0);
            }
             pos=hkwcon.find("end_height", 0);
            if (pos == -1)
            {
                result = false;
            }
            else
            {
                end_height = BitConverter.ToInt32(hkwcon.savelist[pos].con, 0);
            }
            pos=hkwcon.find("ben_char_w", 0);
            if (pos == -1)
            {
                result = false;
            }
            else
            {
                ben_char_w = BitConverter.ToInt32(hkwcon.savelist[pos].con, 0);
            }
            pos = hkwcon.find("end_char_w", 0);
            if (pos == -1)
            {
                result = false;
            }
            else
            {
                end_char_w = BitConverter.ToInt32(hkwcon.savelist[pos].con, 0);
            }
            pos=hkwcon.find("findchar", 0);
            if (pos == -1)
            {
                result = false;
            }
            else
            {
                findchar = System.Text.Encoding.GetEncoding(936).GetString(hkwcon.savelist[pos].con);
            }
            pos = hkwcon.find("similar_scale", 0);
            if (pos == -1)
            {
                similar_scale = -1;
            }
            else
            {
                similar_scale = BitConverter.ToDouble(hkwcon.savelist[pos].con, 0);
            }
            pos = hkwcon.find("notuse", 0);
            if (pos == -1)
            {
                notuse = false;
            }
            else
            {
                notuse = BitConverter.ToBoolean(hkwcon.savelist[pos].con, 0);
            }
            pos = hkwcon.find("paragraph_ben", 0); 
             if (pos == -1)
            {
                paragraph_ben = false;
            }
            else
            {
                paragraph_ben = BitConverter.ToBoolean(hkwcon.savelist[pos].con, 0);
            }
            return result;
        }

        public string findchar;
        public int beg_height;
        public int end_height;
        public int ben_char_w;
        public int end_char_w;

        /// <summary>
        /// Not serialized, so init leaves it at its current value.
        /// </summary>
        public bool perfect=true;
        /// <summary>
        /// Stays -1 when no score was saved.
        /// </summary>
        public double similar_scale = -1;
        public bool notuse = false;
        public bool paragraph_ben = false;
        public bool ifchineseword = false;
    }
}
