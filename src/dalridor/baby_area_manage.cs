using System;
using System.Text;

namespace dalridor
{
    /// <summary>
    /// One birth place of baby_area_list (its comment gives the file format).
    /// </summary>
    public class baby_area_manage
    {
        public string bigarea = "";
        public string area = "";
        public double jindu = 120;
        public double map_x = 0;
        public double map_y = 0;
        public string areainfo = "";
        /// <summary>
        /// The picture's full path, or null when the place has none.
        /// </summary>
        public string areapicurl = null;

        /// <summary>
        /// False when bigarea, area or jindu is missing. datapath is the folder the picture path
        /// is relative to.
        /// </summary>
        public bool init(byte[] con, string datapath)
        {
            belnelix_classsave_function classsave = new belnelix_classsave_function();
            classsave.initfrombyte(con);
            int bigareapos = classsave.find("bigarea", 0);
            int areapos = classsave.find("area", 0);
            int jindupos = classsave.find("jindu", 0);
            if (bigareapos == -1 || areapos == -1 || jindupos == -1)
                return false;
            bigarea = Encoding.GetEncoding(936).GetString(classsave.savelist[bigareapos].con);
            area = Encoding.GetEncoding(936).GetString(classsave.savelist[areapos].con);
            jindu = BitConverter.ToDouble(classsave.savelist[jindupos].con, 0);
            int pos = classsave.find("map_x", 0);
            if (pos != -1)
                map_x = BitConverter.ToDouble(classsave.savelist[pos].con, 0);
            pos = classsave.find("map_y", 0);
            if (pos != -1)
                map_y = BitConverter.ToDouble(classsave.savelist[pos].con, 0);
            pos = classsave.find("areainfo", 0);
            if (pos != -1)
                areainfo = Encoding.GetEncoding(936).GetString(classsave.savelist[pos].con);
            pos = classsave.find("areapicurl", 0);
            if (pos != -1 && classsave.savelist[pos].con.Length != 0)
                areapicurl = datapath + "\\" + Encoding.GetEncoding(936).GetString(classsave.savelist[pos].con);
            return true;
        }
    }
}
