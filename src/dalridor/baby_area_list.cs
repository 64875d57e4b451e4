using System;
using System.Collections.Generic;

namespace dalridor
{
    /// <summary>
    /// 地区库: the birth places offered in the guide, each with its longitude for true solar time.
    ///
    /// File format of data\area.data (written with belnelix_classsave_function and saved by
    /// belnelix_classsave_function.savefile_Compress, so the file is the GZip of the records):
    ///   one record "list" per place, in the order the lists show them; its con is itself a
    ///   belnelix_classsave_function record set (text in code page 936, numbers as
    ///   BitConverter.GetBytes(double), 8 bytes):
    ///     "bigarea"    province or municipality (大地区), e.g. 广东; a municipality is its own
    ///                  only place (bigarea 北京, area 北京)
    ///     "area"       the city (市级行政区) within bigarea, e.g. 广州
    ///     "jindu"      east longitude in degrees, e.g. 113.27
    ///     "map_x"      the place on the bigarea's map image\map\{bigarea}.jpg (全国.jpg for a
    ///     "map_y"      single-place bigarea), both on a 0-700 scale from the top left
    ///     "areainfo"   the text shown beside the map
    ///     "areapicurl" optional: the place's picture, a path relative to the folder of area.data
    ///                  (e.g. area\广州.jpg); left out or empty when there is none
    ///   Records without bigarea, area or jindu are skipped.
    /// </summary>
    public class baby_area_list
    {
        private List<baby_area_manage> list = new List<baby_area_manage>();

        public bool loadfromfile_Compress(string filename)
        {
            byte[] con = belnelix_classsave_function.loadtofile_Compress(filename);
            if (con == null) return false;
            belnelix_classsave_function classsave = new belnelix_classsave_function();
            classsave.initfrombyte(con);
            // The program passes Windows paths (exefilepath + "\\data\\area.data"), so both
            // separators end the folder.
            int cut = Math.Max(filename.LastIndexOf('\\'), filename.LastIndexOf('/'));
            string datapath = cut >= 0 ? filename.Substring(0, cut) : ".";
            list.Clear();
            int pos = classsave.find("list", 0);
            while (pos >= 0)
            {
                baby_area_manage one = new baby_area_manage();
                if (one.init(classsave.savelist[pos].con, datapath))
                {
                    list.Add(one);
                }
                pos = classsave.find("list", pos + 1);
            }
            return true;
        }

        /// <summary>
        /// Every bigarea once, in file order.
        /// </summary>
        public List<string> showbigarealist()
        {
            List<string> ret = new List<string>();
            foreach (baby_area_manage one in list)
            {
                if (!ret.Contains(one.bigarea))
                    ret.Add(one.bigarea);
            }
            return ret;
        }

        public List<string> showarealist(string bigarea)
        {
            List<string> ret = new List<string>();
            foreach (baby_area_manage one in list)
            {
                if (one.bigarea == bigarea)
                    ret.Add(one.area);
            }
            return ret;
        }

        /// <summary>
        /// Never null: an unknown place gives an empty one (map 0,0, no text, no picture).
        /// </summary>
        public baby_area_manage getsingle(string area, string bigarea)
        {
            foreach (baby_area_manage one in list)
            {
                if (one.bigarea == bigarea && one.area == area)
                    return one;
            }
            return new baby_area_manage();
        }

        /// <summary>
        /// The place's longitude. An unknown place gives 120, the meridian of Beijing time, so its
        /// clock time gets no longitude correction.
        /// </summary>
        public double getjindu(string bigarea, string area)
        {
            foreach (baby_area_manage one in list)
            {
                if (one.bigarea == bigarea && one.area == area)
                    return one.jindu;
            }
            return 120;
        }
    }
}
