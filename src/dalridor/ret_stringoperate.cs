namespace dalridor
{
    /// <summary>
    /// Carries a result code (how many pieces were cut), the offset after the last piece, the
    /// offset of the first piece, and the text cut out.
    /// </summary>
    public class ret_stringoperate
    {
        public int ret;
        public int con_offset;
        public int benchange;
        public string result;
        public ret_stringoperate()
        {
            ret = 0;
            con_offset = 0;
            benchange = 0;
            result = "";
        }
    }
}
