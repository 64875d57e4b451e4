/*
 * One dictionary entry of a blessing, saved and restored as named binary entries; blessing stores
 * each one under dictlist and keeps it only when init returns true.
 */
using System;
using System.Text;

namespace dalridor
{
    /// <summary>
    /// 一个词典里面的双关语祝福短信
    /// </summary>
    public class dictblessing
    {
        public string dict;
        public int boy_or_girl;          //对男孩还是女孩发送祝福短信 0不区分 1 男孩 2，女孩
        public int boynum = 0;
        public int girlnum = 0;
        public string dictinfo = "";

        /// <summary>
        /// dict stays null, so it has to be set before madetobyte, where Encoding.GetBytes throws
        /// on null; the counts start at 0 and dictinfo empty.
        /// </summary>
        public dictblessing()
        {
            this.boy_or_girl = 0;
        }
        public byte[] madetobyte()
        {
            belnelix_classsave_function savefunc = new belnelix_classsave_function();
            savefunc.addsingle("dict",Encoding.GetEncoding(936).GetBytes(this.dict));
            
            savefunc.addsingle("boy_or_girl", BitConverter.GetBytes(this.boy_or_girl));

            savefunc.addsingle("boynum", BitConverter.GetBytes(this.boynum));

            savefunc.addsingle("girlnum", BitConverter.GetBytes(this.girlnum));

            savefunc.addsingle("dictinfo", Encoding.GetEncoding(936).GetBytes(this.dictinfo));

            return savefunc.makebyte();
        }
        /// <summary>
        /// Returns false when dict or boy_or_girl is missing but still fills every field it finds.
        /// Missing dictinfo, boynum and girlnum fall back to empty and 0, while a missing dict or
        /// boy_or_girl keeps its previous value. Number entries are read as four-byte ints with
        /// BitConverter, matching madetobyte.
        /// </summary>
        public bool init(byte[] con)
        {
            belnelix_classsave_function initfunc = new belnelix_classsave_function();
            initfunc.initfrombyte(con);
            bool ret = true;
            int pos;
            pos = initfunc.find("dict", 0);
            if (pos == -1)
            {
                ret = false;
            }
            else
            {
                this.dict = Encoding.GetEncoding(936).GetString(initfunc.savelist[pos].con);
            }

            pos = initfunc.find("dictinfo", 0);
            if (pos == -1)
            {
                this.dictinfo = "";
            }
            else
            {
                this.dictinfo = Encoding.GetEncoding(936).GetString(initfunc.savelist[pos].con);
            }

            pos = initfunc.find("boy_or_girl", 0);
            if (pos == -1)
            {
                ret = false;
            }
            else
            {
                this.boy_or_girl = BitConverter.ToInt32(initfunc.savelist[pos].con, 0);
            }

            pos = initfunc.find("boynum", 0);
            if (pos == -1)
            {
                this.boynum = 0;
            }
            else
            {
                this.boynum = BitConverter.ToInt32(initfunc.savelist[pos].con, 0);
            }

            pos = initfunc.find("girlnum", 0);
            if (pos == -1)
            {
                this.girlnum = 0;
            }
            else
            {
                this.girlnum = BitConverter.ToInt32(initfunc.savelist[pos].con, 0);
            }


            return ret;
        }
    }
}
