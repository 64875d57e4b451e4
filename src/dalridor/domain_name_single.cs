/*
 * Plain data holder for one domain of domain_name_list: the domain, the link it was first seen on
 * and its state code.
 */
namespace dalridor
{
    /// <summary>
    /// 一个域名,第一次在哪个链接上见到它,和它的状态
    /// </summary>
    public class domain_name_single
    {
        public string domain;
        public string url;
        public int state;                                   //0 新发现 1 从这个域名采集文章

        public domain_name_single(string domain, string url, int state)
        {
            this.domain = domain;
            this.url = url;
            this.state = state;
        }
    }
}
