using System.Text.RegularExpressions;

namespace dalridor
{
    /// <summary>
    /// 从url中获取指定参数的值。
    /// 例如：http://www/page/index?id=2345&time=345
    /// http://www/page/index#time=345,id=2345
    /// 可以用它来从这两个url中获取id的值。
    /// </summary>
    public class GetQueryString
    {
        private string url;
        public GetQueryString()
        {
            url = "";
        }
        public void init(string htmlurl)
        {
            url = htmlurl;
        }
        public GetQueryString(string htmlurl)
        {
            url = htmlurl;
        }

        public string getguery(string query)
        {
            string retu = null;
            if (url == null) { return retu; }
            // query becomes part of the pattern as written, so it should be a plain name. The name
            // must follow '?', '&', ';', '#' or ',' and is matched ignoring case; the value runs to
            // the next '&', ',', space or end. For example, "?id=2345&time=345" gives "2345".
            // Returns null when there is no match.
            Regex regex = new Regex("(?<=[\\?&;#,]" + query + "=)([^ &,]+)(?=&|$|,| )", RegexOptions.IgnoreCase);
            Match m = regex.Match(url);
            if (m.Success) retu = m.Value;
            return retu;
        }
    }
}
