/*
 * Holds a book chapter with accessors for its title, URLs, VIP flag, download state and content,
 * plus a method that downloads the text. downloadcontent always moves chapterstate away from 0, so
 * the chapter is fetched again only after changestate(0).
 */
#region namespace
#endregion
namespace dalridor
{
    internal class vipnovelchapter : booksinglechapter
    {

        public void addchapter(string url, string title,int ifvip)
        {
            sourceurl = url;
            this.title = title;
            ifvipchapter = ifvip;

        }
        
        public string gettitle()
        {
            return title;
        }

        public string geturl()
        {
            return sourceurl;
        }
        public string getwapurl()
        {
            return wapurl;
        }

        public int getifvipchapter()
        {
            return ifvipchapter;
        }

        public int getchapterstate()
        {
            return chapterstate;
        }
        public void changestate(int i)
        {
            chapterstate = i;
        }

        /// <summary>
        /// Acts only when chapterstate and ifvipchapter are both 0, and returns true meaning a
        /// download was tried, not that it succeeded. Success stores the 内容 capture and sets the
        /// state to 1. Failure sets 2 when getcontent left localcode at 0, and 3 otherwise.
        /// </summary>
        public bool downloadcontent( distillcontent distillcon ,belnelix_http download)
        {
            bool ret = false;
            if (chapterstate == 0 && ifvipchapter == 0)
            {
                int localcode = 0;
                if (distillcon.getcontent(sourceurl, ref localcode, false))
                {
                    content = distillcon.showcatchlist("内容").result;
                    chapterstate = 1;
                }
                else
                {
                    if (localcode==0)
                    {
                        chapterstate = 2;
                    }
                    else
                    {
                        chapterstate = 3;
                    }
                }
                ret = true;
            }
            return ret;
        }
        public string getcontent()
        {
            return content;
            
        }
        public void setwapurl(string wapurl)
        {
            this.wapurl = wapurl;

        }



    }
}
