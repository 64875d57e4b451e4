/*
 * Plain result holder: an int status, an offset and a byte array, starting as zero, zero and null.
 */
namespace dalridor
{
    public class ret_byteoperate//打包，读取函数//用于保存内部内容到字节
    {
        public int ret;
        public int con_offset;
        public byte[] result;
        public ret_byteoperate()
        {
            ret = 0;
            con_offset = 0;
            result = null;
        }
    }
}
