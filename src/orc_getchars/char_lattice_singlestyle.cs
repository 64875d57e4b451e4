using System;
using System.Drawing;

namespace orc_getchars
{
    /// <summary>
    /// One character rendered in one font, size and threshold, with its score against the pattern
    /// last compared.
    /// </summary>
    public class char_lattice_singlestyle : char_lattice
    {
        public double similar = 0;

        /// <summary>
        /// Renders word as char_lattice_list.initword does: black at the origin of a white 32x32
        /// bitmap, gray at or below threshold is ink.
        /// </summary>
        public char_lattice_singlestyle(string fontName, int size, int threshold, char word)
        {
            charstore word_lattice = new charstore();
            using (Bitmap bmpImage = new Bitmap(32, 32))
            using (Graphics g = Graphics.FromImage(bmpImage))
            using (Font f = new Font(fontName, size))
            using (SolidBrush br = new SolidBrush(Color.Black))
            {
                g.Clear(Color.White);
                g.DrawString(word.ToString(), f, br, new PointF(0, 0));
                Rectangle rect = new Rectangle(0, 0, 32, 32);
                System.Drawing.Imaging.BitmapData bmpData = bmpImage.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                byte[] rgbValues = new byte[bmpData.Stride * 32];
                System.Runtime.InteropServices.Marshal.Copy(bmpData.Scan0, rgbValues, 0, rgbValues.Length);
                bmpImage.UnlockBits(bmpData);
                for (int y = 0; y < 32; y++)
                {
                    for (int x = 0; x < 32; x++)
                    {
                        int p = y * bmpData.Stride + x * 3;
                        byte gray = (byte)(0.299 * rgbValues[p + 2] + 0.587 * rgbValues[p + 1] + 0.114 * rgbValues[p]);
                        if (gray <= threshold) word_lattice.change_black(x, y);
                    }
                }
            }
            putter(word_lattice);
            changechar(word);
        }
        /// <summary>
        /// similar becomes the best of the three scores against compare.
        /// </summary>
        public void similarchar(char_lattice compare, pointnumindex index)
        {
            int similarnum = 0;
            similar = similarityface(compare, ref similarnum, index);
            similar = Math.Max(similar, similaritymalposition(compare, ref similarnum, index));
            similar = Math.Max(similar, similarity_oppositionmalposition(compare, ref similarnum, index));
        }
    }
}
