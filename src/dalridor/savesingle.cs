/*
 * Holds one named record: the name plus its own copy of the given bytes, or null when no bytes are
 * given.
 */
using System;
using System.Security.Cryptography;

namespace dalridor
{
    public class savesingle
    {
        public String sign;
        public byte[] con;
        public savesingle(String s, byte[] c)
        {
            this.sign = s;
            if (c != null)
            {
                this.con = new byte[c.Length];
                Array.Copy(c, this.con, c.Length);
            }
            else this.con = null;
        }
    }
}
