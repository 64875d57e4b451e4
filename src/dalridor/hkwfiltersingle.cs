/*
 * Keeps a list of unique strings, each wrapped in an hkwfiltersingle, with add, remove, clear,
 * count and lookup by exact string equality.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace dalridor
{
    public class hkwfiltersingle
    {
        public String con;
        public int state;

        public int circlesecond;
        public int getnewurl;

        /// <summary>
        /// A new entry starts with empty text, state 1 and the other two fields at 0.
        /// </summary>
        public hkwfiltersingle()
        {
            this.con = "";
            this.state = 1;
            this.circlesecond = 0;
            this.getnewurl = 0;
        }
    }


    public class hkwfilter
    {
        /// <summary>
        /// Every public method locks on this list; showsingle takes no lock and is only called from
        /// check while the lock is held.
        /// </summary>
        List<hkwfiltersingle> table;

        public hkwfilter()
        {
            this.table = new List<hkwfiltersingle>();
        }

        hkwfiltersingle showsingle(String con)
        {
            foreach (hkwfiltersingle single in this.table)
            {
                if (single.con == con)
                {
                    return single;
                }
            }
            return null;
        }

        public void clear()
        {
            lock (table)
            {
                this.table.Clear();
            }
        }

        /// <summary>
        /// Null and duplicate strings return false; otherwise a new entry with the constructor's
        /// defaults is appended and true is returned.
        /// </summary>
        public bool addnew(String con)
        {
            lock (table)
            {
                bool ret = false;
                if (con == null) return ret;
                try
                {
                    foreach (hkwfiltersingle single in this.table)
        {
            if (single.con == con)
            {
                return false;
            }
        }
                    hkwfiltersingle show = new hkwfiltersingle();
                    show.con = con;
        this.table.Add(show);
                    ret = true;
                }
                catch
                {
                    ret = false;
                }
        return ret;
            }
    }

        public bool del(String con)
        {
            lock (table)
            {
                bool ret = false;
                if (con == null) return ret;
                try
                {
            // Returning right after Remove stops the foreach before it moves on over the changed
            // list, which would throw.
            foreach (hkwfiltersingle single in this.table)
            {
                if (single.con == con)
                {
                    this.table.Remove(single);
                    return true;
                }
            }
            ret = true;
        }
        catch
        {
            ret = false;
        }
                return ret;
            }
    }

        public int getthreadnum()
        {
            lock (table)
            {
                return this.table.Count;
            }
        }

        /// <summary>
        /// True when an entry with exactly this text exists.
        /// </summary>
        public bool check(String con)
        {
            lock (table)
            {
                hkwfiltersingle aim = this.showsingle(con);
                if (aim != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }
}
