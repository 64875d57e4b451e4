/*
 * Plain data holder for one novel chapter; chapterstate records its download result using the
 * codes noted on the field.
 */
namespace dalridor
{
    /// <summary>
    /// 小说的一章:网址、WAP网址、标题、是否VIP章节、下载状态和内容
    /// </summary>
    class booksinglechapter
    {
        public string sourceurl = "";
        public string wapurl = "";
        public string title = "";
        public int ifvipchapter = 0;
        public int chapterstate = 0;                        //0 未下载 1 已下载 2 下载失败 3 内容不符合
        public string content = "";
    }
}
