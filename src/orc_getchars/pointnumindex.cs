namespace orc_getchars
{
    /// <summary>
    /// Scratch shared by the char_lattice scores: how many points (set bits) each byte value
    /// holds, and the rows of the two lattices being compared.
    /// </summary>
    public class pointnumindex
    {
        public byte[] pointnum = new byte[256];
        public uint[] rowsa = new uint[32];
        public uint[] rowsb = new uint[32];

        public pointnumindex()
        {
            for (int i = 1; i < 256; i++)
            {
                pointnum[i] = (byte)(pointnum[i >> 1] + (i & 1));
            }
        }
        /// <summary>
        /// The number of set bits in a 32-bit row.
        /// </summary>
        public int count(uint row)
        {
            return pointnum[row & 0xff] + pointnum[(row >> 8) & 0xff] + pointnum[(row >> 16) & 0xff] + pointnum[row >> 24];
        }
    }
}
