/*
 * Compares pictures by a 16-character hex fingerprint and also shrinks images to JPEG.
 * GetBmpHashCode turns the top three quarters of an image into gray levels and stretches them into
 * 16 levels. It then averages each cell of a 4 by 4 grid into one hex digit. IsSamePicture
 * compares two such strings, and belnelix_IsSamePicture compares the same 16 values held as int
 * arrays. Both tighten the caller's tolerances when either fingerprint is dominated by 0, by 15,
 * by few distinct values or by one value. PicToJpg scales an image to fit a box and encodes it as
 * JPEG, and all four methods report failure through their result instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
namespace dalridor
{
    class belnelix_20111228_belnelix_img_sift
    {
        //获得位图关键值
        public static string GetBmpHashCode(byte[] piccontent)
        {
            // Returns null when the bytes cannot be decoded as an image or when any later step
            // throws. This includes images narrower than four pixels or with fewer than four
            // sampled rows, where the cell averaging divides by zero.
            string result = null;
            try
            {

                System.IO.Stream imagestream = null;
                imagestream = new System.IO.MemoryStream(piccontent);
                System.Drawing.Bitmap tempbmp = new System.Drawing.Bitmap(imagestream);





                // PIXEL_NUM is the number of grid cells, giving a 4 by 4 grid; DEVIDE is the
                // number of gray levels, 16, so each cell value fits one hex digit.
                int PIXEL_NUM = 16;//16 指标值个数2X2 3X3 4X4
                int DEVIDE = 16;
                // Only the top three quarters of the rows are sampled; a 100 by 80 image, for
                // example, uses 60 rows.
                int h = tempbmp.Height * 3 / 4;
                int w = tempbmp.Width;
                int[,] bmp = new int[w, h];

                int tempmax = 0;
                int tempmin = 255;

                
                #region 数据获得
                // Locking with Format24bppRgb makes GDI+ supply three bytes per pixel whatever the
                // source format, which lets the loop below step by three.
                BitmapData data = tempbmp.LockBits(new Rectangle(0, 0, tempbmp.Width, tempbmp.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);

                int pixelBytes = 3;//像素宽(表示多少个byte)
                int stride = data.Stride;//扫描宽(表示多少个byte)
                // Each buffer row is padded to Stride bytes, and overflow_x is that padding,
                // skipped after every row. A width of 10 gives 30 pixel bytes and a Stride of 32,
                // so 2 bytes are skipped.
                int overflow_x = stride - data.Width * pixelBytes;//溢出量（指超出宽的)

                IntPtr pNative = data.Scan0;
                int length = data.Stride * tempbmp.Size.Height;
                byte[] rgbValues = new byte[data.Stride * tempbmp.Size.Height];
                // The whole locked buffer is copied into managed memory so the pixels can still be
                // read by index after UnlockBits.
                System.Runtime.InteropServices.Marshal.Copy(pNative, rgbValues, 0, length);



                tempbmp.UnlockBits(data);//解锁
                #endregion



                
                int computenum = 0;
                int tempR, tempG, tempB;
                byte gra = 0;



                #region 灰度值
                for (int j = 0; j < h; j++)
                {
                    for (int i = 0; i < w; i++)//单行
                    {
                        // A 24bpp buffer stores each pixel as blue, green, red.
                        tempB = rgbValues[computenum];
                        computenum++;
                        tempG = rgbValues[computenum];
                        computenum++;
                        tempR = rgbValues[computenum];
                        computenum++;
                        // The three weights sum to 1, so the result stays within 0..255 and the
                        // byte cast only drops the fraction.
                        gra =(byte) ( 0.299 * tempR + 0.587 * tempG + 0.114 * tempB);

                        // The smallest and largest gray seen in the sampled rows set the range
                        // that the stretching step below spreads over 16 levels.
                        if (tempmax < gra)
                            tempmax = gra;

                        if (tempmin > gra)
                            tempmin = gra;

                        bmp[i, j] = gra;
                    }
                    //每行后溢出的字节数
                    computenum += overflow_x;
                }
                #endregion



                // The gray range is split into buckets so each pixel maps to 0..15, i.e. one hex
                // digit; len is range/16 rounded up. For example, min 20 and max 219 give grayrange = 200
                // and len = 13, and the brightest pixel becomes (219-20)/13 = 15.
                int grayrange = tempmax - tempmin + 1;
                int len = grayrange / DEVIDE;
                int len2 = grayrange % DEVIDE;
                if (len2 != 0)
                {
                    len++;
                }



                #region 去最大最小
                int jj;
                for (int j = 0; j < w; j++)//单行
                {
                    for (jj = 0; jj < h; jj++)
                    {
                        // After this step every value is in 0..15. When all sampled pixels share
                        // one gray, grayrange is 1 and len is 1, so every value becomes 0 and the
                        // fingerprint is all zeros.
                        bmp[j, jj] = (bmp[j, jj] - tempmin) / len;
                    }
                }

                #endregion



                // unitWidth is 4, and ew and eh are a cell's width and height in pixels. The w % 4
                // rightmost columns and h % 4 bottom sampled rows fall outside every cell.
                int unitWidth = (int)System.Math.Sqrt(PIXEL_NUM);
                int ew = w / unitWidth;
                int eh = h / unitWidth;

                int avr = 0;
                int jlt = 0;
                int ewl = ew;
                int ehl = 0;
                int ehh = eh;
                int bb = 0;
                int z = 0;
                string hashstr="";
                // The outer loop walks the four bands of rows from top to bottom and the inner
                // loop the four columns from left to right. The string therefore lists cells row
                // by row, starting at the top left. jlt..ewl is the current pixel column range and
                // ehl..ehh the row range.
                while (z < unitWidth)
                {
                    while (bb < unitWidth)
                    {//每段和

                        avr = 0;
                        for (int j = jlt; j < ewl; j++)
                        {
                            
                            for (jj = ehl; jj < ehh; jj++)
                            {
                                avr += bmp[j, jj];                                
                            }
                        }
                        jlt += ew;
                        ewl += ew;
                        // Dividing the cell total by its pixel count keeps the average within
                        // 0..15, so Convert.ToString with base 16 yields exactly one lowercase
                        // digit. For a 100 by 80 image each cell is 25 by 15, i.e. 375 pixels.
                        avr = avr / (ew * eh);
                        hashstr += Convert.ToString(avr, 16);

                        bb++;
                    }

                    ehl += eh;
                    ehh += eh;
                    // The column range goes back to the first cell before the next band of rows
                    // starts.
                    jlt = 0;
                    ewl = ew;
                    bb = 0;
                    z++;
                }
                result = hashstr;
                return result;
            }
            catch
            {
                return null;
            }
        }
         //指标值符合要求认为图片符合
        public static bool IsSamePicture(string strMark1, string strMark2, int iCharDiff, int iTotalDiffNumber, int iTotalLimit)
        {
            // Returns false unless both marks are exactly 16 characters; a null mark or a
            // character that is not a hex digit throws inside the try and also gives false.
            // iCharDiff limits the gap at any one position, iTotalLimit the sum of gaps, and
            // iTotalDiffNumber how many positions may differ.
            try
            {




                if (strMark1.Length != 16 || strMark2.Length != 16)
                    return false;

                // Each dictionary counts how often every digit value appears in one mark.
                Dictionary<int, int> digitcount1 = new Dictionary<int, int>();
                Dictionary<int, int> digitcount2 = new Dictionary<int, int>();

                int[] ch_str1 = new int[16];
                int[] ch_str2 = new int[16];
                int ch_add = 0;
                for (int i = 0; i < 16; i++)
                {
                    ch_str1[i] = Convert.ToInt32(strMark1[i].ToString(), 16);
                    ch_str2[i] = Convert.ToInt32(strMark2[i].ToString(), 16);





                    if (digitcount1.Keys.Contains(ch_str1[i]))
                    {
                        digitcount1[ch_str1[i]] = digitcount1[ch_str1[i]] + 1;

                    }
                    else
                        digitcount1.Add(ch_str1[i], 1);

                    if (digitcount2.Keys.Contains(ch_str2[i]))
                    {
                        digitcount2[ch_str2[i]] = digitcount2[ch_str2[i]] + 1;

                    }
                    else
                        digitcount2.Add(ch_str2[i], 1);

                }





                // A mark that meets one of these cases, checked in order, replaces the caller's
                // tolerances. More than 10 zeros or more than 8 fifteens allow one position off by
                // 1; 4 or fewer distinct digits allow up to 5 positions off by 1; a digit
                // appearing over 8 times allows up to 7. The second mark's case wins when both
                // match. These limits replace the caller's even when looser.
                Dictionary<int, int> digitcount = null;
                for (int i = 0; i < 2; i++)//判断是否包括15 和0
                {
                    if (i == 0)
                        digitcount = digitcount1;
                    else
                        digitcount = digitcount2;

                    int maxcount = digitcount.Values.Max();

                    if (digitcount.Keys.Contains(0) && digitcount[0] > 10)
                    {
                        iCharDiff = 1;
                        iTotalDiffNumber = 1;
                        iTotalLimit = 1;
                    }
                    else if (digitcount.Keys.Contains(15) && digitcount[15] > 8)
                    {
                        iCharDiff = 1;
                        iTotalDiffNumber = 1;
                        iTotalLimit = 1;
                    }
                    else if (digitcount.Keys.Count <= 4)
                    {
                        iCharDiff = 1;
                        iTotalDiffNumber = 5;
                        iTotalLimit = 5;
                    }
                    else if (maxcount > 8)
                    {
                        iCharDiff = 1;
                        iTotalDiffNumber = 7;
                        iTotalLimit = 7;
                    }
                }


                // A position whose gap exceeds iCharDiff fails at once. Otherwise each differing
                // position adds its gap to ch_add and one to tempdiff, and going over either limit
                // fails. With limits 1, 5, 5, marks differing by 1 at five positions pass, while
                // six differing positions fail.
                int tempdiff = 0;
                for (int i = 0; i < 16; i++)//这里是检测是否通过
                {
                    int k = Math.Abs(ch_str1[i] - ch_str2[i]);
                    if (k > iCharDiff)
                    {
                        return false;
                    }
                    else
                    {
                        if (ch_str1[i] != ch_str2[i])
                        {
                            ch_add += k;
                            if (ch_add > iTotalLimit)
                                return false;


                            tempdiff++;
                            if (tempdiff > iTotalDiffNumber)
                                return false;

                        }
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        
        public static bool belnelix_IsSamePicture(int[] b1, int[] b2, int singleChar_minDiff, int iTotalDiffNumber, int iTotalLimit)
        {
            // Applies the rules of IsSamePicture to two 16-value arrays, in a different order;
            // other lengths, nulls or exceptions give false. Positions are first compared against
            // the caller's limits, and the method returns as soon as one is exceeded. Along the
            // way maxdiff, add and difnum record the largest gap, the sum of gaps and the count of
            // differing positions. The digit-count cases may then tighten the limits and those
            // totals are checked again, so a pair passes only when it fits both the caller's
            // limits and any case that applies.
            try
            {



                if (b1.Length != 16 || b2.Length != 16)
                    return false;
                Int32 add = 0;
                Int32 maxdiff = 0;
                Int32 difnum = 0;

                for (int i = 0; i < 16; i++)
                {
                    int k = Math.Abs(b1[i] - b2[i]);
                    if (k != 0)
                    {
                        if (k > singleChar_minDiff)
                        {
                            return false;
                        }
                        else
                        {
                            
                            {
                                if(maxdiff  <  k)
                                    maxdiff = k;
                                difnum++;
                                add += k;
                                if (add > iTotalLimit)
                                    return false;
                                if (difnum > iTotalDiffNumber)
                                    return false;
                            }
                        }
                    }

                }


                // Values are counted as they are, so only entries exactly equal to 0 or 15 trigger
                // those two cases.
                Dictionary<int, int> digitcount1 = new Dictionary<int, int>();
                Dictionary<int, int> digitcount2 = new Dictionary<int, int>();


                for (int i = 0; i < 16; i++)
                {






                    if (digitcount1.Keys.Contains(b1[i]))
                    {
                        digitcount1[b1[i]] = digitcount1[b1[i]] + 1;

                    }
                    else
                        digitcount1.Add(b1[i], 1);

                    if (digitcount2.Keys.Contains(b2[i]))
                    {
                        digitcount2[b2[i]] = digitcount2[b2[i]] + 1;

                    }
                    else
                        digitcount2.Add(b2[i], 1);

                }






                Dictionary<int, int> digitcount = null;
                for (int i = 0; i < 2; i++)//判断是否包括15 和0
                {
                    if (i == 0)
                        digitcount = digitcount1;
                    else
                        digitcount = digitcount2;

                    int maxcount = digitcount.Values.Max();

                    if (digitcount.Keys.Contains(0) && digitcount[0] > 10)
                    {
                        singleChar_minDiff = 1;
                        iTotalDiffNumber = 1;
                        iTotalLimit = 1;
                    }
                    else if (digitcount.Keys.Contains(15) && digitcount[15] > 8)
                    {
                        singleChar_minDiff = 1;
                        iTotalDiffNumber = 1;
                        iTotalLimit = 1;
                    }
                    else if (digitcount.Keys.Count <= 4)
                    {
                        singleChar_minDiff = 1;
                        iTotalDiffNumber = 5;
                        iTotalLimit = 5;
                    }
                    else if (maxcount > 8)
                    {
                        singleChar_minDiff = 1;
                        iTotalDiffNumber = 7;
                        iTotalLimit = 7;
                    }
                }








                // The totals gathered in the first pass are checked against the limits as they
                // stand after the cases.
                if (maxdiff > singleChar_minDiff)
                {
                    return false;
                }

                if (add > iTotalLimit)
                    return false;
                if (difnum > iTotalDiffNumber)
                    return false;




                return true;
            }
            catch
            {
                return false;
            }
        }
        //图片变换成JPG
        public static bool PicToJpg(byte[] pic, ref byte[] jpg, int width, int height, ref int ver)
        {
            // Decodes pic, scales it to fit within width by height while keeping its shape, and
            // writes the JPEG bytes to jpg. Returns false on any failure, leaving jpg as it was,
            // though ver may already be set. ver is 0 for a landscape image and 1 otherwise,
            // squares included.
            Stream input = null;
            Stream output = null;
            Image image = null;
            Image thumb = null;
            Graphics g = null;
            bool result = false;
            try
            {
                #region 计算大小
                input = new MemoryStream(pic);
                output = new MemoryStream();
                image = Image.FromStream(input);

                //原始图片的宽带
                int ImageWidth = image.Width;
                //原始图片的高度
                int ImageHeight = image.Height;


                double temp = ImageWidth / ImageHeight +1;
                if (image.Width > image.Height)
                {
                    ver = 0;
                }
                else
                {
                    ver = 1;
                }

                int towidth = ImageWidth;
                int toheight = ImageHeight;
                // An image already inside the box keeps its size; nothing is enlarged.
                if (towidth > width || toheight > height)
                {
                    towidth = width;
                    toheight = height;
                    int dx = 0;
                    int dy = 0;

                    // dx and dy compare the image's aspect with the box's by cross-multiplying. An
                    // 800 by 600 image in a 400 by 400 box gives dx = 240000 and dy = 320000, so
                    // the height becomes 240000 / 800 = 300 and the result is 400 by 300. A 600 by
                    // 800 image gives 300 by 400 the same way, and equal products keep the box
                    // size.
                    dx = ImageHeight * towidth;
                    dy = ImageWidth * toheight;
                    if (dx > dy)
                    {
                        towidth = dy / ImageHeight;
                    }
                    else if (dx < dy)
                    {
                        toheight = dx / ImageWidth;
                    }
                }
                #endregion
                //新建一个bmp图片
                thumb = new Bitmap(towidth, toheight);

                //新建一个画板
                g = System.Drawing.Graphics.FromImage(thumb);
                //设置高质量插值法
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                //设置高速度呈现平滑程度
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                g.Clear(System.Drawing.Color.Transparent);
                g.DrawImage(
                    image,
                    new Rectangle(0, 0, towidth, toheight),
                      new Rectangle(0, 0, ImageWidth, ImageHeight),
                    GraphicsUnit.Pixel);

                // The JPEG is encoded into the memory stream, which is then rewound and copied
                // whole into a new array of exactly its length.
                thumb.Save(output, System.Drawing.Imaging.ImageFormat.Jpeg);
                jpg = new byte[output.Length];
                output.Seek(0, SeekOrigin.Begin);
                output.Read(jpg, 0, jpg.Length);
                result = true;
            }
            catch (Exception)
            {
            }
            finally
            {

                // Every image, graphics object and stream is released here whether or not encoding
                // succeeded.
                if (image != null) image.Dispose();
                if (g != null) g.Dispose();
                if (thumb != null) thumb.Dispose();
                if (output != null) output.Dispose();
                if (input != null) input.Dispose();

            }
            return result;
        }
    }
}
