/*
 * Reads page images as text. loadimg turns a picture into one byte per pixel, 255 for background
 * and 0 or 1 for ink. comminute cuts that buffer into rows with getnewrowfromimg and into
 * character boxes with getcharfromrow. findchar matches each box against a char_lattice_list and
 * drops weak or listed-word rows, and outchars joins the kept results. The scanners share a cursor
 * in beg_height, end_height, beg_weight and row_orientation, so a row must be found before its
 * boxes, and they overwrite lattice_str with marker values that later passes read. Display methods
 * add a 24-line strip under each visible row, which the coordinate and crop methods subtract
 * again.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
namespace orc_getchars
{
    /// <summary>
    /// 图片处理相关的类
    /// </summary>
    public class imgcharlist
    {
        //点阵中每一位的含义
        //255表示白色
        //0表示黑色
        //11 识别成功
        //12 废除行
        //13 未获得相似数曲线
        //14 识别成功但是识别率不高
        //----------
        /// <summary>
        /// 图像矩阵
        /// </summary>
        private byte[] lattice_str;
        /// <summary>
        /// 原始图像矩阵
        /// </summary>
        private byte[] soucepic;
        /// <summary>
        /// 显示出来的图像
        /// </summary>
        private byte[] lattice_show;
        /// <summary>
        /// 显示出来的图像长度,加上间隔后的
        /// </summary>
        public int show_length;
        /// <summary>
        /// 图像的长度
        /// </summary>
        private int img_length;
        /// <summary>
        /// 图像的宽度
        /// </summary>
        private int img_weight;
        /// <summary>
        /// 识别的数量
        /// </summary>
        public int similarnum;
        /// <summary>
        /// 图像中包含字的数量,只包含未被废除的行
        /// </summary>
        private int charnum;
        /// <summary>
        /// 图像本行开始的坐标,主要用来鼠标选取时的显示
        /// </summary>
        public int imgshowbenheight;
        /// <summary>
        /// 是否是存在文字领域
        /// </summary>
        private bool row_orientation;
        /// <summary>
        /// 上下点之间的起始高度
        /// </summary>
        private int beg_height;
        /// <summary>
        /// 上下点之间的结束高度
        /// </summary>
        private int end_height;
        /// <summary>
        /// 包含文字的图像的起始宽度
        /// </summary>
        private int beg_weight;
        /// <summary>
        /// 文本左边确定的极点
        /// </summary>
        private int bencol;
        /// <summary>
        /// 按照字分割后的图像
        /// </summary>
        public charslist charslistfromimg;
        /// <summary>
        /// 单纯的获得一个字的方式
        /// </summary>
        public char_lattice char_single;
        /// <summary>
        /// 将原始文字和识别结果拼合后显示出来
        /// </summary>
        private void madeshowimg()
        {
            // Builds lattice_show from the marked working image lattice_str. Each visible row's
            // strip is copied, running from the line after the previous row through the row's
            // end_height, and 24 extra lines follow it: the first is set to 128 and the rest to
            // 255. A row is visible when it is not flagged delrow and has boxes. The first box's
            // end_height stands for the whole row because getcharfromrow gives every box in a row
            // the same heights.
            int lastendheight = 0;
            int rownum = 0;
            int nlongth = 0;
            // This first pass only counts visible rows so the buffer can be sized once. Example:
            // 100 image lines of width 50 with two visible rows give show_length 148 and a buffer
            // of 7400 bytes.
            foreach (rowcharslist rowchars in charslistfromimg.chars)
            {
                if (rowchars.delrow) continue;
                if (rowchars.rowchars.Count == 0) continue;
                rownum++;
            }
            show_length = img_length + rownum * 24;
            lattice_show = new byte[img_length * img_weight + rownum * 24 * img_weight];
            foreach (rowcharslist rowchars in charslistfromimg.chars)
            {
                if (rowchars.delrow) continue;
                if (rowchars.rowchars.Count == 0) continue;
                int finendheight = rowchars.rowchars[0].end_height;
                Array.Copy(lattice_str, lastendheight* img_weight, lattice_show, nlongth, (finendheight - lastendheight+1)* img_weight);
                nlongth += (finendheight-lastendheight+1) * img_weight;
                for (int i = nlongth; i < nlongth+24* img_weight; i++)
                {
                    // Only the first line of each strip gets 128; the other 23 lines are 255.
                    if (i < (nlongth + img_weight))
                        lattice_show[i] = 128;
                    else
                        lattice_show[i] = 255;
                }
                nlongth += 24 * img_weight;
                // The next copy starts on the line after this row's end.
                lastendheight = finendheight + 1;
            }
            if (img_length > lastendheight + 1)
            {
                Array.Copy(lattice_str, lastendheight* img_weight, lattice_show, nlongth, (img_length-lastendheight)* img_weight);
            }
        }
        /// <summary>
        /// 将原始文字和识别结果拼合后显示出来
        /// </summary>
        /// <param name="warningnum"></param>
        /// <param name="selectrow"></param>
        public void madeshowimg_publish(double warningnum,int selectrow)
        {
            // Uses the same layout as madeshowimg but copies from soucepic instead of the marked
            // buffer, then paints its own marks: a highlight on the selected row, a tint inside
            // each box by score, a frame of value 81 around used boxes, and a plain 255 strip
            // under each row. selectrow is an index among visible rows only and is counted down
            // once per visible row, so 0 picks the first visible row and a negative value
            // highlights none.
            int lastendheight = 0;
            int rownum = 0;
            int nlongth = 0;
            foreach (rowcharslist rowchars in charslistfromimg.chars)
            {
                if (rowchars.delrow) continue;
                if (rowchars.rowchars.Count == 0) continue;
                rownum++;
            }
            show_length = img_length + rownum * 24;
            lattice_show = new byte[img_length * img_weight + rownum * 24 * img_weight];
            foreach (rowcharslist rowchars in charslistfromimg.chars)
            {
                if (rowchars.delrow) continue;
                if (rowchars.rowchars.Count == 0) continue;
                int finendheight = rowchars.rowchars[0].end_height;
                // The copy covers the row through its end line, but nlongth then moves only to the
                // row's beg_height. The painting below therefore addresses the copied lines
                // starting from the row's top.
                Array.Copy(soucepic, lastendheight * img_weight, lattice_show, nlongth, (finendheight - lastendheight + 1) * img_weight);
                nlongth += (rowchars.rowchars[0].beg_height - lastendheight) * img_weight;
                if (selectrow == 0)
                {
                    // Highlight: in the selected row, background pixels (255) from beg_height up
                    // to the line before end_height become 8.
                    int npoint = (rowchars.rowchars[0].end_height - rowchars.rowchars[0].beg_height) * img_weight;
                    for (int i = nlongth; i < nlongth + npoint; i++)
                    {
                        if (lattice_show[i] == 255)
                        {
                            lattice_show[i] = 8;
                        }
                    }
                }
                selectrow--;
                foreach (singlecharposition single in rowchars.rowchars)
                {
                    // Score to tint: -1 leaves the box as it is, exactly 0 tints it 220, a score
                    // below warningnum tints it 238, and a score at or above warningnum tints it
                    // 250. For warningnum 0.8, a score of 0.75 gets 238 and 0.9 gets 250. Only
                    // interior pixels are painted, so the frame lines and columns stay untouched.
                    int colorindex = 0;
                    if (single.similar_scale == -1) colorindex = 0;
                    else if (single.similar_scale == 0) colorindex = 1;
                    else if (single.similar_scale < warningnum) colorindex = 2;
                    else if (single.similar_scale >= warningnum) colorindex = 3;
                    for (int j = 1; j < (single.end_height - single.beg_height); j++)
                    {
                        for (int i = nlongth + single.ben_char_w + 1; i < nlongth + single.end_char_w; i++)
                        {
                            // Boxes flagged notuse keep their background, but their ink (any value
                            // other than 255 or 8) is greyed to 224.
                            if (single.notuse)
                            {
                                if ((lattice_show[i + j * img_weight] != 255) && (lattice_show[i + j * img_weight] != 8))
                                {
                                    lattice_show[i + j * img_weight] = 224;
                                }
                            }
                            else
                            {
                                // In used boxes only background pixels, plain or highlighted, take
                                // the tint, so the ink keeps its value.
                                if ((lattice_show[i + j * img_weight] == 255) || (lattice_show[i + j * img_weight] == 8))
                                {
                                    switch (colorindex)
                                    {
                                        case 0:
                                            break;
                                        case 1:
                                            lattice_show[i + j * img_weight] = 220;
                                            break;
                                        case 2:
                                            lattice_show[i + j * img_weight] = 238;
                                            break;
                                        case 3:
                                            lattice_show[i + j * img_weight] = 250;
                                            break;
                                    }
                                }
                            }
                        }
                    }
                    // Frames are drawn only for used boxes. The top edge goes on the row's first
                    // line and the two side columns run down to end_height; the bottom edge is
                    // drawn after nlongth moves.
                    if (single.notuse) continue;
                    for (int i = nlongth + single.ben_char_w; i <= nlongth + single.end_char_w; i++)
                    {
                        lattice_show[i] = 81;
                    }
                    for (int j = 0; j <= (single.end_height - single.beg_height); j++)
                    {
                        lattice_show[nlongth + j * img_weight + single.ben_char_w] = 81;
                        lattice_show[nlongth + j * img_weight + single.end_char_w] = 81;
                    }
                }
                // Moves nlongth to the row's end line, where the bottom edges of all used boxes
                // are drawn.
                nlongth += (finendheight - rowchars.rowchars[0].beg_height) * img_weight;
                foreach (singlecharposition single in rowchars.rowchars)
                {
                    if (single.notuse) continue;
                    for (int i = nlongth + single.ben_char_w; i <= nlongth + single.end_char_w; i++)
                    {
                        lattice_show[i] = 81;
                    }
                }
                // Steps past the end line and writes the 24-line strip, all 255; unlike
                // madeshowimg there is no 128 line.
                nlongth += img_weight;
                for (int i = nlongth; i < nlongth + 24 * img_weight; i++)
                {
                    lattice_show[i] = 255;
                }
                nlongth += 24 * img_weight;
                lastendheight = finendheight + 1;
            }
            // The remainder below the last visible row comes from soucepic, as in madeshowimg.
            if (img_length > lastendheight + 1)
            {
                Array.Copy(soucepic, lastendheight * img_weight, lattice_show, nlongth, (img_length - lastendheight) * img_weight);
            }
        }
        /// <summary>
        /// 获得图像的长度
        /// </summary>
        /// <returns></returns>
        public int show_img_length()
        {
            // Image height in lines, not the taller show_length of the display buffer.
            return img_length;
        }
        /// <summary>
        /// 序列化为二进制
        /// </summary>
        /// <returns></returns>
        public byte[] madetobyte()
        {
            // Stores the working image lattice_str with its marker values, not soucepic, together
            // with the sizes, the counters and the serialized row list, each under its own name.
            // Ints are four bytes in BitConverter's platform byte order, matching ToInt32 in init.
            dalridor.belnelix_classsave_function fun = new dalridor.belnelix_classsave_function();
            fun.addsingle("lattice_str", lattice_str);
            fun.addsingle("img_length", BitConverter.GetBytes(img_length));
            fun.addsingle("img_weight", BitConverter.GetBytes(img_weight));
            fun.addsingle("similarnum", BitConverter.GetBytes(similarnum));
            fun.addsingle("charnum", BitConverter.GetBytes(charnum));
            fun.addsingle("charslistfromimg", charslistfromimg.madetobyte());
            return fun.makebyte();
        }
        /// <summary>
        /// 从二进制结构中反序列化
        /// </summary>
        /// <param name="con"></param>
        /// <returns></returns>
        public bool init(byte[] con)
        {
            // A missing key only clears the result flag; the remaining keys are still read, so a
            // partial record leaves the previous values in the fields it lacks.
            bool back = true;
            dalridor.belnelix_classsave_function fun = new dalridor.belnelix_classsave_function();
            fun.initfrombyte(con);
            int find = fun.find("lattice_str",0);
            if (find == -1)
                back = false;
            else
            {
                lattice_str = new byte[(fun.savelist[find]).con.Length];
                Array.Copy(fun.savelist[find].con, lattice_str, fun.savelist[find].con.Length);
                // soucepic becomes a copy of the stored working image. After loading, crops and
                // the display therefore start from the saved, marked pixels.
                soucepic = new byte[lattice_str.Length];
                Array.Copy(lattice_str, soucepic, lattice_str.Length);
            }

            find = fun.find("img_length", 0);
            if (find == -1)
                back = false;
            else
            {
                img_length = BitConverter.ToInt32(fun.savelist[find].con,0);
            }
            find = fun.find("img_weight", 0);
            if (find == -1)
                back = false;
            else
            {
                img_weight = BitConverter.ToInt32(fun.savelist[find].con, 0);
            }
            find = fun.find("similarnum", 0);
            if (find == -1)
                back = false;
            else
            {
                similarnum = BitConverter.ToInt32(fun.savelist[find].con, 0);
            }
            find = fun.find("charnum", 0);
            if (find == -1)
                back = false;
            else
            {
                charnum = BitConverter.ToInt32(fun.savelist[find].con, 0);
            }
            imgshowbenheight = 0;
            find = fun.find("charslistfromimg", 0);
            if (find == -1)
                back = false;
            else
            {
                // Row data is loaded into the charslistfromimg object that the constructor
                // created.
                charslistfromimg.init(fun.savelist[find].con);
            }
            imgshowbenheight = 0;
            return back;
        }
        /// <summary>
        /// 从二进制文件结构里面获得
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public bool loadfromfile(string filename)
        {
            // Returns false only when the file yields no bytes. Once bytes are read it returns
            // true whatever init reports.
            byte[] con = dalridor.belnelix_classsave_function.loadtofile(filename);
            if (con == null) return false;
            init(con);
            return true;
        }
        /// <summary>
        /// 保存为二进制文件
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public bool savetofile(string filename)
        {
            bool back = dalridor.belnelix_classsave_function.savetofile(filename, madetobyte());
            return back;
        }
        /// <summary>
        /// 显示包含的字符数量
        /// </summary>
        /// <returns></returns>
        public int showimgcontaincharnum()
        {
            // charnum counts the boxes added by comminute, less those of rows that findchar drops;
            // delrow does not adjust it.
            return charnum;
        }
        /// <summary>
        /// 识别用的线程锁
        /// </summary>
        private object ocrlock = new object();
        /// <summary>
        /// 简单排版的行数
        /// </summary>
        public int linesnum=0;
        /// <summary>
        /// 简单排版的总行数
        /// </summary>
        public int totallines = 0;
        /// <summary>
        /// 默认使用的字库
        /// </summary>
        public char_lattice_list defaultword = null;
        /// <summary>
        /// 是否已经进行过识别
        /// </summary>
        private bool havegetchar = false;
        /// <summary>
        /// 创建一个对象
        /// </summary>
        public imgcharlist()
        {
            // lattice_str stays null until addimg, loadimg or init runs, and comminute returns 0
            // while it is null. charslistfromimg and char_single are created once here and reused:
            // addimg clears the row list, and every getchar overwrites char_single.
            lattice_str = null;
            img_length = 0;
            img_weight = 0;
            char_single = new char_lattice();
            charslistfromimg = new charslist();
            charnum = 0;
            imgshowbenheight = 0;
        }
        /// <summary>
        /// 添加一个图片
        /// </summary>
        /// <param name="content">图片的原始数据</param>
        /// <param name="w">图片宽度</param>
        /// <param name="h">图片高度</param>
        public void addimg(byte[] content, int w, int h)
        {
            // lattice_str keeps the caller's array itself, so comminute and findchar write their
            // marks into it. soucepic gets a separate copy, which the crop methods and the
            // published display read. w is the width and h the height, and the array is read row
            // by row as w*h bytes.
            lattice_str = content;
            soucepic = new byte[content.Length];
            Array.Copy(content, soucepic, content.Length);
            img_weight = w;
            img_length = h;
            // Resetting the cursor and counters makes earlier rows and results meaningless;
            // comminute must run again before findchar.
            row_orientation = false;
            beg_height = 0;
            end_height = 0;
            beg_weight = 0;
            charnum = 0;
            imgshowbenheight = 0;
            similarnum = 0;
            charslistfromimg.chars.Clear();
        }
        /// <summary>
        /// 除去一个图像的上部
        /// 参数是显示图像中的坐标
        /// </summary>
        /// <param name="y">要除去的上部所在坐标</param>
        public void delup(int y)
        {
            if ((y < 0) || (y >= this.show_length)) return;
            int addnum = 0;
            foreach (rowcharslist rowchars in this.charslistfromimg.chars)
            {
                if (rowchars.delrow) continue;
                if (rowchars.rowchars.Count == 0) continue;
                if (rowchars.rowchars[0].end_height < y - addnum * 24)
                    addnum++;
                else
                    break;
            }
            y -= addnum * 24;
            if (y < 0 || y >= img_length) return;
            // Keeps lines y+1 onward of soucepic and drops line y as well. For a 100-line image
            // and y = 36 the new image has 63 lines.
            byte[] newbyte = new byte[img_weight * (img_length - y - 1)];
            Array.Copy(soucepic, img_weight * (y + 1), newbyte, 0, soucepic.Length - img_weight * (y + 1));
            // addimg clears the old rows, and the call below re-segments with delnotuserow off. It
            // uses defaultword's limits, or 32 by 32 with no line removal when defaultword is
            // null. Recognition results are gone until findchar runs again.
            this.addimg(newbyte, img_weight, img_length - y - 1);
            if (defaultword == null)
                this.comminute(32, 32, false, 0);
            else
                this.comminute(defaultword.maxwidth, defaultword.maxheight, false, defaultword.dealwithlongline);
        }
        /// <summary>
        /// 除去一个图像的下部
        /// 参数是图像显示中的坐标
        /// </summary>
        /// <param name="y">要除去的下部所在的坐标</param>
        public void deldown(int y)
        {
            if ((y <= 0) || (y >= this.show_length)) return;
            int addnum = 0;
            foreach (rowcharslist rowchars in this.charslistfromimg.chars)
            {
                if (rowchars.delrow) continue;
                if (rowchars.rowchars.Count == 0) continue;
                if ((rowchars.rowchars[0].end_height + 24) < (y - addnum * 24))
                    addnum++;
                else
                    break;
            }
            y -= (addnum * 24);
            if (y <= 0 || y >= img_length) return;
            byte[] newbyte = new byte[img_weight * y];
            Array.Copy(soucepic, newbyte, img_weight * y);
            this.addimg(newbyte, img_weight, y);
            if (defaultword == null)
                this.comminute(32, 32, false, 0);
            else
                this.comminute(defaultword.maxwidth, defaultword.maxheight, false, defaultword.dealwithlongline);
        }
        /// <summary>
        /// 除去一个图像的左部
        /// </summary>
        /// <param name="x">要除去的部分所在位置</param>
        public void delleft(int x)
        {
            // x is an image column; it needs no mapping because the strips only add lines. Columns
            // x onward of every line are kept, so a 200-wide image cut at 30 becomes 170 wide.
            if (x <= 0 || x >= img_weight) return;
            byte[] newbyte = new byte[img_length * (img_weight - x)];
            for (int i = 0; i < img_length; i++)
            {
                Array.Copy(soucepic, i * img_weight + x, newbyte, i * (img_weight - x), img_weight - x);
            }
            this.addimg(newbyte, img_weight - x, img_length);
            if (defaultword == null)
                this.comminute(32, 32, false, 0);
            else
                this.comminute(defaultword.maxwidth, defaultword.maxheight, false, defaultword.dealwithlongline);
        }
        /// <summary>
        /// 除去一个图像的右部
        /// </summary>
        /// <param name="x">要除去的部分左边缘所在位置</param>
        public void delright(int x)
        {
            // Keeps columns 0 to x-1 of each line.
            if (x <= 0 || x >= img_weight) return;
            byte[] newbyte = new byte[img_length * x];
            for (int i = 0; i < img_length; i++)
            {
                Array.Copy(soucepic, i * img_weight, newbyte, i * x, x);
            }
            this.addimg(newbyte, x, img_length);
            if (defaultword == null)
                this.comminute(32, 32, false, 0);
            else
                this.comminute(defaultword.maxwidth, defaultword.maxheight, false, defaultword.dealwithlongline);
        }
        /// <summary>
        /// 判断字符是否是英文或者数字
        /// </summary>
        /// <param name="c">输入的字符</param>
        /// <returns>判断的结果</returns>
        public bool ifletterornum(char c)
        {
            // Only ASCII letters and digits count. show_img draws results that start with one in
            // the smaller font.
            if (c >= 'a' && c <= 'z')
            {
                return true;
            }
            if (c >= 'A' && c <= 'Z')
            {
                return true;
            }
            if (c >= '0' && c <= '9')
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 显示图像在控件中
        /// </summary>
        /// <param name="g"></param>
        /// <param name="wordsize"></param>
        /// <param name="warningnum"></param>
        /// <param name="selectrow"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void show_img(Graphics g, int wordsize,double warningnum,int selectrow,int x,int y)
        {
            // Returns right after clearing when no image is loaded. wordsize 0 falls back to 15,
            // and the size actually used is one less, so the default draws at size 14 and letters
            // and digits at 10.
            g.Clear(Color.White);
            if (img_weight == 0 || img_length == 0) return;
            if (wordsize == 0)
                wordsize = 15;
            wordsize--;
            // lattice_show is rebuilt on every paint, so the crosshair below does not persist
            // between calls.
            madeshowimg_publish(warningnum, selectrow);
            int i;
            // When the global setting is on, display line y and column x are set to 100, each only
            // if it lies inside the display buffer.
            if (programsetting.issetXYline)
            {
                if (y >= 0 && y < show_length)
                {
                    i = y * img_weight;
                    while (i < (y + 1) * img_weight)
                    {
                        lattice_show[i] = 100;
                        i++;
                    }
                }
                if (x >= 0 && x < img_weight)
                {
                    i = 0;
                    while (i < show_length)
                    {
                        lattice_show[i * img_weight + x] = 100;
                        i++;
                    }
                }
            }

            #region 创建基本的图片
            // The 8-bit indexed bitmap is filled line by line because its Stride is rounded up to
            // a multiple of four bytes. Width 50 gives stride 52, and the two padding bytes of
            // each line stay 0. The pixel bytes act as palette indexes.
            Bitmap bitmap = new Bitmap(img_weight, show_length, System.Drawing.Imaging.PixelFormat.Format8bppIndexed);
            Rectangle rect = new Rectangle(0, 0, img_weight, show_length);
            System.Drawing.Imaging.BitmapData bitmapData = bitmap.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format8bppIndexed);
            IntPtr ptr = bitmapData.Scan0;
            int bytes = bitmapData.Stride * show_length;
            byte[] rgbValues = new byte[bytes];
            Array.Clear(rgbValues, 0, bytes);
            i = 0;
            while (i < show_length)
            {
                Array.Copy(lattice_show, i * img_weight, rgbValues, i * bitmapData.Stride, img_weight);
                i++;
            }
            System.Runtime.InteropServices.Marshal.Copy(rgbValues, 0, ptr, rgbValues.Length);
            bitmap.UnlockBits(bitmapData);
            #endregion
            #region 显示字符
            try
            {
                // Text is drawn on a copy because Graphics.FromImage does not accept indexed pixel
                // formats.
                Bitmap secondbitmap = new Bitmap(bitmap);
                int nshowheight = 0;
                Graphics bitmapg = Graphics.FromImage(secondbitmap);
                Font drawFont = new Font("楷体", wordsize);
                Font drawFont1 = new Font("楷体", wordsize - 4);
                SolidBrush drawBrush = new SolidBrush(Color.Black);
                PointF drawPoint;
                // Each result is drawn in the strip under its row. Its y is the box's end_height,
                // plus 24 for every visible row drawn before it, plus 1; its x starts 5 columns
                // left of the box. nshowheight advances only for visible rows, which matches the
                // layout madeshowimg_publish built.
                foreach (rowcharslist rowchars in this.charslistfromimg.chars)
                {
                    if (rowchars.delrow) continue;
                    if (rowchars.rowchars.Count == 0) continue;
                    foreach (singlecharposition single in rowchars.rowchars)
                    {
                        // notuse boxes and empty results are not drawn.
                        if (single.notuse) continue;
                        if (single.findchar == "") continue;
                        try
                        {
                            // If drawing throws while the small font is chosen, the text is drawn
                            // again with the regular font.
                            if (ifletterornum(single.findchar[0]))
                            {
                                drawPoint = new PointF(single.ben_char_w - 5, single.end_height + nshowheight * 24 + 1);
                                bitmapg.DrawString(single.findchar, drawFont1, drawBrush, drawPoint);
                            }
                            else
                            {
                                drawPoint = new PointF(single.ben_char_w - 5, single.end_height + nshowheight * 24 + 1);
                                bitmapg.DrawString(single.findchar, drawFont, drawBrush, drawPoint);
                            }
                        }
                        catch
                        {
                            drawPoint = new PointF(single.ben_char_w - 5, single.end_height + nshowheight * 24 + 1);
                            bitmapg.DrawString(single.findchar, drawFont, drawBrush, drawPoint);
                        }
                    }
                    nshowheight++;
                }
                // The finished image is drawn at vertical offset imgshowbenheight. Any failure in
                // this block is swallowed, and the base bitmap is disposed in either case.
                g.DrawImage(secondbitmap, 0, imgshowbenheight);
                secondbitmap.Dispose();
            }
            catch
            {

            }
            finally
            {
                bitmap.Dispose();
            }
            #endregion
        }
        /// <summary>
        /// 显示图像在控件中的第二张图,用来调试用
        /// </summary>
        /// <param name="g"></param>
        /// <param name="wordsize"></param>
        public void show_img1(Graphics g, int wordsize)
        {
            // Draws a chart of all 256 byte values so the look of each pixel value can be
            // compared. Each value fills a 20-line band from column 20 to 199, and its number is
            // drawn at the top of the band.
            g.Clear(Color.White);
            int nzoom = 20;
            #region 创建基本的图片
            Bitmap bitmap = new Bitmap(200, 256 * nzoom, System.Drawing.Imaging.PixelFormat.Format8bppIndexed);
            Rectangle rect = new Rectangle(0, 0, 200, 256 * nzoom);
            System.Drawing.Imaging.BitmapData bitmapData = bitmap.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format8bppIndexed);
            IntPtr ptr = bitmapData.Scan0;
            int bytes = bitmapData.Stride * 256 * nzoom;
            byte[] rgbValues = new byte[bytes];
            Array.Clear(rgbValues, 0, bytes);
            int i = 0;
            while (i < 256 * nzoom)
            {
                byte[] save = new byte[200];
                for (int j = 0; j < 20; j++)
                {
                    save[j] = 255;
                }
                for (int j = 20; j < 200; j++)
                {
                    save[j] = (byte)(i / nzoom);
                }
                Array.Copy(save, 0, rgbValues, i * bitmapData.Stride, 200);
                i++;
            }
            System.Runtime.InteropServices.Marshal.Copy(rgbValues, 0, ptr, rgbValues.Length);
            bitmap.UnlockBits(bitmapData);

            #endregion
            #region 显示字符
            try
            {
                Bitmap secondbitmap = new Bitmap(bitmap);
                Graphics bitmapg = Graphics.FromImage(secondbitmap);
                Font drawFont = new Font("楷体", wordsize);
                SolidBrush drawBrush = new SolidBrush(Color.Black);
                i = 0;
                while (i < 256)
                {
                    PointF drawPoint = new PointF(0, i * nzoom);
                    bitmapg.DrawString(i.ToString(), drawFont, drawBrush, drawPoint);
                    i++;
                }
                g.DrawImage(secondbitmap, 0, imgshowbenheight);
                secondbitmap.Dispose();
            }
            catch
            {

            }
            finally
            {
                bitmap.Dispose();
            }
            #endregion

        }
        #region 识别和分割方法
        /// <summary>
        /// 计算出一张图像中一行的大概高度
        /// </summary>
        /// <param name="maxcharheight">最大行长度</param>
        /// <returns>平均行长度</returns>
        public int averagecharlen(int maxcharheight)
        {
            // Runs the row scanner in measuring mode with minh = maxcharheight / 4. It sums the
            // heights (end minus begin) of rows between 1 and 31 lines and returns their integer
            // mean, or 0 when none qualify. Example: rows of 20, 22 and 40 lines give (20 + 22) /
            // 2 = 21.
            int totalheight = 0;
            int validheight = 0;
            // Clearing row_orientation makes the scanner start at the top. Each successful call
            // then leaves the cursor in place for the next one.
            row_orientation = false;
            beg_height = 0;
            end_height = 0;
            beg_weight = 0;
            // In this mode the scanner still skips rows of at most minh lines but does not split
            // tall blocks. The loop ends when no row is left, when a block is taller than 300
            // lines, or when ink runs into the last line.
            while (getnewrowfromimg(maxcharheight / 4, 0, true))
            {
                int csectheight = this.end_height - this.beg_height;
                if (csectheight > 0 && csectheight < 32)
                {
                    totalheight += csectheight;
                    validheight++;
                }
            }
            if (validheight == 0) return 0;
            int heightback = totalheight / validheight;
            return heightback;
        }
        /// <summary>
        /// 去除笼子之间的小五角星
        /// </summary>
        /// <param name="x0"></param>
        /// <param name="y0"></param>
        public void delqidianline(int x0,int y0)
        {
            // Removes a horizontal stroke at (x0, y0) that steps one line up or down. First it
            // measures the run of pure-0 pixels to the right on y0. If that run is under 22 pixels
            // and the line above or below continues it for more than 2 pixels from the column
            // where it stopped, and the two parts together exceed 21, both parts are set to 192;
            // later ink tests, which look for at most 1 or 2, skip that value. Example: 15 pixels
            // on y0 plus 8 above gives 23, so both parts are removed. Index errors are swallowed.
            try
            {
                if (lattice_str[y0 * img_weight + x0] == 0)
                {
                    int numofblack = 0;
                    int numofx = x0;
                    for (; numofx < img_weight; numofx++)
                    {
                        if (lattice_str[y0 * img_weight + numofx] == 0)
                        {
                            numofblack++;
                        }
                        else
                        {
                            break;
                        }
                    }
                    // Runs of 22 or more on y0 alone are not handled here; delqidianrow clears
                    // them once their row has been found.
                    if (numofblack < 22)
                    {
                        int numofblackup = 0;
                        int numofup = numofx;
                        int upint = 0;
                        // The line above is examined only when y0 is above 1, and the line below
                        // only when one exists.
                        if (y0 > 1)
                        {
                            upint = y0 - 1;
                            for (int i = numofup; i < img_weight; i++)
                            {
                                if (lattice_str[upint * img_weight + i] == 0)
                                {
                                    numofblackup++;
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                        int numofblackdown = 0;
                        int numofdown = numofx;
                        int downint = 0;
                        if (y0 < img_length-1)
                        {
                            downint = y0 + 1;
                            for (int i = numofdown; i < img_weight; i++)
                            {
                                if (lattice_str[downint * img_weight + i] == 0)
                                {
                                    numofblackdown++;
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                        // The upward continuation is used when both sides qualify; the downward
                        // one is tried only when the upward sum is not over 21.
                        if (numofblackup > 2 || numofblackdown > 2)
                        {
                            //往右删除
                            if (numofblack + numofblackup > 21)
                            {
                                numofx = x0;
                                for (; numofx < img_weight; numofx++)
                                {
                                    if (lattice_str[y0 * img_weight + numofx] == 0)
                                    {
                                        lattice_str[y0 * img_weight + numofx] = 192;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                numofup = numofx;
                                if (y0 > 1)
                                {
                                    upint = y0 - 1;
                                    for (int i = numofup; i < img_weight; i++)
                                    {
                                        if (lattice_str[upint * img_weight + i] == 0)
                                        {
                                            lattice_str[upint * img_weight + i] = 192;
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                            else if (numofblack + numofblackdown > 21)
                            {
                                numofx = x0;
                                for (; numofx < img_weight; numofx++)
                                {
                                    if (lattice_str[y0 * img_weight + numofx] == 0)
                                    {
                                        lattice_str[y0 * img_weight + numofx] = 192;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                numofdown = numofx;
                                if (y0 < img_length-1)
                                {
                                    downint = y0 + 1;
                                    for (int i = numofdown; i < img_weight; i++)
                                    {
                                        if (lattice_str[downint* img_weight + i] == 0)
                                        {
                                            lattice_str[downint * img_weight + i] = 192;
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                        }


                    }
                }
            }
            catch
            {

            }

        }
        /// <summary>
        /// 将一张图像细化为单字并组合为句子
        /// </summary>
        /// <param name="maxcharweight">单字最大宽度</param>
        /// <param name="maxcharheight">行最大高度</param>
        /// <param name="delnotuserow"></param>
        /// <param name="delline">除去五角星</param>
        /// <returns>细化图像包含的字符数</returns>
        public int comminute(int maxcharweight, int maxcharheight,bool delnotuserow,int delline)
        {
            // Segments the image in four steps. A cleaning pass visits every pixel, a measuring
            // pass sets the usual row height, a row loop alternates getnewrowfromimg and
            // getcharfromrow, and rows are assembled into rowcharslist objects. Returns the number
            // of boxes found, or 0 when there is no image or no row to measure. Every box gets a
            // blank findchar, so findchar must run afterwards.
            bencol = 0;
            if (lattice_str == null)   return 0;
            if (img_length == 0 || img_weight == 0) return 0;
            // In the cleaning pass, with delline above 0, each pixel is first passed to
            // delqidianline. Any pure-0 pixel with no ink among its eight neighbours then becomes
            // background.
            for (int i = 0; i < img_length; i++)
            {
                for (int j = 0; j < img_weight; j++)
                {
                    if (delline>0)
                    {
                        delqidianline(j, i);
                    }
                    if (lattice_str[i * img_weight + j] == 0)
                    {
                        if (around(j, i) == 0)
                            lattice_str[i * img_weight + j] = 255;
                    }
                }
            }
            //计算平均每行的大概高度
            int nNumOfAverage = averagecharlen(maxcharheight)*3/5;
            // nNumOfAverage is three fifths of the mean row height and becomes minh for the row
            // scanner. A mean of 21 gives 12 (12.6 truncated), so blocks of 12 lines or fewer are
            // skipped and blocks over 24 are split. When it is 0 the method returns before
            // charslistfromimg is cleared.
            if (nNumOfAverage == 0)
            {
                return 0;
            }
            // bencol, the leftmost ink column of the whole image, lets getnewrowfromimg skip rows
            // whose ink starts more than 300 columns to its right.
            bencol = getbencol();
            int savenum = 0;
            //初始化
            row_orientation = false;
            beg_height = 0;
            end_height = 0;
            beg_weight = 0;
            charslistfromimg.clear();
            //初始化
            int h_b =0, h_e = 0, w_b = 0, w_e = 0;
            // beg_weight_safe is passed to getcharfromrow by reference and stored in each new box.
            bool beg_weight_safe = true;
            rowcharslist lastrow = null;
            #region 获取字符信息
            //每一行
            while (true)
            {
                //获取一行的边界
                while (getcharfromrow(ref h_b, ref h_e, ref w_b, ref w_e,maxcharweight,ref beg_weight_safe))
                {
                    //宽度和高度满足要求的
                    bool ifparagraph_ben = false;
                    // On the first pass getcharfromrow returns false at once because no row is
                    // current yet, so lastrow already exists whenever this line runs.
                    if (lastrow.rowchars.Count == 0)
                    {
                        // With delnotuserow set, a row's first box is tested twice. A box starting
                        // before column 25 ends the row with no boxes when the last stored row
                        // ends more than 180 columns short of the right edge and the vertical gap
                        // is under half of maxcharheight; such a row is never stored. A box
                        // starting past column 40 marks the row as a paragraph start.
                        if (delnotuserow)
                        {
                            //除去缩进太大的行
                            if (w_b < 25)
                            {
                                bool ifdelnotuserow = false;
                                if (this.charslistfromimg.chars.Count == 0)
                                {
                                    ifdelnotuserow = false;
                                }
                                else
                                {
                                    // The comparison uses the last stored row's last box;
                                    // warningheight is the gap from that box's bottom to this
                                    // box's top.
                                    rowcharslist row = charslistfromimg.chars[charslistfromimg.chars.Count - 1];
                                    singlecharposition lastsingle = row.rowchars[row.rowchars.Count - 1];
                                    int warningheight = h_b - lastsingle.end_height;
                                    if ((img_weight - lastsingle.end_char_w) > 180 && warningheight < maxcharheight/2)
                                        ifdelnotuserow = true;
                                }
                                if (ifdelnotuserow)
                                    break;

                            }
                            if (w_b > 40)
                                ifparagraph_ben = true;

                        }
                    }
                    // In every mode, a row whose first box starts past half the width is dropped
                    // the same way.
                    if (lastrow.rowchars.Count == 0 && w_b > (img_weight / 2))
                        break;
                    char findchar = ' ';
                    //添加一个单字
                    singlecharposition single = new singlecharposition(h_b, h_e, w_b, w_e, findchar, beg_weight_safe);
                    //是否是段落缩进行
                    single.paragraph_ben = ifparagraph_ben;
                    if (lastrow != null)
                    {
                        lastrow.rowchars.Add(single);
                        // charnum and savenum grow together here; only charnum is reduced later,
                        // by findchar.
                        charnum++;
                        savenum++;
                    }
                }
                //获取一行的图像数据
                if (!getnewrowfromimg(nNumOfAverage, 0, false)) break;
                //开始和结束修饰一下
                int changeposition = beg_height - 1;
                // The line above the new row is set to 64 and the line below it to 128. Both
                // values are above the ink threshold, so later scans treat them as background,
                // while madeshowimg copies them into its image.
                if (changeposition >= 0)
                    for (int i = 0; i < img_weight; i++) lattice_str[changeposition * img_weight + i] = 64;
                changeposition = end_height + 1;
                for (int i = 0; i < img_weight; i++) lattice_str[changeposition * img_weight + i] = 128;
                // Long horizontal runs inside the row are cleared before its boxes are cut.
                delqidianrow();
                // The first row found only creates lastrow. After that, a row with boxes is stored
                // and replaced by a fresh object, while an empty one is reused.
                if (lastrow == null)
                {
                    lastrow = new rowcharslist();
                    continue;
                }
                if (lastrow.rowchars.Count > 0)
                {
                    this.charslistfromimg.chars.Add(lastrow);
                    lastrow = new rowcharslist();
                }
                
            }
            // The last row's boxes are stored once the scanner reports that no rows are left.
            if (lastrow != null && lastrow.rowchars.Count > 0)
            {
                this.charslistfromimg.chars.Add(lastrow);
                lastrow = null;
            }
            #endregion
            return savenum;
        }
        /// <summary>
        /// 从图像中获得新的行信息
        /// </summary>
        /// <param name="minh">行最大高度</param>
        /// <param name="mincon">判定白领域的大小</param>
        /// <param name="averagecharlen">是只求平均行长度调用的还是本方法</param>
        /// <returns>获取成功的结果</returns>
        public bool getnewrowfromimg(int minh,int mincon,bool averagecharlen)
        {
            // Finds the next text row below the cursor and leaves it in beg_height and end_height
            // with row_orientation true. Returns false when none is left, and the next call then
            // restarts at the top. Ink here means a value of at most 1. minh is the largest height
            // that is still skipped. mincon is the largest per-line ink count that ends a row, so
            // 0 means only an empty line does. averagecharlen turns off the split and left-edge
            // tests.
            beg_weight = 0;
            if (lattice_str == null) return false;
            //小于这个数就是存在间隔
            int pixelindex = 0;
            int csectgap;
            // minlinepoint ends as the smallest ink count among the lines added after the row's
            // first line. A value of 10000 means none was added.
            int minlinepoint = 10000;
            // cend_height keeps the previous row's end, which is where a tall block is rescanned
            // from.
            int cend_height=0;
            //计算从这个点开始
            if (row_orientation == false)
            {
                // row_orientation doubles as the resume flag. False restarts at the top of the
                // image; true resumes on the line below the last row's end_height. pixelindex is
                // the flat pixel index and moves in step with the line counter csectgap.
                pixelindex = 0;
                csectgap = 0;
                cend_height = 0;
            }
            else
            {
                pixelindex=(this.end_height + 1) * img_weight;
                csectgap = this.end_height + 1;
                cend_height = this.end_height;
            }
            row_orientation = false;
            beg_height = 0;
            end_height = 0;
            bool begok = false;
            //找开始
            for (; csectgap < img_length - 1; csectgap++)
            {
                int sumofblack = 0;
                for (int i = 0; i < img_weight; i++)
                {
                    if (this.lattice_str[pixelindex] <= 1) sumofblack++;//是起始行的条件
                    pixelindex++;
                }
                // The loop above has already moved pixelindex to the next line, so this reads the
                // line underneath. A start is accepted only when this line and the next together
                // hold more than 10 ink pixels; 3 + 6 = 9 is passed over.
                if (sumofblack > 0)
                {
                    //判断起点失败,有用的行要有一定的点数,这样下面才能准确找到结束,分割出来的字才不会支离破碎
                    int nextnum = 0;
                    for (int i = 0; i < img_weight; i++)
                    {
                        if (this.lattice_str[pixelindex + i] <= 1) nextnum++;
                    }
                    if (nextnum + sumofblack > 10)
                    {
                        begok = true;
                        beg_height = csectgap;
                        break;
                    }
                }
            }
            //找开始失败
            if (!begok)
            {
                return false;
            }
            // end_height starts on the start line, and the end search begins on the line after it,
            // where pixelindex already points.
            end_height = csectgap;
            csectgap++;
            //找结束
            if (begok)
            {
                begok = false;
                // Each following line extends the row unless it holds no ink, holds at most 2 ink
                // pixels once the row spans over 22 lines, or holds at most mincon. The line that
                // ends the row is not part of it. If the image ends first, the scan fails and
                // clears the row.
                for (; csectgap < img_length; csectgap++)
                {
                    int sumofblack = 0;
                    for (int i = 0; i < img_weight; i++)
                    {
                        if (this.lattice_str[pixelindex] <= 1) sumofblack++;
                        pixelindex++;
                    }
                    if (sumofblack == 0)
                    {
                        begok = true;
                        break;
                    }
                    if (end_height - beg_height>22 && sumofblack <= 2)
                    {
                        begok = true;
                        break;
                    }
                    if (sumofblack <= mincon)
                    {
                        begok = true;
                        break;
                    }
                    if (minlinepoint > sumofblack)
                        minlinepoint = sumofblack;
                    end_height = csectgap;
                }
            }
            //找结束成功
            if (begok)
            {
                // A block spanning over 300 lines stops the whole scan with row_orientation false.
                if ((end_height - beg_height) > 300)
                    return false;
                //行长度小于平均值的一半 或 当前的是单字识别方法
                if ((end_height - beg_height) <= 2 || (end_height - beg_height) <= minh)
                {
                    // Too short means a height of at most 2 or at most minh, for example 12 or
                    // less with minh 12. The block is skipped by resuming below it.
                    row_orientation = true;
                    return getnewrowfromimg(minh, 0, averagecharlen);
                }
                //行长度大于平均值的两倍
                if ((end_height - beg_height) > minh * 2 && !averagecharlen)
                {
                    // Blocks over twice minh (over 24 lines for minh 12) are rescanned from
                    // cend_height with mincon = minlinepoint, which splits touching text rows at
                    // their thinnest line. The averaging pass skips this so it measures raw block
                    // heights.
                    row_orientation = true;
                    end_height = cend_height;
                    return getnewrowfromimg(minh, minlinepoint, averagecharlen);
                }
                //满足两个条件获取到行的信息
                if ((getcolben() <0 || getcolben() > (bencol+300)) && !averagecharlen)
                {
                    // Outside measuring mode, a row with no ink column, or with its leftmost ink
                    // more than 300 columns right of bencol, is skipped by resuming below it.
                    row_orientation = true;
                    return getnewrowfromimg(minh, 0, averagecharlen);
                }
                // Success leaves row_orientation true, which lets getcharfromrow work on this row
                // and makes the next call resume below end_height.
                row_orientation = true;
                return row_orientation;
            }
            //找结束失败
            row_orientation = false;
            beg_height = 0;
            end_height = 0;
            return row_orientation;
        }
        /// <summary>
        /// 获得指定范围的点数
        /// </summary>
        /// <param name="h_b"></param>
        /// <param name="h_e"></param>
        /// <param name="w_b"></param>
        /// <param name="w_e"></param>
        /// <returns></returns>
        public int getcharpointnum(int h_b,int h_e,int w_b,int w_e)
        {
            // Counts pixels of value at most 2 in lines h_b to h_e - 1 and columns w_b to w_e - 1;
            // the end bounds are excluded. An out-of-range end is moved to the last line or
            // column. Any index error makes the count 1000, which the callers' tests for 0 read as
            // not empty.
            int back = 0;
            if (h_b < 0 || h_b >= img_length) h_b = 0;
            if (w_b < 0 || w_b >= img_weight) h_b = 0;
            if (h_e < 0 || h_e >= img_length) h_e = img_length - 1;
            if (w_e < 0 || w_e >= img_weight) w_e = img_weight - 1;
            try
            {
                for (int i = w_b; i < w_e; i++)
                {
                    for (int j = h_b; j < h_e; j++)
                    {
                        if (lattice_str[j * img_weight + i] <= 2)
                        {
                            back++;
                        }
                    }
                }
            }
            catch
            {
                back = 1000;
            }
            return back; 
        }
        /// <summary>
        /// 从当前行中获得下一个单字的范围
        /// </summary>
        /// <param name="h_b">单字的起始高度</param>
        /// <param name="h_e">单字的结束高度</param>
        /// <param name="w_b">单字的起始宽度</param>
        /// <param name="w_e">单字的结束宽度</param>
        /// <param name="maxcharweight">单字最大宽度</param>
        /// <param name="cutapartperfect"></param>
        /// <returns>是否获得了单字</returns>
        public bool getcharfromrow(ref int h_b, ref int h_e, ref int w_b, ref int w_e, int maxcharweight, ref bool cutapartperfect)
        {
            // Cuts the next character box from the current row, starting at column beg_weight, and
            // moves beg_weight past the box so repeated calls walk the row left to right. Returns
            // false when no row is current or the row is used up. It finds the box's first ink
            // column, walks right until a gap, shape or width rule ends the box, narrows boxes
            // wider than maxcharweight, and trims stray corner dots. Several steps erase pixels to
            // 192 and restart with beg_weight at the box start.
            if (!row_orientation) return false;
            bool findok = false;
            int charbeg = 0;
            int charend = 0;
            int col = beg_weight;
            int totalpoint = 0;
            // tophei and bottomhei start inverted, so the first ink pixel sets both; together they
            // track the vertical extent of the box's ink.
            int tophei = end_height;
            int bottomhei = beg_height;
            int colpoint;
            //找单字开始的列
            for (; col < img_weight; col++)
            {
                // The first column with an ink pixel (value at most 1) in the row's lines becomes
                // charbeg.
                colpoint = 0;
                for (int row = beg_height; row <= end_height; row++)
                {
                    if (lattice_str[row * img_weight + col] <= 1)
                    {
                        colpoint++;
                        if (row < tophei) tophei = row;
                        if (row > bottomhei) bottomhei = row;
                    }
                }
                if (colpoint != 0)
                {
                    totalpoint += colpoint;
                    findok = true;
                    charbeg = col;
                    break;
                }
            }
            // The end walk starts one column right of charbeg and counts values up to 2 as ink.
            col++;
            // gapnum counts consecutive empty columns and maxgap keeps its highest value.
            // lastgapcol is the last empty column before ink resumed after the latest gap.
            // splitpos is the first column that met a split rule.
            int gapnum = 0;
            int maxgap = 0;
            int lastgapcol = -1;
            bool aftergap = false;
            int splitpos = -1;
            bool cansplit = true;
            //找单字结束的列
            if (findok)
            {
                findok = false;
                int uppercols = 0;
                bool onlyupper = true;
                for (; col < img_weight; col++)
                {
                    bool hasupper = false;
                    bool haslower = false;
                    colpoint = 0;
                    bool leftempty = false;
                    bool rightnear = false;
                    int midrow = beg_height + (end_height - beg_height + 1) / 2;
                    for (int row = beg_height; row <= end_height; row++)
                    {
                        // leftempty means some ink pixel in the column has no ink in its three
                        // left neighbours, so a stroke starts here. rightnear means some ink pixel
                        // that has left neighbours also has right ones, so a stroke crosses the
                        // column. A crossing stroke cancels leftempty.
                        if (lattice_str[row * img_weight + col] <= 2)
                        {
                            if (around_leftnearside(col, row) == 0)
                                leftempty = true;
                            else if (around_rightnearside(col, row) > 0)
                                rightnear = true;
                            if (row < midrow)
                                hasupper = true;
                            else
                                haslower = true;
                            colpoint++;
                            if (row < tophei) tophei = row;
                            if (row > bottomhei) bottomhei = row;
                        }
                    }
                    if (rightnear) leftempty = false;
                    //记录宽度过大时可以切分的位置
                    if (col - charbeg + 1 > 16 && cansplit && leftempty)
                    {
                        // Split candidates, where only the first match counts: a stroke start once
                        // the box is over 16 columns wide, an empty column once over 20, or a
                        // column with at most 3 ink pixels once over 24. A candidate is used only
                        // if the finished box turns out too wide.
                        splitpos = col;
                        cansplit = false;
                    }
                    if (col - charbeg + 1 > 20 && colpoint == 0 && cansplit)
                    {
                        splitpos = col;
                        cansplit = false;
                    }
                    if (col - charbeg + 1 > 24 && colpoint <= 3 && cansplit)
                    {
                        splitpos = col;
                        cansplit = false;
                    }
                    //开头只有上半部分的点时在这里分开
                    if (uppercols >= 6 && onlyupper && !hasupper)
                    {
                        // A leading run of at least six columns with ink only above midrow is cut
                        // off at the first column that has no upper ink.
                        findok = true;
                        beg_weight = col;
                        break;
                    }
                    // onlyupper ends at the first column with lower ink, so the rule above applies
                    // only at the start of a box.
                    if (onlyupper)
                    {
                        if (hasupper && !haslower)
                            uppercols++;
                        else if (haslower)
                            onlyupper = false;
                    }
                    // totalpoint sums the ink of all columns from charbeg onward.
                    totalpoint += colpoint;
                    if (colpoint == 0)
                    {
                        gapnum++;
                        if (maxgap < gapnum) maxgap = gapnum;
                    }
                    else
                    {
                        gapnum = 0;
                        charend = col;
                        // lastgapcol becomes the last empty column of the gap just closed. Empty
                        // columns 14 and 15 followed by ink at 16 give 15.
                        if (aftergap)
                        {
                            lastgapcol = col - 1;
                            aftergap = false;
                        }
                    }
                    if (gapnum == 1) aftergap = true;
                    // Two empty columns end a speck with under 3 ink pixels in total, or a box
                    // with at most one column before the gap and under 10 pixels.
                    if (gapnum >= 2 && totalpoint < 3)
                    {
                        findok = true;
                        beg_weight = col;
                        break;
                    }
                    if (gapnum == 2 && col - charbeg - 1 <= 1 && totalpoint < 10)
                    {
                        findok = true;
                        beg_weight = col;
                        break;
                    }
                    if (gapnum == 2)
                    {
                        // After two empty columns, ink lying wholly above or wholly below the
                        // middle line and spanning under half the row height (under 10 of 20
                        // lines, for example) ends the box. The exception is when the lower half
                        // of the next five columns is empty.
                        int midheight = (end_height - beg_height) / 2 + beg_height;
                        if (midheight > bottomhei || midheight < tophei)
                        {
                            if ((bottomhei - tophei) * 100 / (end_height - beg_height + 1) < 50)
                            {
                                bool ifsplit = true;
                                int checkbeg = col + 1;
                                int checkend = checkbeg + 5;
                                // Because getcharpointnum excludes its end bounds, this look-ahead
                                // covers columns col + 1 to col + 5 and lines from the middle to
                                // end_height - 1.
                                if (getcharpointnum(beg_height + (end_height - beg_height) / 2, end_height, checkbeg, checkend) == 0)
                                    ifsplit = false;
                                if (ifsplit)
                                {
                                    findok = true;
                                    beg_weight = col;
                                    break;
                                }
                            }
                        }
                    }
                    if (gapnum == 3)
                    {
                        // After three empty columns, ink lying wholly above or below the middle
                        // line ends the box if it spans under half the height. It also ends the
                        // box if the next five columns are empty in their upper half or in their
                        // lower half.
                        int midheight = (end_height - beg_height) / 2 + beg_height;
                        if (midheight > bottomhei || midheight < tophei)
                        {
                            if ((bottomhei - tophei) * 100 / (end_height - beg_height + 1) < 50)
                            {
                                findok = true;
                                beg_weight = col;
                                break;
                            }
                            int checkbeg = col + 1;
                            int checkend = checkbeg + 5;
                            int halfheight = beg_height + (end_height - beg_height) / 2;
                            if (getcharpointnum(beg_height, halfheight, checkbeg, checkend) == 0)
                            {
                                findok = true;
                                beg_weight = col;
                                break;
                            }
                            if (getcharpointnum(halfheight, end_height, checkbeg, checkend) == 0)
                            {
                                findok = true;
                                beg_weight = col;
                                break;
                            }
                        }
                    }
                    // The width limit tightens as the gap grows, and each test measures the ink
                    // span before the gap. With maxcharweight 32 the box ends after one empty
                    // column once wider than 25, after two once wider than 21, after three or four
                    // once wider than 16, and after five empty columns always.
                    int limitwidth = (int)(maxcharweight * 0.81);
                    if (gapnum == 1 && col - charbeg > limitwidth)
                    {
                        findok = true;
                        beg_weight = col;
                        break;
                    }
                    limitwidth = (int)(maxcharweight * 0.67);
                    if (gapnum == 2 && col - charbeg - 1 > limitwidth)
                    {
                        findok = true;
                        beg_weight = col;
                        break;
                    }
                    limitwidth = (int)(maxcharweight * 0.53);
                    if (gapnum == 3 && col - charbeg - 2 > limitwidth)
                    {
                        findok = true;
                        beg_weight = col;
                        break;
                    }
                    limitwidth = (int)(maxcharweight * 0.5);
                    if (gapnum == 4 && col - charbeg - 3 > limitwidth)
                    {
                        findok = true;
                        beg_weight = col;
                        break;
                    }
                    if (gapnum >= 5)
                    {
                        findok = true;
                        beg_weight = col;
                        break;
                    }
                }
                // When the walk reaches the right edge with no rule firing, the box is kept only
                // if the edge lies over 10 columns past charbeg. Otherwise the call returns false
                // and the row is finished.
                if (col - charbeg > 10)
                {
                    findok = true;
                    beg_weight = col;
                }
            }
            if (!findok) return false;
            bool divisionok = false;
            // Too-wide boxes are narrowed by trying these steps in order: cut at splitpos once the
            // width plus 3 exceeds maxcharweight, cut at the last gap, cut at a divisible column,
            // erase long strokes, search for a cut again, or erase a one-pixel column. Each cut
            // sets beg_weight so the next call starts after the part kept.
            if (charend - charbeg + 3 > maxcharweight && splitpos != -1)
            {
                charend = splitpos - 1;
                beg_weight = splitpos;
            }
            if (maxgap == 4)
            {
                // When the widest gap was exactly 4 columns and the box is over 16 wide, the box
                // ends before its last gap.
                if (charend - charbeg > 16 && lastgapcol != -1)
                {
                    charend = lastgapcol - 1;
                    beg_weight = lastgapcol;
                }
            }
            //宽度过大时寻找可以垂直切分的位置
            if (charend - charbeg + 1 > maxcharweight && maxgap == 1 && lastgapcol - 1 - charbeg < maxcharweight * 50 / 100)
            {
                // Searches for a cut from charbeg + maxcharweight + 1 leftward to just past half
                // of maxcharweight. With charbeg 100 and maxcharweight 32 it tries columns 133
                // down to 117, skipping any past charend. It runs only when every gap was one
                // column and the last gap lies less than half of maxcharweight past charbeg.
                int minoffset = -maxcharweight / 2;
                int offset = 1;
                while (offset > minoffset)
                {
                    int divcol = charbeg + maxcharweight + offset;
                    if (divcol <= charend && ifcandivision(beg_height, end_height, divcol))
                    {
                        // If the column to the left can also be cut, the cut goes before divcol;
                        // otherwise divcol stays in this box and the next box starts after it.
                        if (ifcandivision(beg_height, end_height, divcol - 1))
                        {
                            charend = divcol - 1;
                            beg_weight = divcol;
                        }
                        else
                        {
                            charend = divcol;
                            beg_weight = divcol + 1;
                        }
                        divisionok = true;
                        break;
                    }
                    offset--;
                }
            }
            // When no cut column was found, a too-wide box falls back to ending at its last gap.
            if (charend - charbeg + 1 > maxcharweight && lastgapcol != -1 && !divisionok)
            {
                charend = lastgapcol - 1;
                beg_weight = lastgapcol;
            }
            //存在较长的横线时除去横线后重新分割
            if (charend - charbeg + 1 > maxcharweight && !divisionok)
            {
                // Measures the longest horizontal ink run inside the box. If it exceeds 13, the
                // first maxrun pixels of every run that long are erased to 192 and the box is cut
                // again from charbeg. Each round erases at least 14 pixels, so the repetition
                // ends.
                int maxrun = 0;
                for (int row = beg_height; row <= end_height; row++)
                {
                    int run = 0;
                    int rowmax = 0;
                    for (int k = charbeg; k <= charend; k++)
                    {
                        if (lattice_str[row * img_weight + k] <= 1)
                        {
                            run++;
                            if (run > rowmax) rowmax = run;
                        }
                        else
                        {
                            run = 0;
                        }
                    }
                    if (rowmax > maxrun) maxrun = rowmax;
                }
                if (maxrun > 13)
                {
                    for (int row = beg_height; row <= end_height; row++)
                    {
                        int run = 0;
                        for (int k = charbeg; k <= charend; k++)
                        {
                            if (lattice_str[row * img_weight + k] <= 1)
                            {
                                run++;
                                if (run == maxrun)
                                {
                                    int back = k;
                                    while (lattice_str[row * img_weight + back] <= 1)
                                    {
                                        lattice_str[row * img_weight + back] = 192;
                                        back--;
                                        if (back < charbeg) break;
                                    }
                                }
                            }
                            else
                            {
                                run = 0;
                            }
                        }
                    }
                    // beg_weight returns to charbeg, so the same box is cut again from the altered
                    // pixels.
                    beg_weight = charbeg;
                    return getcharfromrow(ref h_b, ref h_e, ref w_b, ref w_e, maxcharweight, ref cutapartperfect);
                }
            }
            if (charend - charbeg + 1 > maxcharweight && !divisionok)
            {
                // A second cut search runs from charbeg + maxcharweight down to just past the
                // half, without the gap conditions. A cut found here does not set divisionok, so
                // the one-pixel step below still checks the width.
                int minoffset = -maxcharweight / 2;
                for (int offset = 0; offset > minoffset; offset--)
                {
                    int divcol = charbeg + maxcharweight + offset;
                    if (ifcandivision(beg_height, end_height, divcol))
                    {
                        if (ifcandivision(beg_height, end_height, divcol - 1))
                        {
                            charend = divcol - 1;
                            beg_weight = divcol;
                        }
                        else
                        {
                            charend = divcol;
                            beg_weight = divcol + 1;
                        }
                        break;
                    }
                }
            }
            //除去只有一个点的列后重新分割
            if (charend - charbeg + 1 > maxcharweight && !divisionok)
            {
                // Scanning from the right, the first column holding exactly one ink pixel has that
                // pixel erased, and the box is cut again from charbeg.
                bool delpoint = false;
                for (int k = charend; k >= charbeg; k--)
                {
                    int pointnum = 0;
                    for (int row = beg_height; row <= end_height; row++)
                    {
                        if (lattice_str[row * img_weight + k] <= 1) pointnum++;
                    }
                    if (pointnum == 1)
                    {
                        for (int row = beg_height; row <= end_height; row++)
                        {
                            if (lattice_str[row * img_weight + k] <= 1)
                                lattice_str[row * img_weight + k] = 192;
                        }
                        delpoint = true;
                        break;
                    }
                }
                if (delpoint)
                {
                    beg_weight = charbeg;
                    return getcharfromrow(ref h_b, ref h_e, ref w_b, ref w_e, maxcharweight, ref cutapartperfect);
                }
            }
            //范围中没有黑点时继续找下一个
            bool haveblack = false;
            // Only pure-0 pixels count here. A box holding only value-1 ink is skipped, and the
            // next box is sought from beg_weight, which already lies past it.
            for (int row = beg_height; row <= end_height; row++)
            {
                for (int k = charbeg; k <= charend; k++)
                {
                    if (lattice_str[row * img_weight + k] == 0)
                    {
                        haveblack = true;
                        break;
                    }
                }
                if (haveblack) break;
            }
            if (!haveblack)
                return getcharfromrow(ref h_b, ref h_e, ref w_b, ref w_e, maxcharweight, ref cutapartperfect);
            // A box with charend at most one column past charbeg and under 6 ink pixels is skipped
            // the same way.
            if (charend - charbeg <= 1 && totalpoint < 6)
                return getcharfromrow(ref h_b, ref h_e, ref w_b, ref w_e, maxcharweight, ref cutapartperfect);
            //标记单字的左右边界
            int sidecol = charbeg - 1;
            // The column left of the box gets 64 and the column right of it gets 128 where they
            // are background, on lines beg_height to end_height - 1. Both values stay above the
            // ink threshold.
            if (sidecol >= 0)
            {
                for (int row = beg_height; row < end_height; row++)
                {
                    if (lattice_str[row * img_weight + sidecol] == 255)
                        lattice_str[row * img_weight + sidecol] = 64;
                }
            }
            sidecol = charend + 1;
            for (int row = beg_height; row < end_height; row++)
            {
                if (lattice_str[row * img_weight + sidecol] == 255)
                    lattice_str[row * img_weight + sidecol] = 128;
            }
            // The returned box takes the row's heights, so every box in a row shares beg_height
            // and end_height.
            h_b = beg_height;
            h_e = end_height;
            w_b = charbeg;
            w_e = charend;
            //除去左上角的零散点
            if (end_height - beg_height > 10 && charend - charbeg > 10)
            {
                // Top-left dot removal applies to boxes over 10 by 10. If the 4 by 4 corner holds
                // 1 to 3 ink pixels, all lying within its first cornernum + 1 lines and columns,
                // they are erased. w_b then moves to the first column that still has ink. Example:
                // 2 pixels both inside the 3 by 3 corner are erased.
                int cornernum = 0;
                for (int row = beg_height; row <= beg_height + 3; row++)
                {
                    for (int k = charbeg; k <= charbeg + 3; k++)
                    {
                        if (lattice_str[row * img_weight + k] <= 1) cornernum++;
                    }
                }
                if (cornernum <= 3 && cornernum > 0)
                {
                    int innernum = 0;
                    for (int row = beg_height; row <= beg_height + cornernum; row++)
                    {
                        for (int k = charbeg; k <= charbeg + cornernum; k++)
                        {
                            if (lattice_str[row * img_weight + k] <= 1) innernum++;
                        }
                    }
                    if (innernum == cornernum)
                    {
                        for (int row = beg_height; row <= beg_height + 3; row++)
                        {
                            for (int k = charbeg; k <= charbeg + 3; k++)
                            {
                                if (lattice_str[row * img_weight + k] <= 1)
                                    lattice_str[row * img_weight + k] = 192;
                            }
                        }
                    }
                    for (int k = w_b; k <= w_e; k++)
                    {
                        colpoint = 0;
                        for (int row = h_b; row <= h_e; row++)
                        {
                            if (lattice_str[row * img_weight + k] <= 1) colpoint++;
                        }
                        if (colpoint > 0)
                        {
                            w_b = k;
                            break;
                        }
                    }
                }
            }
            for (int k = w_e; k <= w_b; k--)
            {
                colpoint = 0;
                for (int row = h_b; row <= h_e; row++)
                {
                    if (lattice_str[row * img_weight + k] <= 1) colpoint++;
                }
                if (colpoint > 0)
                {
                    w_e = k;
                    break;
                }
            }
            //除去右上角的零散点
            if (end_height - beg_height > 10 && charend - charbeg > 10)
            {
                // The top-right counterpart counts ink in the last 3 columns of the top 4 lines
                // and accepts 1 to 4 pixels. It checks the square of side cornernum + 1, erases
                // within the last 4 columns, and then recomputes w_b from the left.
                int cornernum = 0;
                for (int row = beg_height; row <= beg_height + 3; row++)
                {
                    for (int k = w_e; k > w_e - 3; k--)
                    {
                        if (lattice_str[row * img_weight + k] <= 1) cornernum++;
                    }
                }
                if (cornernum <= 4 && cornernum > 0)
                {
                    int innernum = 0;
                    for (int row = beg_height; row <= beg_height + cornernum; row++)
                    {
                        for (int k = w_e; k >= w_e - cornernum; k--)
                        {
                            if (lattice_str[row * img_weight + k] <= 1) innernum++;
                        }
                    }
                    if (innernum == cornernum)
                    {
                        for (int row = beg_height; row <= beg_height + 3; row++)
                        {
                            for (int k = w_e; k >= w_e - 3; k--)
                            {
                                if (lattice_str[row * img_weight + k] <= 1)
                                    lattice_str[row * img_weight + k] = 192;
                            }
                        }
                    }
                    for (int k = w_b; k <= w_e; k++)
                    {
                        colpoint = 0;
                        for (int row = h_b; row <= h_e; row++)
                        {
                            if (lattice_str[row * img_weight + k] <= 1) colpoint++;
                        }
                        if (colpoint > 0)
                        {
                            w_b = k;
                            break;
                        }
                    }
                }
            }
            for (int k = w_e; k <= w_b; k--)
            {
                colpoint = 0;
                for (int row = h_b; row <= h_e; row++)
                {
                    if (lattice_str[row * img_weight + k] <= 1) colpoint++;
                }
                if (colpoint > 0)
                {
                    w_e = k;
                    break;
                }
            }
            return true;
        }
        /// <summary>
        /// 获得当前行最左边有点的列
        /// </summary>
        /// <returns>没有找到时返回-1</returns>
        public int getcolben()
        {
            // Returns the leftmost ink column within beg_height..end_height, or -1 when there is
            // none. Both heights being 0 is read as no current row.
            if (beg_height == 0 && end_height == 0) return -1;
            for (int i = 0; i < img_weight; i++)
            {
                int pointnum = 0;
                for (int j = beg_height; j <= end_height; j++)
                {
                    if (lattice_str[j * img_weight + i] <= 1)
                    {
                        pointnum++;
                    }
                }
                if (pointnum != 0)
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// 获得整个图像最左边有点的列
        /// </summary>
        /// <returns></returns>
        public int getbencol()
        {
            // Returns the leftmost column with ink anywhere in the image. An image without ink
            // returns 0, the same as ink in column 0.
            for (int i = 0; i < img_weight; i++)
            {
                int pointnum = 0;
                for (int j = 0; j < img_length; j++)
                {
                    if (lattice_str[j * img_weight + i] <= 1)
                    {
                        pointnum++;
                    }
                }
                if (pointnum != 0)
                {
                    return i;
                }
            }
            return 0;
        }
        /// <summary>
        /// 获得一个点周围八个点中的黑点数
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public int around(int x, int y)
        {
            // Counts ink (value at most 1) among the eight neighbours, skipping any outside the
            // image, so a corner pixel has at most 3.
            int back = 0;
            if (x - 1 >= 0)
            {
                if (lattice_str[y * img_weight + x - 1] <= 1) back++;
            }
            if (x + 1 < img_weight)
            {
                if (lattice_str[y * img_weight + x + 1] <= 1) back++;
            }
            if (y - 1 >= 0)
            {
                if (lattice_str[(y - 1) * img_weight + x] <= 1) back++;
            }
            if (y + 1 < img_length)
            {
                if (lattice_str[(y + 1) * img_weight + x] <= 1) back++;
            }
            if (x - 1 >= 0 && y - 1 >= 0)
            {
                if (lattice_str[(y - 1) * img_weight + x - 1] <= 1) back++;
            }
            if (x - 1 >= 0 && y + 1 < img_length)
            {
                if (lattice_str[(y + 1) * img_weight + x - 1] <= 1) back++;
            }
            if (x + 1 < img_weight && y - 1 >= 0)
            {
                if (lattice_str[(y - 1) * img_weight + x + 1] <= 1) back++;
            }
            if (x + 1 < img_weight && y + 1 < img_length)
            {
                if (lattice_str[(y + 1) * img_weight + x + 1] <= 1) back++;
            }
            return back;
        }
        /// <summary>
        /// 获得一个点左边三个点中的黑点数
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public int around_leftnearside(int x, int y)
        {
            // Counts ink among the three neighbours in the column to the left; the left image edge
            // gives 0.
            int back = 0;
            if (x - 1 >= 0)
            {
                if (lattice_str[y * img_weight + x - 1] <= 1) back++;
            }
            if (x - 1 >= 0 && y - 1 >= 0)
            {
                if (lattice_str[(y - 1) * img_weight + x - 1] <= 1) back++;
            }
            if (x - 1 >= 0 && y + 1 < img_length)
            {
                if (lattice_str[(y + 1) * img_weight + x - 1] <= 1) back++;
            }
            return back;
        }
        /// <summary>
        /// 获得一个点右边三个点中的黑点数
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public int around_rightnearside(int x, int y)
        {
            // Counts ink among the three neighbours in the column to the right; the right image
            // edge gives 0.
            int back = 0;
            if (x + 1 < img_weight)
            {
                if (lattice_str[y * img_weight + x + 1] <= 1) back++;
            }
            if (x + 1 < img_weight && y - 1 >= 0)
            {
                if (lattice_str[(y - 1) * img_weight + x + 1] <= 1) back++;
            }
            if (x + 1 < img_weight && y + 1 < img_length)
            {
                if (lattice_str[(y + 1) * img_weight + x + 1] <= 1) back++;
            }
            return back;
        }
        /// <summary>
        /// 判断一个点的左边是否是黑点
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public int around_left(int x, int y)
        {
            // Checks only the single left neighbour, with the looser threshold of 2 that
            // ifcandivision uses.
            int back = 0;
            if (x - 1 >= 0)
            {
                if (lattice_str[y * img_weight + x - 1] <= 2) back++;
            }
            return back;
        }
        /// <summary>
        /// 判断一个点的右边是否是黑点
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public int around_right(int x, int y)
        {
            int back = 0;
            if (x + 1 < img_weight)
            {
                if (lattice_str[y * img_weight + x + 1] <= 2) back++;
            }
            return back;
        }
        /// <summary>
        /// 判断是否能垂直切分
        /// </summary>
        /// <param name="h_b"></param>
        /// <param name="h_e"></param>
        /// <param name="x"></param>
        /// <returns></returns>
        public bool ifcandivision(int h_b,int h_e,int x)
        {
            // Column x can be cut when no ink pixel (value at most 1) between lines h_b and h_e
            // has ink on both its left and its right. A horizontal bar through x blocks the cut; a
            // vertical stem standing on x alone does not.
            bool back = true;
            for (int i = h_b; i <= h_e; i++)
            {
                if (lattice_str[i * img_weight + x] <= 1)
                {
                    //周围存在未识别块点
                    if (around_left(x, i) > 0 && around_right(x, i) > 0)
                    {
                        back = false;
                        break;
                    }
                 }
            }
            return back;
        }
        /// <summary>
        /// 除去当前行中过长的横线
        /// </summary>
        public void delqidianrow()
        {
            // In each line of the current row, ink runs longer than 21 pixels are set to 192 when
            // a non-ink pixel closes them. A run that reaches the right edge is never closed, so
            // it stays.
            int firpoint = 0;
            int numofblack = 0;
            for (int i = beg_height; i <= end_height; i++)
            {
                firpoint = 0;
                numofblack = 0;
                for (int j = 0; j < img_weight; j++)
                {
                    if (lattice_str[i * img_weight + j] <= 1)
                    {
                        numofblack++;
                        if (numofblack == 1) firpoint = j;
                    }
                    else
                    {
                        if (numofblack> 21)
                        {
                            for (int k = firpoint; k < j; k++)
                            {
                                lattice_str[i * img_weight + k] = 192;
                            }
                        }
                        numofblack = 0;
                        firpoint = 0;
                    }
                }
            }
        }
        /// <summary>
        /// 获得指定范围的单字             !较重要
        /// </summary>
        /// <param name="h_b"></param>
        /// <param name="h_e"></param>
        /// <param name="w_b"></param>
        /// <param name="w_e"></param>
        /// <returns></returns>
        public char_lattice getsingle(int h_b, int h_e,int w_b, int w_e)
        {
            // Builds a new char_lattice from the box, setting a point in a charstore at
            // box-relative (column, line) for each pixel of value at most 2. Unlike getchar, it
            // leaves char_single alone.
            char_lattice back = new char_lattice();
            charstore parentcore = new charstore();
            int i, j;
            int icalcol = 0;
            int icalrow = 0;
            parentcore.clear();
            for (i = h_b; i <= h_e; i++)
            {
                for (j = w_b; j <= w_e; j++)
                {
                    if (lattice_str[i * img_weight + j] <= 2)
                    {
                        parentcore.change_black(icalcol, icalrow);
                    }
                    icalcol++;
                }
                icalcol = 0;
                icalrow++;
            }
            back.putter(parentcore);
            return back;
        }
        /// <summary>
        /// 将一个指定范围的图像复制到常用的一个字符块里面,以便快速操作
        /// </summary>
        /// <param name="h_b"></param>
        /// <param name="h_e"></param>
        /// <param name="w_b"></param>
        /// <param name="w_e"></param>
        /// <returns></returns>
        public bool getchar(int h_b, int h_e, int w_b, int w_e)
        {
            // Makes the same copy as getsingle, with threshold 2, but into the shared char_single,
            // which each call clears and overwrites. findchar and the split searches read it right
            // after each call.
            charstore parentcore = new charstore();
            char_single.clear();
            int icalrow = 0, icalcol = 0;
            parentcore.clear();
            for (int i = h_b; i <= h_e; i++)
            {
                for (int j = w_b; j <= w_e; j++)
                {
                    if (lattice_str[i * img_weight + j] <= 2)
                    {
                        parentcore.change_black(icalcol, icalrow);
                    }
                    icalcol++;
                }
                icalcol = 0;
                icalrow++;
            }
            char_single.putter(parentcore);
            return true;
        }
        /// <summary>
        /// 将一个指定范围的图像复制到常用的一个字符块里面,以便快速操作
        /// </summary>
        /// <param name="single"></param>
        /// <returns></returns>
        public bool getchar(singlecharposition single)
        {
            // Copies with the stricter threshold 1 and records the box as parentsingle. For a null
            // box it returns false after clearing char_single.
            char_single.clear();
            if (single == null) return false;
            int icalrow = 0, icalcol = 0;
            charstore parentcore = new charstore();
            parentcore.clear();
            for (int i = single.beg_height; i <= single.end_height; i++)
            {
                for (int j = single.ben_char_w; j <= single.end_char_w; j++)
                {
                    if (lattice_str[i * img_weight + j] <= 1)
                    {
                        parentcore.change_black(icalcol, icalrow);
                    }
                    icalcol++;
                }
                icalcol = 0;
                icalrow++;
            }
            char_single.parentsingle = single;
            char_single.putter(parentcore);
            return true;
        }
        /// <summary>
        /// 删除指定行
        /// </summary>
        /// <param name="num"></param>
        public void delrow(int num)
        {
            // num indexes the stored list, including rows flagged delrow. The row's non-ink pixels
            // become 12, then the row is removed, so every later index drops by one; charnum is
            // not changed.
            if (num >= 0 && num < charslistfromimg.chars.Count)
            {
                rowcharslist row = charslistfromimg.chars[num];
                row.delrow = true;
                for (int i = row.rowchars[0].beg_height; i <= row.rowchars[0].end_height; i++)
                    for (int j = 0; j < img_weight; j++)
                        if (lattice_str[i * img_weight + j] > 1)
                            lattice_str[i * img_weight + j] = 12;
                this.charslistfromimg.chars.RemoveRange(num, 1);
                
            }
        }
        /// <summary>
        /// 删除指定行的指定的字
        /// </summary>
        /// <param name="row">指定行</param>
        /// <param name="col">指定列</param>
        public void delsingleword(int row, int col)
        {
            // Only flags the box; it stays in its row, is skipped by outchars and show_img, and is
            // greyed by madeshowimg_publish.
            if (row >= 0 && row < charslistfromimg.chars.Count)
            {
                rowcharslist rowchar = charslistfromimg.chars[row];
                if (col >= 0 && col < rowchar.rowchars.Count)
                    rowchar.rowchars[col].notuse = true;
            }
        }
        /// <summary>
        /// 将字节数组转换为十六进制字符串
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static string bytetostr(byte[] bytes)
        {
            // Writes two uppercase hex digits per byte, so {0x0A, 0xFF} gives 0AFF. findchar uses
            // the result as a key for whole glyph bitmaps.
            StringBuilder sb = new StringBuilder();
            foreach (byte b in bytes)
            {
                sb.Append(b.ToString("X2"));
            }
            return sb.ToString();
        }
        /// <summary>
        /// 查找相似
        /// </summary>
        /// <param name="charlist"></param>
        /// <param name="linepoistion"></param>
        /// <param name="personchangechar"></param>
        public void findchar(char_lattice_list charlist,ref int linepoistion,List<char_lattice> personchangechar)
        {
            // Recognises every box of every row not yet deleted, then drops rows that failed or
            // contain listed words, and then flags spans around listed names as notuse. Each box
            // gets at most two attempts. Results are cached in charlist.findstore under the hex of
            // the glyph bitmap, so a repeated shape is resolved by lookup and its usenum grows.
            // linepoistion returns the number of rows that were not already deleted.
            havegetchar = true;
            pointnumindex pointnum = new pointnumindex();
            // Entries added below go into the dictionary that charlist.findstore returned, and
            // that dictionary is checked before any search.
            Dictionary<string, singleresult> saveresult = charlist.findstore;
            similarnum = 0;
            rowcharslist lastrow = null;
            linepoistion = 0;
            // savesinglestore lists every examined box in reading order across rows, including
            // rows deleted later in this call; the name filter walks this list.
            List<singlecharposition> savesinglestore = new List<singlecharposition>();
            foreach (rowcharslist rowchars in this.charslistfromimg.chars)
            {
                if (rowchars.delrow) continue;
                linepoistion = linepoistion + 1;
                rowchars.suc = 0;
                String rowchars_findword = "";
                singlecharposition lastsingle=null;
                // nchangewidth carries from one box to the next within a row. It holds the last
                // matched glyph's width minus its box width and shifts the next box's left edge on
                // a retry.
                int nchangewidth = 0;
                foreach (singlecharposition single in rowchars.rowchars)
                {
                    savesinglestore.Add(single);
                    single.similar_scale = 0;
                    for (int ntime = 0; ntime < 2; ntime++)
                    {
                        // Each attempt reloads char_single from the box, whose left edge may have
                        // moved since the first attempt.
                        this.getchar(single.beg_height, single.end_height, single.ben_char_w, single.end_char_w);
                        //base_similar_scale是指的基础的识别率,如果是3/4的话就是0.75 ,一般情涨下0.7即可
                        double base_similar_scale = 0.7;

                        // The key is the whole lattice in hex; savebyte keeps its first 128 bytes
                        // for the cache entry.
                        String save = bytetostr(this.char_single.lattice);
                        byte[] savebyte = new byte[128];
                        Array.Copy(this.char_single.lattice, savebyte, 128);
                        #region 使用识别过的图像
                        //如果获取到的字符是已经识别过的
                        if (charlist.wordstore.ContainsKey(save))
                        {
                            // A glyph found in wordstore is taken with score 1 and marked as a
                            // success (11).
                            single.findchar = charlist.wordstore[save];
                            single.similar_scale = 1;
                            this.changepoint_sucerr(single.beg_height, single.end_height, single.ben_char_w, single.end_char_w, true);
                            rowchars.suc++;
                            break;
                        }
                        // A cached result reuses the stored string and score and sets nchangewidth
                        // from the cached glyph width.
                        if (saveresult.ContainsKey(save))
                        {
                            //识别每个字符
                            singleresult p = saveresult[save];
                            p.usenum = p.usenum + 1;
                            single.findchar = p.chars;
                            single.similar_scale = p.similarnum;
                            if (base_similar_scale > 0.8)
                            {
                                this.changepoint_sucerr(single.beg_height, single.end_height, single.ben_char_w, single.end_char_w, true);
                                rowchars.suc++;
                            }
                            else
                            {
                                this.changepoint_warning(single.beg_height, single.end_height, single.ben_char_w, single.end_char_w);
                                rowchars.suc++;
                            }
                            int width = single.end_char_w - single.ben_char_w + 1;
                            nchangewidth = p.wordwidth - width;
                            break;
                        }
                        #endregion
                        //识别每个字符
        
                        char_lattice findsc = charlist.findsimilarmethod1(char_single, ref similarnum, ref base_similar_scale,pointnum,personchangechar);
                        // findsimilarmethod1 returns the best match and writes its score into
                        // base_similar_scale. A score above 0.8 is accepted as a success.
                        if (findsc != null)
                        {
                            if (base_similar_scale > 0.8)
                            {
                                single.findchar = findsc.showchar().ToString();
                                single.similar_scale = base_similar_scale;
                                this.changepoint_sucerr(single.beg_height, single.end_height, single.ben_char_w, single.end_char_w, true);
                                rowchars.suc++;
                            }
                            else
                            {
                                // Otherwise the box is also read as two or three joined digits and
                                // as two or three joined characters. The better-scoring reading
                                // replaces the match, a tie goes to the character reading, and
                                // with neither the match stands.
                                double similarnumnum = 0;
                                double similarnumchar = 0;
                                string sstringnum = findsimilarnum(single, charlist, pointnum, ref similarnumnum);
                                string sstringchar = findsimilarchar(single, charlist, pointnum, ref similarnumchar);
                                //这部分表达这三种情况时选择的字符串
                                string resultstring = "";
                                if (sstringnum == "" && sstringchar != "")
                                {
                                    resultstring = sstringchar;
                                    similarnumnum = similarnumchar;
                                }
                                if (sstringnum != "" && sstringchar == "")
                                {
                                    resultstring = sstringnum;
                                }
                                if (sstringnum != "" && sstringchar != "")
                                {
                                    if (similarnumnum > similarnumchar)
                                    {
                                        resultstring = sstringnum;
                                    }
                                    else
                                    {
                                        resultstring = sstringchar;
                                        similarnumnum = similarnumchar;
                                    }
                                }
                                if (resultstring == "")
                                {
                                    single.findchar = findsc.showchar().ToString();
                                    single.similar_scale = base_similar_scale;
                                }
                                else
                                {
                                    single.findchar = resultstring;
                                    single.similar_scale = similarnumnum;
                                }
                                // The final score decides between success (11) and warning (14)
                                // marking; either way the box counts toward rowchars.suc.
                                if (single.similar_scale > 0.8)
                                {
                                    this.changepoint_sucerr(single.beg_height, single.end_height, single.ben_char_w, single.end_char_w, true);
                                    rowchars.suc++;
                                }
                                else
                                {
                                    this.changepoint_warning(single.beg_height, single.end_height, single.ben_char_w, single.end_char_w);
                                    rowchars.suc++;
                                }
                            }
                            // The result is cached with the main match's glyph width, even when a
                            // split reading supplied the string.
                            singleresult changeresult = new singleresult(savebyte, single.findchar, single.similar_scale, findsc.show_weight());
                            saveresult.Add(save, changeresult);

                            int width = single.end_char_w - single.ben_char_w + 1;
                            nchangewidth = findsc.show_weight() - width;

                            break;
                        }

                        #region 处理没有获得任何较好的匹配
                        // With no match at all, the split readings decide alone. If neither yields
                        // anything, the box is marked failed (13) and keeps score 0.
                        double similarnumnum1 = 0;
                        double similarnumchar1 = 0;
                        string sstringnum1 = findsimilarnum(single, charlist, pointnum, ref similarnumnum1);
                        string sstringchar1 = findsimilarchar(single, charlist, pointnum, ref similarnumchar1);
                        //这部分表达这三种情况时选择的字符串
                        string resultstring1 = "";
                        if (sstringnum1 == "" && sstringchar1 != "")
                        {
                            resultstring1 = sstringchar1;
                            similarnumnum1 = similarnumchar1;
                        }
                        if (sstringnum1 != "" && sstringchar1 == "")
                        {
                            resultstring1 = sstringnum1;
                        }
                        if (sstringnum1 != "" && sstringchar1 != "")
                        {
                            if (similarnumnum1 > similarnumchar1)
                            {
                                resultstring1 = sstringnum1;
                            }
                            else
                            {
                                resultstring1 = sstringchar1;
                                similarnumnum1 = similarnumchar1;
                            }
                        }
                        if (resultstring1 == "")
                        {
                            //基本上来说就是识别不了
                            this.changepoint_sucerr(single.beg_height, single.end_height, single.ben_char_w, single.end_char_w, false);
                        }
                        else
                        {
                            //单字识别成功,但是识别率不高
                            this.changepoint_warning(single.beg_height, single.end_height, single.ben_char_w, single.end_char_w);
                            single.findchar = resultstring1;
                            single.similar_scale = similarnumnum1;
                            rowchars.suc++;
                            break;
                        }
                        // Only on the first attempt, and only after an earlier box in the row, the
                        // left edge moves by the previous box's width difference and the box is
                        // tried again. Example: if the previous glyph was 18 wide in a 16-wide
                        // box, this box now starts 2 columns further right.
                        if (ntime == 0 && lastsingle != null && nchangewidth != 0)
                        {
                            single.ben_char_w += nchangewidth;
                            continue;
                        }
                        nchangewidth = 0;
                        break;

                        #endregion
                    }
                    // A one-character result in U+4E00–U+9FFF, the CJK Unified Ideographs block,
                    // sets ifchineseword, which the span filter below relies on.
                    if (single.findchar.Length == 1)
                    {
                        if (single.findchar[0] >= 0x4e00 && single.findchar[0] <= 0x9fff)
                            single.ifchineseword = true;
                    }
                    rowchars_findword = rowchars_findword + single.findchar;
                    lastsingle = single;
                }
                // This applies only to the last row, and only when no row was flagged delrow
                // before this call, because linepoistion counts those rows. Under 20% recognised
                // boxes drops the row: 1 of 10 is 10%. Its non-ink pixels become 12 and charnum
                // shrinks by its box count.
                if (linepoistion == charslistfromimg.chars.Count)
                {
                    if (rowchars.suc * 100 / rowchars.rowchars.Count < 20)
                    {
                        rowchars.delrow = true;
                        for (int i = rowchars.rowchars[0].beg_height; i <= rowchars.rowchars[0].end_height; i++)
                            for (int j = 0; j < img_weight; j++)
                                if (lattice_str[i * img_weight + j] > 1)
                                    lattice_str[i * img_weight + j] = 12;
                        this.charnum -= rowchars.rowchars.Count;
                        continue;
                    }
                }

                // A row starting before column 25 is dropped when its text has one of the listed
                // words. This applies when it is the first kept row, or when the previous kept row
                // ends over 60 columns short of the right edge.
                if (rowchars.rowchars[0].ben_char_w < 25)
                {
                    if (lastrow == null || ((img_weight - lastrow.rowchars[lastrow.rowchars.Count - 1].end_char_w) > 60))
                        if (rowchars_findword.Contains("小说") || rowchars_findword.Contains("章节") || rowchars_findword.Contains("网站"))
                        {
                            rowchars.delrow = true;
                            for (int i = rowchars.rowchars[0].beg_height; i <= rowchars.rowchars[0].end_height; i++)
                                for (int j = 0; j < img_weight; j++)
                                    if (lattice_str[i * img_weight + j] > 1)
                                        lattice_str[i * img_weight + j] = 12;
                            this.charnum -= rowchars.rowchars.Count;
                            continue;
                        }
                }
                // A row starting past column 60 and ending over 60 columns short of the right edge
                // is dropped on the same test, with one extra word in the list.
                if (rowchars.rowchars[0].ben_char_w > 60)
                {
                    if ((img_weight - rowchars.rowchars[rowchars.rowchars.Count - 1].end_char_w) > 60)
                        if (rowchars_findword.Contains("小说") || rowchars_findword.Contains("章节") || rowchars_findword.Contains("网站") || rowchars_findword.Contains("中文"))
                        {
                            rowchars.delrow = true;
                            for (int i = rowchars.rowchars[0].beg_height; i <= rowchars.rowchars[0].end_height; i++)
                                for (int j = 0; j < img_weight; j++)
                                    if (lattice_str[i * img_weight + j] > 1)
                                        lattice_str[i * img_weight + j] = 12;
                            this.charnum -= rowchars.rowchars.Count;
                            continue;
                        }
                }
                // lastrow is the last kept row only, so a dropped row never serves as the previous
                // row.
                lastrow = rowchars;
            }
            // Removal runs backward so that RemoveAt does not shift indexes still to be visited.
            for (int i = charslistfromimg.chars.Count - 1; i >= 0; i--)
            {
                if (charslistfromimg.chars[i].delrow)
                {
                    charslistfromimg.chars.RemoveAt(i);

                }
            }
            //除去行
            //以baidu章节更新 为标准的过滤
            #region 过滤广告文字
            try
            {
                // adwords extend a span and sitenames start one. Each window of four consecutive
                // boxes is searched for a site name in its joined text; when both names occur, the
                // later one in the list is used.
                List<String> adwords = new List<string>();
                adwords.Add("百度");
                adwords.Add("章节");
                adwords.Add("更新");
                List<String> sitenames = new List<string>();
                sitenames.Add("笔趣阁");
                sitenames.Add("书迷楼");
                int nlinenum = 4;
                // The window slides one box at a time, and i jumps past a span once it is flagged.
                for (int i = 0; i <= savesinglestore.Count - nlinenum; i++)
                {
                    string allregion = "";
                    for (int j = 0; j < nlinenum; j++)
                    {
                        allregion = allregion + savesinglestore[i + j].findchar;
                    }
                    bool ifok = false;
                    string findstr = "";
                    foreach (string sitename in sitenames)
                    {
                        if (allregion.IndexOf(sitename) >= 0)
                        {
                            ifok = true;
                            findstr = sitename;
                        }
                    }
                    if (!ifok) continue;
                    int findposbeg = -1;
                    int findposend = -1;
                    // findposbeg is the first window box whose text contains the name's first
                    // character, and findposend the first containing its last character.
                    for (int j = 0; j < nlinenum; j++)
                    {
                        if (savesinglestore[i + j].findchar.IndexOf(findstr[0].ToString()) >= 0)
                        {
                            if (findposbeg == -1)
                                findposbeg = i + j;
                        }
                        if (savesinglestore[i + j].findchar.IndexOf(findstr[findstr.Length - 1].ToString()) >= 0)
                        {
                            if (findposend == -1)
                                findposend = i + j;
                        }
                    }
                    // Growing left passes over non-Chinese boxes, then joins the run of Chinese
                    // boxes before them. If that run contains an adwords word, the span moves to
                    // the box before the run and the loop repeats; a run without one stops it.
                    while (findposbeg - 1 >= 0)
                    {
                        if (!savesinglestore[findposbeg - 1].ifchineseword)
                        {
                            findposbeg--;
                            continue;
                        }
                        string wbefore = "";
                        int isaveb = findposbeg - 1;
                        while (isaveb >= 0)
                        {
                            if (savesinglestore[isaveb].ifchineseword)
                            {
                                wbefore += savesinglestore[isaveb].findchar;
                                isaveb--;
                            }
                            else break;
                        }
                        // The run was gathered right to left, so it is reversed before the word
                        // test.
                        char[] save = wbefore.ToCharArray();
                        Array.Reverse(save);
                        wbefore = new string(save);
                        bool ifextend = false;
                        foreach (string word in adwords)
                        {
                            if (wbefore.IndexOf(word) >= 0)
                            {
                                findposbeg = isaveb;
                                ifextend = true;
                                break;
                            }
                        }
                        if (!ifextend)
                        {
                            break;
                        }

                    }
                    // Growing right mirrors the left step, but a run stops at a paragraph-start
                    // box, and a hit moves the end to the box just after the run.
                    while ((findposend + 1) < savesinglestore.Count)
                    {
                        if (!savesinglestore[findposend + 1].ifchineseword)
                        {
                            findposend++;
                            continue;
                        }
                        string wafter = "";
                        int isaveb = findposend + 1;
                        while (isaveb < savesinglestore.Count)
                        {
                            if (savesinglestore[isaveb].paragraph_ben)
                            {
                                break;
                            }
                            if (savesinglestore[isaveb].ifchineseword)
                            {
                                wafter += savesinglestore[isaveb].findchar;
                                isaveb++;
                            }
                            else break;
                        }
                        bool ifextend = false;
                        foreach (string word in adwords)
                        {
                            if (wafter.IndexOf(word) >= 0)
                            {
                                findposend = isaveb;
                                ifextend = true;
                                break;
                            }
                        }
                        if (!ifextend)
                        {
                            break;
                        }

                    }
                    // A span that starts on one of the three listed sentence-ending marks leaves
                    // that mark out, and a span that ends on a paragraph-start box leaves that box
                    // out.
                    if (savesinglestore[findposbeg].findchar == "。" || savesinglestore[findposbeg].findchar == "?" ||
                        savesinglestore[findposbeg].findchar == "!")
                        findposbeg++;
                    if (savesinglestore[findposend].paragraph_ben)
                        findposend--;
                    // Boxes in the span are flagged notuse and the search resumes after the span.
                    // Index errors from the extension steps end the filter, and the error is
                    // written to the console.
                    for (int j = findposbeg; j <= findposend; j++)
                        savesinglestore[j].notuse = true;
                    i = findposend;
                }
            }
            catch (Exception err)
            {
                Console.WriteLine(err.StackTrace);
                Console.WriteLine(err.Message);
                Console.WriteLine("过滤广告文字失败");
            }
            #endregion
        }
        /// <summary>
        /// 获得识别的效果
        /// </summary>
        /// <returns></returns>
        public double getocrinfo()
        {
            //全文行数
            int totalrowsnum = charslistfromimg.chars.Count; 
            //有效行数
            int validrowsnum = 0;
            //全部字数
            int totalcharsnum = 0;
            //识别字数
            int identifycharsnum = 0;
            //识别相似度高于0.8的字数
            int identifygoodnum = 0;
            // Returns the mean score over every box of non-deleted rows, notuse boxes included.
            // Failed boxes add 0 and scores of -1 pull the mean down: scores 1, 0.6 and 0 give
            // 0.533. Returns 0 when there are no boxes; the other counters are not returned.
            double similar_scale_total = 0;
            foreach (rowcharslist rowchars in charslistfromimg.chars)
            {
                if (rowchars.delrow) continue;
                validrowsnum++;
                foreach (singlecharposition single in rowchars.rowchars)
                {
                    totalcharsnum++;
                    if (single.similar_scale > 0)
                    {
                        identifycharsnum++;
                        if (single.similar_scale > 0.8)
                            identifygoodnum++;
                    }
                    similar_scale_total += single.similar_scale;
                }
            }
            if (totalcharsnum == 0) return 0;
            return similar_scale_total / totalcharsnum;
        }
        /// <summary>
        /// 获得识别的效果
        /// </summary>
        /// <returns></returns>
        public string getocrinfo_str()
        {
            //全文行数
            int totalrowsnum = charslistfromimg.chars.Count;
            //有效行数
            int validrowsnum = 0;
            //全部字数
            int totalcharsnum = 0;
            //识别字数
            int identifycharsnum = 0;
            //识别相似度高于0.8的字数
            int identifygoodnum = 0;
            // Works like getocrinfo but skips notuse boxes. The rate is the mean as a percentage
            // truncated to one decimal, so 0.8537 becomes 85.3.
            double similar_scale_total = 0;
            foreach (rowcharslist rowchars in charslistfromimg.chars)
            {
                if (rowchars.delrow) continue;
                validrowsnum++;
                foreach (singlecharposition single in rowchars.rowchars)
                {
                    if (single.notuse) continue;
                    totalcharsnum++;
                    if (single.similar_scale > 0)
                    {
                        identifycharsnum++;
                        if (single.similar_scale > 0.8)
                            identifygoodnum++;
                    }
                    similar_scale_total += single.similar_scale;
                }
            }
            return String.Format("全文:{0}行,有效{1}行。总共{2}个字,识别{3}个,有效{4}.识别率{5}", totalrowsnum, validrowsnum, totalcharsnum, identifycharsnum
                ,identifygoodnum, (((int)(similar_scale_total / totalcharsnum * 1000)) / 10.0)) ;
        }
        /// <summary>
        /// 获得前N个
        /// </summary>
        /// <returns></returns>
        public List<char_lattice> gettestchar()
        {
            // Collects the first box of each non-deleted row through getsingle and stops after 20.
            List<char_lattice> back = new List<char_lattice>();
            foreach (rowcharslist rowchars in charslistfromimg.chars)
            {
                if (rowchars.delrow) continue;
                foreach (singlecharposition single in rowchars.rowchars)
                {
                    char_lattice saveback = getsingle(single.beg_height, single.end_height, single.ben_char_w, single.end_char_w);
                    back.Add(saveback);
                    break;
                }
                if (back.Count >= 20)
                    break;
            }
            return back;
        }
        /// <summary>
        /// 从图像中输出已经除去广告,出去已知的字符块的文字
        /// </summary>
        /// <param name="programset"></param>
        /// <returns></returns>
        public string outchars(programsetting programset)
        {
            // Joins the results of rows that are not deleted and have at least 30% recognised
            // boxes, or at least 50% for the last row; 3 of 10 passes and 2 of 10 does not. A row
            // whose first box starts past column 40 is preceded by a line-break marker. notuse
            // boxes and blank strings are left out.
            string newchars = "";
            for (int i = 0; i < charslistfromimg.chars.Count; i++)
            {
                rowcharslist rowchars = charslistfromimg.chars[i];
                if (rowchars.suc == 0) continue;
                //识别数量小于30%的扔掉!
                if (rowchars.suc * 100 / rowchars.rowchars.Count < 30) continue;
                //最后一行识别数量小于50%的扔掉
                if (i == charslistfromimg.chars.Count - 1)
                {
                    if (rowchars.suc * 100 / rowchars.rowchars.Count < 50)
                        continue;
                }
                //被删除的行跳过保存
                if (rowchars.delrow) continue;
                singlecharposition firstchar = rowchars.rowchars[0];
                if (firstchar.ben_char_w > 40)
                    newchars = newchars + "<br/>";
                foreach (singlecharposition single in rowchars.rowchars)
                {
                    if (single.notuse) continue;
                    string changefindchar = single.findchar;
                    if (changefindchar == " " || changefindchar == "")
                        changefindchar = "";
                    newchars = newchars + changefindchar;
                }


            }
            #region 过滤文字效果  --------针对采集小说定制的

            // When both listed phrases occur and the first lies within the last 100 characters,
            // the text is cut from that point to the end.
            if (newchars.Contains("未完待续") && newchars.Contains("欲知后事如何"))
            {
                int pos = newchars.IndexOf("未完待续");
                if (newchars.Length - pos < 100)
                    newchars = newchars.Remove(pos);

            }
            try
            {
                // Each loop finds the first occurrence of its phrase and looks up to 39 characters
                // back and forward for its listed opening and closing characters, then removes the
                // span between them inclusive. It repeats while something was removed, so it stops
                // at the first occurrence with no delimiters in reach. A delimiter at position 0
                // is never accepted.
                bool ifchage = true;
                while (ifchage)
                {
                    ifchage = false;
                    if (newchars.IndexOf("书迷楼") >= 0)
                    {
                        int index = newchars.IndexOf("书迷楼");
                        int bset = -1;
                        int eset = -1;
                        for (int i = 0; i < 40; i++)
                        {
                            if (bset == -1 && (index - i) > 0)
                            {
                                if (newchars[index - i] == '(' || newchars[index - i] == (0xff08)) bset = index - i;
                            }
                            if (eset == -1 && (index + i) < newchars.Length)
                            {
                                if (newchars[index + i] == ')' || newchars[index + i] == (0xFF09)) eset = index + i;
                            }
                        }
                        if (bset > 0 && eset > 0)
                        {
                            newchars = newchars.Remove(bset, eset - bset + 1);
                            ifchage = true;
                        }
                    }
                }
                // Performs the same removal for the second phrase, with its own delimiter sets.
                ifchage = true;
                while (ifchage)
                {
                    ifchage = false;
                    if (newchars.IndexOf("百度搜索笔趣") >= 0)
                    {
                        int index = newchars.IndexOf("百度搜索笔趣");
                        int bset = -1;
                        int eset = -1;
                        for (int i = 0; i < 40; i++)
                        {
                            if (bset == -1 && (index - i) > 0)
                            {
                                if (newchars[index - i] == '，' || newchars[index - i] == '。' || newchars[index - i] == '^' || newchars[index - i] == '>')
                                    bset = index - i;
                            }
                            if (eset == -1 && (index + i) < newchars.Length)
                            {
                                if (newchars[index + i] == '，' || newchars[index + i] == '。' || newchars[index + i] == '<') eset = index + i;
                            }
                        }
                        if (bset > 0 && eset > 0)
                        {
                            newchars = newchars.Remove(bset, eset - bset + 1);
                            ifchage = true;
                        }
                    }
                }
                // Performs the same removal for the third phrase.
                ifchage = true;
                while (ifchage)
                {
                    ifchage = false;
                    if (newchars.IndexOf("百度搜书名") >= 0)
                    {
                        int index = newchars.IndexOf("百度搜书名");
                        int bset = -1;
                        int eset = -1;
                        for (int i = 0; i < 40; i++)
                        {
                            if (bset == -1 && (index - i) > 0)
                            {
                                if (newchars[index - i] == '，' || newchars[index - i] == '。' || newchars[index - i] == '>')
                                    bset = index - i;
                            }
                            if (eset == -1 && (index + i) < newchars.Length)
                            {
                                if (newchars[index + i] == '，' || newchars[index + i] == '。' || newchars[index + i] == '<') eset = index + i;
                            }
                        }
                        if (bset > 0 && eset > 0)
                        {
                            newchars = newchars.Remove(bset, eset - bset + 1);
                            ifchage = true;
                        }
                    }
                }
                // Performs the same removal for the fourth phrase, with the widest set of
                // delimiters.
                ifchage = true;
                while (ifchage)
                {
                    ifchage = false;
                    if (newchars.IndexOf("笔趣阁") >= 0)
                    {
                        int index = newchars.IndexOf("笔趣阁");
                        int bset = -1;
                        int eset = -1;
                        for (int i = 0; i < 40; i++)
                        {
                            if (bset == -1 && (index - i) > 0)
                            {
                                if (newchars[index - i] == '(' || newchars[index - i] == (0xff08) || newchars[index - i] == (0x3010)
                                || newchars[index - i] == (9678) || newchars[index - i] == (0xff3e) || newchars[index - i] == '>') bset = index - i;
                            }
                            if (eset == -1 && (index + i) < newchars.Length)
                            {
                                if (newchars[index + i] == ')' || newchars[index + i] == (0xFF09) || newchars[index + i] == (0x3011)
                                 || newchars[index + i] == (9678) || newchars[index + i] == (0xff3e) || newchars[index + i] == '<') eset = index + i;
                            }
                        }
                        if (bset > 0 && eset > 0)
                        {
                            newchars = newchars.Remove(bset, eset - bset + 1);
                            ifchage = true;
                        }
                    }
                }
                // With the setting on, the first occurrence of chapterendstr, widened by one
                // opening bracket just before it, is replaced together with everything after it by
                // chapterendreplace. This happens only if the occurrence lies in the last
                // twentieth of the text: in 2000 characters, one at 1950 qualifies because 50 <
                // 100. An occurrence at position 0 is never replaced.
                if (programset.dealwithchapter)
                {
                    if (newchars.IndexOf(programset.chapterendstr) >= 0)
                    {
                        int index = newchars.IndexOf(programset.chapterendstr);
                        int bset = index;
                        int eset = -1;
                        if (newchars[bset - 1] == '(' || newchars[bset - 1] == (0xff08))
                        {
                            bset--;
                        }
                        if ((newchars.Length - index) < (newchars.Length / 20))
                        {
                            eset = newchars.Length - 1;
                        }
                        if (bset > 0 && eset > 0)
                        {
                            newchars = newchars.Remove(bset, eset - bset + 1);
                            newchars = newchars.Insert(bset, programset.chapterendreplace);
                            ifchage = true;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                Console.WriteLine(err.Message);
                Console.WriteLine(err.StackTrace);
            }
            #endregion
            return newchars;
        }
        /// <summary>
        /// 从图像中输出已经除去广告,除去已知的字符块的文字
        /// </summary>
        /// <param name="programset"></param>
        /// <returns></returns>
        public string outchars_publish(programsetting programset)
        {
            // Returns the same text with every line-break marker turned into a CRLF pair.
            return outchars(programset).Replace("<br/>", "\r\n");
        }
        /// <summary>
        /// 获得指定坐标中的单字信息
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public bool getcharcoordinate(int x, int y)
        {
            // Takes image coordinates and checks every row, deleted ones included. It loads the
            // first box containing the point into char_single with threshold 1 and returns false
            // when no box contains the point.
            charstore parentcore = new charstore();
            char_single.clear();
            singlecharposition single = null;
            foreach (rowcharslist rowchars in charslistfromimg.chars)
            {
                foreach (singlecharposition thissingle in rowchars.rowchars)
                {
                    if (thissingle.ifcontainpoint(x, y))
                    {
                        single = thissingle;
                        break;
                    }
                }
                if (single != null) break;
            }
            if (single != null)
            {
                int icalrow = 0, icalcol = 0;
                parentcore.clear();
                for (int i = single.beg_height; i <= single.end_height; i++)
                {
                    for (int j = single.ben_char_w; j <= single.end_char_w; j++)
                    {
                        if (lattice_str[i * img_weight + j] <= 1)
                        {
                            parentcore.change_black(icalcol, icalrow);
                        }
                        icalcol++;
                    }
                    icalcol = 0;
                    icalrow++;
                }
                char_single.parentsingle = single;
                char_single.putter(parentcore);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 获得字符的坐标
        /// 当然这个坐标是显示坐标
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="selectrow"></param>
        /// <param name="selectcol"></param>
        /// <param name="similarnum"></param>
        /// <returns></returns>
        public bool getcharcoordinate(int x, int y, ref int selectrow, ref int selectcol, ref double similarnum)
        {
            // Takes display coordinates: for each visible row, y is lowered by 24 for every
            // visible row before it. selectrow and selectcol return the visible-row index and the
            // box index within the row, with notuse boxes counted, so selectrow suits show_img.
            // The box is loaded with threshold 2, and the ref outputs stay unchanged when nothing
            // matches.
            charstore parentcore = new charstore();
            parentcore.clear();
            char_single.clear();
            singlecharposition single = null;
            int rownum = 0;
            int colnum = 0;
            #region 寻找字符
            foreach (rowcharslist rowchars in charslistfromimg.chars)
            {
                if (rowchars.delrow) continue;
                if (rowchars.rowchars.Count == 0) continue;
                colnum = 0;
                foreach (singlecharposition thissingle in rowchars.rowchars)
                {
                    if (thissingle.ifcontainpoint(x, y - rownum * 24))
                    {
                        single = thissingle;
                        selectrow = rownum;
                        selectcol = colnum;
                        similarnum = thissingle.similar_scale;
                        break;
                    }
                    colnum++;
                }
                rownum++;
                if (single != null) break;
            }
            #endregion
            #region 根据获得的始末点新建一个很小的图像
            if (single != null)
            {
                int icalrow = 0, icalcol = 0;
                
                for (int i = single.beg_height; i <= single.end_height; i++)
                {
                    for (int j = single.ben_char_w; j <= single.end_char_w; j++)
                    {
                        if (lattice_str[i * img_weight + j] <= 2)
                        {
                            parentcore.change_black(icalcol, icalrow);
                        }
                        icalcol++;
                    }
                    icalcol = 0;
                    icalrow++;
                }
                char_single.parentsingle = single;
                char_single.putter(parentcore);
                return true;
            }
            #endregion
            return false;
        }
        /// <summary>
        /// 改变显示的判定
        /// </summary>
        /// <param name="h_b"></param>
        /// <param name="h_e"></param>
        /// <param name="w_b"></param>
        /// <param name="w_e"></param>
        public void changepoint_warning(int h_b, int h_e, int w_b, int w_e)
        {
            // Marks background inside the box, including earlier success (11) or failure (13)
            // marks, as 14; ink and other marker values are left alone.
            for (int i = h_b; i <= h_e; i++)
            {
                for (int j = w_b; j <= w_e; j++)
                {
                    if (lattice_str[i * img_weight + j] == 255 || lattice_str[i * img_weight + j] == 13
                        || lattice_str[i * img_weight + j] == 11)
                    {

                        lattice_str[i * img_weight + j] = 14;
                    }
                }
            }

        }
        /// <summary>
        /// 改变显示的判定
        /// </summary>
        /// <param name="h_b"></param>
        /// <param name="h_e"></param>
        /// <param name="w_b"></param>
        /// <param name="w_e"></param>
        /// <param name="ifsuc"></param>
        public void changepoint_sucerr(int h_b, int h_e, int w_b, int w_e,bool ifsuc)
        {
            // Success sets background and earlier 13 or 14 marks to 11, and failure sets them to
            // 13. Failure does not overwrite 11, so a box once marked successful keeps that mark.
            int i, j;
            if (ifsuc)
                for (i = h_b; i <= h_e; i++)
                {
                    for (j = w_b; j <= w_e; j++)
                    {
                        if (lattice_str[i * img_weight + j] == 255 || lattice_str[i * img_weight + j] == 13
                            ||lattice_str[i*img_weight+j] == 14)                    
                        {
                            lattice_str[i * img_weight + j] = 11;
                        }
                    }
                }
            else
                for (i = h_b; i <= h_e; i++)
                {
                    for (j = w_b; j <= w_e; j++)
                    {
                        if ((lattice_str[i * img_weight + j] == 255) || (lattice_str[i * img_weight + j] == 13)
                           || (lattice_str[i * img_weight + j] == 14))
                        {
                            lattice_str[i * img_weight + j] = 13;
                        }
                    }
                }
        }
        /// <summary>
        /// 识别数字 本地智能方法
        /// </summary>
        /// <param name="single"></param>
        /// <param name="charlist"></param>
        /// <param name="numindex"></param>
        /// <param name="similar_num"></param>
        /// <returns></returns>
        public String findsimilarnum(singlecharposition single, char_lattice_list charlist, pointnumindex numindex, ref double similar_num)
        {
            // Reads a box as two or three joined digits. Width here is end minus start, one less
            // than the pixel count. For widths 11 to 24 the cut sits at width / 2 - 2. The left
            // piece is tried from 4 columns past the cut down to the cut, and the right piece from
            // the cut up to 4 past it, each stopping at the first match; both pieces must match.
            // Example: width 20 gives cut 8, left ends ben+12 down to ben+8, right starts ben+8 up
            // to ben+12. The score is then divided by the piece count.
            String stringback = "";
            if (single == null)
                return stringback;
            int intwidth = single.end_char_w - single.ben_char_w;
            int cutwidth;
            char_lattice first = null;
            char_lattice last = null;
            if (intwidth > 10 && intwidth < 25)
            {
                cutwidth = intwidth / 2 - 2;
                first = null;
                last = null;
                for (int i = 4; i >= 0; i--)
                {
                    this.getchar(single.beg_height, single.end_height, single.ben_char_w, single.ben_char_w + cutwidth + i);
                    // The field similarnum is passed by reference on every library call, so each
                    // search may update it.
                    first = charlist.findsimilarnum(char_single, ref similarnum, numindex, ref similar_num);
                    if (first!=null)
                    {
                        break;
                    }
                }
                for (int i = 0; i < 5; i++)
                {
                    this.getchar(single.beg_height, single.end_height, single.ben_char_w + cutwidth + i, single.end_char_w);
                    last = charlist.findsimilarnum(char_single, ref similarnum, numindex, ref similar_num);
                    if (last != null)
                    {
                        break;
                    }
                }
                if (first != null && last != null)
                {
                    stringback = stringback + first.showchar();
                    stringback = stringback + last.showchar();
                    similar_num = similar_num / 2;
                }
            }
            else if (intwidth >= 25 && intwidth < 32)
            {
                // Three pieces are width/3 wide; for width 27 they start at ben, ben+9 and ben+18,
                // with the last capped at end_char_w. center holds the middle piece and last the
                // right one, so the string reads left to right.
                cutwidth = intwidth / 3;
                first = null;
                last = null;
                char_lattice center = null;
                for (int i = 0; i < 3; i++)
                {
                    this.getchar(single.beg_height, single.end_height, single.ben_char_w, single.ben_char_w + cutwidth + i);
                    first = charlist.findsimilarnum(char_single, ref similarnum, numindex, ref similar_num);
                    if (first != null)
                    {
                        break;
                    }
                }
                for (int i = 0; i < 3; i++)
                {
                    this.getchar(single.beg_height, single.end_height, single.ben_char_w + cutwidth, single.ben_char_w + cutwidth + cutwidth + i);
                    center = charlist.findsimilarnum(char_single, ref similarnum, numindex, ref similar_num);
                    if (center != null)
                    {
                        break;
                    }
                }
                for (int i = 0; i < 3; i++)
                {
                    int isaveend = single.ben_char_w + cutwidth * 3 + i;
                    if (isaveend > single.end_char_w)
                        isaveend = single.end_char_w;
                    this.getchar(single.beg_height, single.end_height, single.ben_char_w + cutwidth * 2, isaveend);
                    last = charlist.findsimilarnum(char_single, ref similarnum, numindex, ref similar_num);
                    if (last != null)
                    {
                        break;
                    }
                }
                if (first != null && center != null && last != null)
                {
                    stringback = stringback + first.showchar();
                    stringback = stringback + center.showchar();
                    stringback = stringback + last.showchar();
                    similar_num = similar_num / 3;
                }
            }
            return stringback;
        }
        /// <summary>
        /// 识别每一个字 本地智能方法
        /// </summary>
        /// <param name="single"></param>
        /// <param name="charlist"></param>
        /// <param name="numindex"></param>
        /// <param name="similar"></param>
        /// <returns></returns>
        public string findsimilarchar(singlecharposition single, char_lattice_list charlist, pointnumindex numindex, ref double similar)
        {
            // Splits boxes the same way as findsimilarnum but uses charlist's character search.
            // The cut is at width / 2 - 1, and the left piece is tried from 5 columns past the
            // cut. The three-piece branch needs a width over 25, so a width of exactly 25 gets no
            // reading.
            string stringback = "";
            if (single == null)
                return stringback;
            int intwidth = single.end_char_w - single.ben_char_w;
            int cutwidth;
            char_lattice first = null;
            char_lattice last = null;
            if (intwidth > 10 && intwidth < 25)
            {
                cutwidth = intwidth / 2 - 1;
                first = null;
                last = null;
                for (int i = 5; i > -1; i--)
                {
                    this.getchar(single.beg_height, single.end_height, single.ben_char_w, single.ben_char_w + cutwidth + i);
                    first = charlist.findsimilarchar(char_single, ref similarnum, numindex, ref similar);
                    if (first != null)
                    {
                        break;
                    }
                }
                for (int i = 0; i < 5; i++)
                {
                    this.getchar(single.beg_height, single.end_height, single.ben_char_w + cutwidth + i, single.end_char_w);
                    last = charlist.findsimilarchar(char_single, ref similarnum, numindex, ref similar);
                    if (last != null)
                    {
                        break;
                    }
                }
                if (first != null && last != null)
                {
                    stringback = stringback + first.showchar();
                    stringback = stringback + last.showchar();
                    similar = similar / 2;
                }
            }
            if (intwidth > 25 && intwidth < 32)
            {
                cutwidth = intwidth / 3;
                first = null;
                last = null;
                char_lattice center = null;
                for (int i = 0; i < 3; i++)
                {
                    this.getchar(single.beg_height, single.end_height, single.ben_char_w, single.ben_char_w + cutwidth + i);
                    first = charlist.findsimilarchar(char_single, ref similarnum, numindex, ref similar);
                    if (first != null)
                    {
                        break;
                    }
                }
                for (int i = 0; i < 3; i++)
                {
                    this.getchar(single.beg_height, single.end_height, single.ben_char_w + cutwidth, single.ben_char_w + cutwidth + cutwidth + i);
                    center = charlist.findsimilarchar(char_single, ref similarnum, numindex, ref similar);
                    if (center != null)
                    {
                        break;
                    }
                }
                for (int i = 0; i < 3; i++)
                {
                    int isaveend = single.ben_char_w + cutwidth * 3 + i;
                    if (isaveend > single.end_char_w)
                        isaveend = single.end_char_w;
                    this.getchar(single.beg_height, single.end_height, single.ben_char_w + cutwidth * 2, isaveend);
                    last = charlist.findsimilarchar(char_single, ref similarnum, numindex, ref similar);
                    if (last != null)
                    {
                        break;
                    }
                }
                if (first != null && center != null && last != null)
                {
                    stringback = stringback + first.showchar();
                    stringback = stringback + center.showchar();
                    stringback = stringback + last.showchar();
                    similar = similar / 3;
                }
            }
            return stringback;
        }
        #endregion
        /// <summary>
        /// 从文件中获取图像并处理
        /// </summary>
        /// <param name="imgfilename">图像位置</param>
        /// <param name="threshold_color">图片阀颜色值的限定</param>
        /// <param name="ignore0">是否不忽略原始色0</param>
        /// <param name="maxcharweight">最大字体宽度</param>
        /// <param name="maxcharheight">最大字体高度</param>
        /// <param name="delline">去除笼子之间的小五角星</param>
        /// <returns></returns>
        public bool loadimg(string imgfilename, int threshold_color, bool ignore0, int maxcharweight, int maxcharheight,int delline)
        {
            // Loads a picture file, converts it to one byte per pixel, installs it with addimg and
            // segments it with comminute, with delnotuserow on. Returns false when the file gives
            // no bytes or cannot be decoded. An empty file also returns false, because indexing
            // its last byte throws inside the try. A byte 0x3b is appended when the data does not
            // already end with it.
            byte[] con = dalridor.belnelix_file_operate.readfile(imgfilename);
            if (con == null) return false;
            System.Drawing.Bitmap bitmap = null;
            try
            {
                if(con[con.Length-1]!=0x3b)
                {
                    byte[] con1=new byte[con.Length+1];
                    con1[con.Length]=0x3b;
                    Array.Copy(con,con1,con.Length);
                    con=con1;
                }
                System.IO.Stream stream = new System.IO.MemoryStream(con);
                bitmap = new Bitmap(stream);
            }
            catch
            {
                return false;
            }
            //获得图像总共有多少个字节
            int imgsize = bitmap.Size.Width * bitmap.Size.Height;
            //返回的数组大小肯定就是imgsize
            byte[] lattice_strback = new byte[imgsize];
            //呃是第一种方法不通过外部数组直接赋值
            Array.Clear(lattice_strback, 0, imgsize);
            System.Drawing.Rectangle area = new Rectangle(0, 0, bitmap.Size.Width, bitmap.Size.Height);
            // Locking as Format24bppRgb makes GDI+ present any source as three bytes per pixel,
            // stored blue, green, red. ncha is the padding at the end of each stride line and is
            // skipped after every line. Width 10 gives 30 data bytes and stride 32, so ncha is 2.
            System.Drawing.Imaging.BitmapData map = bitmap.LockBits(area, System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            long pixelindex = 0;
            int ncha = map.Stride - map.Width * 3;
            IntPtr scan0 = map.Scan0;
            int totalSize = (map.Stride) * bitmap.Size.Height;
            byte[] rgbValues = new byte[totalSize];
            System.Runtime.InteropServices.Marshal.Copy(scan0, rgbValues, 0, totalSize);
            bitmap.UnlockBits(map);
            //规定扫描设置
            //默认255的情况啊,扫描无效,有效%不及30%判定图像背景为白色,如果参数中强制判定背景为黑色那么就要去除filter1
            int position = 0;
            //将原图像转化为单色的图像
            byte red;
            byte green;
            byte blue;
            // allcolor starts at 1, so the ratio below never divides by zero.
            int allcolor = 1;
            int nextcheck = 0;
            for (int i = 0; i < map.Height; i++)
            {
                for (int j = 0; j < map.Width; j++)
                {
                    //R = 0.299f * r + 0.587f * g + 0.114f * b; 
                    blue = rgbValues[position];
                    position++;
                    green = rgbValues[position];
                    position++;
                    red = rgbValues[position];
                    position++;
                    //如果是备份成灰度灰色的就是
                    lattice_strback[pixelindex] = (byte)(0.299 * red + 0.587 * green + 0.114 * blue);
                    // Gray is 0.299 red + 0.587 green + 0.114 blue. Gray above threshold_color
                    // becomes background 255. Otherwise it becomes ink 0, or 1 when the gray is
                    // exactly 0 and ignore0 is set.
                    if (lattice_strback[pixelindex] > threshold_color)
                    {
                        //大于阀值全部变成白色
                        lattice_strback[pixelindex] = 255;
                    }
                    else
                    {
                        //本来用于记录正确率
                        allcolor++;
                        //保存0这个颜色的点防止是不加入扫描的
                        if (lattice_strback[pixelindex] == 0 && ignore0 == true)
                        {

                            //如果是背景为黑色的%大于30% 那么当判定背景为白色时这个值保存的就是为1的点了
                            lattice_strback[pixelindex] = 1;
                        }
                        else
                        {
                            lattice_strback[pixelindex] = 0;
                            nextcheck = 0;
                        }

                    }
                    pixelindex++;
                }
                position = position + ncha;
            }
            if ((double)nextcheck * 100 / (double)allcolor < 40)
            {
                for (int i1 = 0; i1 < lattice_strback.Length; i1++)
                {
                    if (lattice_strback[i1] == 1) lattice_strback[i1] = 0;
                }
            }
            // addimg keeps lattice_strback as the working buffer, and the bitmap is released
            // before segmentation starts.
            addimg(lattice_strback, bitmap.Size.Width, bitmap.Size.Height);
            bitmap.Dispose();
            comminute(maxcharweight, maxcharheight, true,delline);
            return true;
        }
    }

}
