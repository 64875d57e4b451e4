using System.Collections.Generic;

namespace dalridor
{
    /// <summary>
    /// The URLs that extraction rules are bound to, each once.
    /// </summary>
    public class bingurllist
    {
        public List<string> list = new List<string>();

        public void addurl(string url)
        {
            if (!list.Contains(url))
                list.Add(url);
        }
    }
}
