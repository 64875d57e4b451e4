/*
 * Plain data holder for one novel's details; clear resets every field to its initial value, so one
 * object can be refilled for the next book without leftovers.
 */
namespace dalridor
{
    /// <summary>
    /// 一本小说的信息:网址、书名、作者、类别、目录网址、封面和简介
    /// </summary>
    class novelinfoobject
    {
        public string bookurl = "";
        public string bookname = "";
        public string bookauthor = "";
        public string bookstyle = "";
        public string bookcatalogue = "";
        public string bookpicurl = "";
        /// <summary>
        /// The cover image bytes, which are null at the start and after clear.
        /// </summary>
        public byte[] bookpiccontent = null;
        public string booksynopsis = "";
        public int ifvipbook = 0;

        public void clear()
        {
            bookurl = "";
            bookname = "";
            bookauthor = "";
            bookstyle = "";
            bookcatalogue = "";
            bookpicurl = "";
            bookpiccontent = null;
            booksynopsis = "";
            ifvipbook = 0;
        }
    }
}
