/*
 * Tracks the domains a rule has met, each once, with the first link it was seen on and a state.
 * add, get and change all look up through finddomain, a linear exact-string scan. The list is
 * saved as one "domainsingle" record per domain whose value nests domain, url and state records,
 * and init rebuilds the list in the same order.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace dalridor
{
    /// <summary>
    /// 规则见过的域名列表和它们的状态
    /// </summary>
    public class domain_name_list
    {
        public List<domain_name_single> list = new List<domain_name_single>();

        private domain_name_single finddomain(string domain)
        {
            foreach (domain_name_single single in list)
            {
                // The match is exact and case-sensitive, and the first matching entry wins.
                if (single.domain == domain) return single;
            }
            return null;
        }
        /// <summary>
        /// 新域名以状态0加入并返回1,已经有的(或null)返回0
        /// </summary>
        public int adddomain(string domain, string url)
        {
            // A known domain keeps its first url and its state, and the new url is dropped.
            if (domain == null || finddomain(domain) != null) return 0;
            list.Add(new domain_name_single(domain, url, 0));
            return 1;
        }
        /// <summary>
        /// 不在列表里的域名返回-1
        /// </summary>
        public int getdomainstate(string domain)
        {
            domain_name_single single = finddomain(domain);
            if (single == null) return -1;
            return single.state;
        }
        public void changedomainstate(string domain, int state)
        {
            domain_name_single single = finddomain(domain);
            // An unknown domain is ignored rather than added.
            if (single != null) single.state = state;
        }

        public byte[] madetobyte()
        {
            belnelix_classsave_function savefunc = new belnelix_classsave_function();
            foreach (domain_name_single single in list)
            {
                belnelix_classsave_function singlesave = new belnelix_classsave_function();
                singlesave.addsingle("domain", Encoding.GetEncoding(936).GetBytes(single.domain));
                singlesave.addsingle("url", Encoding.GetEncoding(936).GetBytes(single.url));
                // state is stored as 4 bytes and read back by BitConverter.ToInt32 in init.
                singlesave.addsingle("state", BitConverter.GetBytes(single.state));
                savefunc.addsingle("domainsingle", singlesave.makebyte());
            }
            return savefunc.makebyte();
        }
        public void init(byte[] con)
        {
            list.Clear();
            belnelix_classsave_function initfunc = new belnelix_classsave_function();
            initfunc.initfrombyte(con);
            int pos = initfunc.find("domainsingle", 0);
            while (pos != -1)
            {
                belnelix_classsave_function singlesave = new belnelix_classsave_function();
                singlesave.initfrombyte(initfunc.savelist[pos].con);
                int d = singlesave.find("domain", 0);
                int u = singlesave.find("url", 0);
                int s = singlesave.find("state", 0);
                // Entries without a domain record are skipped. A missing url becomes "" and a
                // missing state becomes 0, the same state that adddomain gives a new domain, and
                // init does not check for repeated domains.
                if (d != -1)
                    list.Add(new domain_name_single(Encoding.GetEncoding(936).GetString(singlesave.savelist[d].con),
                        u == -1 ? "" : Encoding.GetEncoding(936).GetString(singlesave.savelist[u].con),
                        s == -1 ? 0 : BitConverter.ToInt32(singlesave.savelist[s].con, 0)));
                pos = initfunc.find("domainsingle", pos + 1);
            }
        }
    }
}
