using System;

namespace orc_getchars
{
    /// <summary>
    /// The pixel grid of one character cell before it is packed into a char_lattice. x is the
    /// column and y the row, both from 0 at the top left. A box cut from a page spans its whole
    /// row, so the grid is larger than the 32x32 lattice; points outside it are ignored.
    /// </summary>
    public class charstore
    {
        public const int size = 64;
        public bool[,] black = new bool[size, size];

        public void clear()
        {
            Array.Clear(black, 0, black.Length);
        }
        public void change_black(int x, int y)
        {
            if (x < 0 || y < 0 || x >= size || y >= size) return;
            black[y, x] = true;
        }
    }
}
