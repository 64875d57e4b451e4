/*
 * Binds name suggestions to a fixed set of row templates in a WPF window. wpf_showname is a plain
 * record for one suggestion. control_showname finds the controls of one row Grid by name prefix,
 * copies a record into them and draws a five-sided chart on the row's Canvas. control_shownamelist
 * owns the rows and the queued records: rows are registered with addsingle, records are queued
 * with addname (after initclearshow to start afresh), and showname pushes them into the rows in
 * order. Click handlers can pass a control's Name to showdata to get back the record shown in that
 * row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;

namespace babygetname
{
    /// <summary>
    /// Holds one suggestion as handed to control_showname.show. babysex 0, 1 or 2 picks which sex
    /// icons show, a score from 96 to 100 picks a score image, and a null wuhang hides the chart.
    /// </summary>
    public class wpf_showname
    {
        public string surname = "";
        public string name = "";
        public int score = 100;
        public int babysex = 0;
        public wuhang wuhang = null;
        public string nameinfo = "";
        public bool haveselect = false;
    }
    public class control_showname
    {
        /// <summary>
        /// Checks each direct child of the row Grid for the sex icons, the chart Canvas, the info
        /// text and the select CheckBox. It checks each child of a nested Grid, or the element
        /// itself if it is not a Grid, for the name text, the score image and the two buttons.
        /// Matching is by name prefix, so when two elements share a prefix the later one wins. The
        /// Grid is stored even when the method returns false.
        /// </summary>
        public bool init(Grid item)
        {
            if (item == null) return false;
            g_showname = item;
            string curname;
            foreach (UIElement element in item.Children)
            {
                if (element is TextBlock)
                {
                    curname = ((TextBlock)element).Name;
                    if (curname.IndexOf("t_show_info_") == 0)
                    {
                        t_show_info = (TextBlock)element;
                    }
                }
                if (element is Image)
                {
                    curname = ((Image)element).Name;
                    if (curname.IndexOf("i_show_sex_boy") == 0)
                    {
                        i_show_sex_boy = (Image)element;
                    }

                }
                if (element is Image)
                {
                    curname = ((Image)element).Name;
                    if (curname.IndexOf("i_show_sex_girl") == 0)
                    {
                        i_show_sex_girl = (Image)element;
                    }
                }
                if (element is Canvas)
                {
                    curname = ((Canvas)element).Name;
                    if (curname.IndexOf("p_show_wuhang_") == 0)
                    {
                        p_show_wuhang = (Canvas)element;
                    }

                }
                if (element is CheckBox)
                {
                    curname = ((CheckBox)element).Name;
                    if (curname.IndexOf("c_show_select_") == 0)
                    {
                        c_show_select = (CheckBox)element;
                    }
                }


                {
                    // Wrapping a non-Grid element in a one-item array lets the same checks run on
                    // direct children as well as on the children of nested Grids.
                    foreach (UIElement e in element is Grid ? ((Grid)element).Children.Cast<UIElement>() : new UIElement[] { element })
                    {
                        if (e is TextBlock)
                        {
                            curname = ((TextBlock)e).Name;
                            if (curname.IndexOf("t_show_name_") == 0)
                            {
                                t_show_name = (TextBlock)e;
                            }
                        }
                        if (e is Image)
                        {
                            curname = ((Image)e).Name;
                            if (curname.IndexOf("i_show_score_") == 0)
                            {
                                i_show_score = (Image)e;
                            }
                        }
                        if (e is Button)
                        {
                            curname = ((Button)e).Name;
                            if (curname.IndexOf("b_show_info_") == 0)
                            {
                                b_show_info = (Button)e;
                            }
                            else if (curname.IndexOf("b_show_sound_") == 0)
                            {
                                this.b_show_sound = (Button)e;
                            }

                        }
                    }
                }

            }

            // Returns true only when all nine controls were found; addsingle keeps the row only in
            // that case.
            if (i_show_score == null || t_show_name == null || i_show_sex_boy == null || i_show_sex_girl == null || p_show_wuhang == null || t_show_info == null
                || c_show_select == null || b_show_info == null || b_show_sound == null)
            {
                return false;
            }
            else
                return true;
        }
        public void show(wpf_showname single)
        {
            // Stored so showdata can return this record when a control in this row is clicked.
            binddata = single;
            g_showname.Visibility = Visibility.Visible;

            // A one-character given name is set off from the surname with two spaces; longer names
            // are joined directly.
            if (single.name.Length == 1)
            {
                t_show_name.Text = single.surname + "  " + single.name;
            }
            else
            {
                t_show_name.Text = single.surname + single.name;
            }

            this.t_show_info.Text = single.nameinfo;
            // Any babysex other than 0, 1 or 2 leaves both icons as the previous record set them.
            if (single.babysex == 0)
            {
                i_show_sex_boy.Visibility = Visibility.Visible;
                i_show_sex_girl.Visibility = Visibility.Visible;

            }
            else if (single.babysex == 1)
            {

                i_show_sex_boy.Visibility = Visibility.Visible;
                i_show_sex_girl.Visibility = Visibility.Hidden;

            }
            else if (single.babysex == 2)
            {
                i_show_sex_boy.Visibility = Visibility.Hidden;
                i_show_sex_girl.Visibility = Visibility.Visible;
            }

            // The chart Canvas is shown and redrawn only when the record carries a wuhang;
            // otherwise it is hidden.
            if (single.wuhang != null)
            {
                p_show_wuhang.Visibility = Visibility.Visible;
                drawwuhang(p_show_wuhang, single.wuhang);
            }
            else
            {
                p_show_wuhang.Visibility = Visibility.Hidden;
            }

            if (single.haveselect)
            {
                c_show_select.IsChecked = true;
            }
            else
            {
                c_show_select.IsChecked = false;
            }

            // Scores map one to one onto images: 100 to score5, 99 to score4 and so on down to 96
            // to score1. Any other score, such as 95 or 101, hides the image.
            i_show_score.Visibility = Visibility.Visible;
            if (single.score == 100)
            {
                ImageSourceConverter imgSourceConverter = new ImageSourceConverter();
                string url = "pack://application:,,,/w_image/score/score5.png";
                ImageSource img_souce = (ImageSource)imgSourceConverter.ConvertFromString(url);
                i_show_score.Source = img_souce;

            }
            else if (single.score == 99)
            {
                ImageSourceConverter imgSourceConverter = new ImageSourceConverter();
                string url = "pack://application:,,,/w_image/score/score4.png";
                ImageSource img_souce = (ImageSource)imgSourceConverter.ConvertFromString(url);
                i_show_score.Source = img_souce;
            }
            else if (single.score == 98)
            {
                ImageSourceConverter imgSourceConverter = new ImageSourceConverter();
                string url = "pack://application:,,,/w_image/score/score3.png";
                ImageSource img_souce = (ImageSource)imgSourceConverter.ConvertFromString(url);
                i_show_score.Source = img_souce;
            }
            else if (single.score == 97)
            {
                ImageSourceConverter imgSourceConverter = new ImageSourceConverter();
                string url = "pack://application:,,,/w_image/score/score2.png";
                ImageSource img_souce = (ImageSource)imgSourceConverter.ConvertFromString(url);
                i_show_score.Source = img_souce;
            }
            else if (single.score == 96)
            {
                ImageSourceConverter imgSourceConverter = new ImageSourceConverter();
                string url = "pack://application:,,,/w_image/score/score1.png";
                ImageSource img_souce = (ImageSource)imgSourceConverter.ConvertFromString(url);
                i_show_score.Source = img_souce;
            }
            else
            {
                i_show_score.Visibility = Visibility.Hidden;
            }
        }
        /// <summary>
        /// Draws the chart in layers, each later one on top. First comes a filled pentagon of
        /// radius 24 as the background, then the data pentagon, the outer outline, rings at radius
        /// 17 and 10, and five spokes from the outer vertices to the radius-10 vertices. The centre
        /// sits 2 units below the middle of the canvas.
        /// </summary>
        public void drawwuhang(Canvas canvas, wuhang wu)
        {
            // Clearing first stops charts from earlier records from stacking on the same canvas.
            canvas.Children.Clear();
            double width = canvas.Width;
            double heigh = canvas.Height;


            double c_x = width / 2.0;
            double c_y = heigh / 2.0 + 2;

            int r = 0;
            r = 24; //画最外层的边线
            List<System.Windows.Point> polygon_array = getfivepolygon(c_x, c_y, r);
            drawfillpolygon_L(polygon_array, canvas, Colors.WhiteSmoke, Colors.White);
            // Each value v becomes radius 10 + 14v, so 0 lands on the inner ring at 10, 0.5 on the
            // middle ring at 17 and 1 on the outer edge at 24. If the list does not hold exactly
            // five values, getfivepolygon returns no points and the data shape is empty.
            List<double> array = wu.getdrawpoint();
            for (int i = 0; i < array.Count; i++)
            {
                array[i] = 10 + (double)14 * array[i];
            }
            List<System.Windows.Point> polygon_array_1 = getfivepolygon(c_x, c_y, array);

            drawfillpolygon_L(polygon_array_1, canvas, Colors.Red, Colors.Yellow);

            // The outline and rings are drawn after the data shape so they stay visible over it.
            drawlinepolygon(polygon_array, canvas, Colors.Gainsboro, 2);
            r = 17;
            List<System.Windows.Point> polygon_array_2 = getfivepolygon(c_x, c_y, r);
            drawlinepolygon(polygon_array_2, canvas, Colors.Gainsboro, 1);
            r = 10;
            List<System.Windows.Point> polygon_array_3 = getfivepolygon(c_x, c_y, r);
            drawlinepolygon(polygon_array_3, canvas, Colors.Gainsboro, 1);

            // The spokes run from the radius-24 vertices to the matching radius-10 vertices,
            // leaving the middle open.
            drawline(polygon_array, polygon_array_3, canvas, Colors.Gainsboro, 1);

        }
        /// <summary>
        /// Joins list1[i] to list2[i] for each i; lists of different lengths draw nothing.
        /// </summary>
        public void drawline(List<System.Windows.Point> list1, List<System.Windows.Point> list2, Canvas canvas, Color color, int Thickness)
        {
            if (list1.Count != list2.Count) return;
            for (int i = 0; i < list1.Count; i++)
            {
                Line line = new Line();
                line.StrokeThickness = Thickness;
                line.X1 = list1[i].X;
                line.Y1 = list1[i].Y;
                line.X2 = list2[i].X;
                line.Y2 = list2[i].Y;
                line.Stroke = new SolidColorBrush(color);
                canvas.Children.Add(line);
            }
        }
        /// <summary>
        /// Returns five vertices clockwise from the top, each at distance from the centre. After
        /// the top vertex come one 18 degrees above horizontal on the right, one 54 degrees below
        /// horizontal on the right, and their mirror images on the left. Screen y grows downward,
        /// so subtracting from center_y moves up. For distance 24 the top vertex is (cx, cy-24) and
        /// the upper-right one is about (cx+22.8, cy-7.4).
        /// </summary>
        public List<System.Windows.Point> getfivepolygon(double center_x, double center_y, double distance)
        {
            List<System.Windows.Point> polygon_array = new List<System.Windows.Point>();
            polygon_array.Add(new System.Windows.Point(center_x, center_y - distance));
            polygon_array.Add(new System.Windows.Point(center_x + System.Math.Cos(Math.PI / 10) * distance, center_y - System.Math.Sin(Math.PI / 10) * distance));
            polygon_array.Add(new System.Windows.Point(center_x + System.Math.Cos((3 * Math.PI) / 10) * distance, center_y + System.Math.Sin((3 * Math.PI) / 10) * distance));
            polygon_array.Add(new System.Windows.Point(center_x - System.Math.Cos((3 * Math.PI) / 10) * distance, center_y + System.Math.Sin((3 * Math.PI) / 10) * distance));
            polygon_array.Add(new System.Windows.Point(center_x - System.Math.Cos(Math.PI / 10) * distance, center_y - System.Math.Sin(Math.PI / 10) * distance));
            return polygon_array;
        }
        /// <summary>
        /// Uses the same angles as the overload above, with its own distance for each vertex in the
        /// same clockwise order; any count other than five gives an empty list.
        /// </summary>
        public List<System.Windows.Point> getfivepolygon(double center_x, double center_y, List<double> distance)
        {
            List<System.Windows.Point> polygon_array = new List<System.Windows.Point>();
            if (distance.Count != 5) return polygon_array;

            polygon_array.Add(new System.Windows.Point(center_x, center_y - distance[0]));
            polygon_array.Add(new System.Windows.Point(center_x + System.Math.Cos(Math.PI / 10) * distance[1], center_y - System.Math.Sin(Math.PI / 10) * distance[1]));
            polygon_array.Add(new System.Windows.Point(center_x + System.Math.Cos((3 * Math.PI) / 10) * distance[2], center_y + System.Math.Sin((3 * Math.PI) / 10) * distance[2]));
            polygon_array.Add(new System.Windows.Point(center_x - System.Math.Cos((3 * Math.PI) / 10) * distance[3], center_y + System.Math.Sin((3 * Math.PI) / 10) * distance[3]));
            polygon_array.Add(new System.Windows.Point(center_x - System.Math.Cos(Math.PI / 10) * distance[4], center_y - System.Math.Sin(Math.PI / 10) * distance[4]));
            return polygon_array;
        }
        /// <summary>
        /// Draws each side by joining vertex i to vertex i-1, with vertex 0 joined to the last
        /// vertex so the outline closes. An empty list draws nothing, and any exception is
        /// swallowed.
        /// </summary>
        public void drawlinepolygon(List<System.Windows.Point> ApexPoint, Canvas canvas, Color color, int Thickness)
        {
            try
            {
                for (int i = 0; i < ApexPoint.Count; i++)
                {
                    Line line = new Line();
                    line.StrokeThickness = Thickness;
                    line.X1 = ApexPoint[i].X;
                    line.Y1 = ApexPoint[i].Y;
                    if (i == 0)
                    {
                        line.X2 = ApexPoint[ApexPoint.Count - 1].X;
                        line.Y2 = ApexPoint[ApexPoint.Count - 1].Y;
                    }
                    else
                    {
                        line.X2 = ApexPoint[i - 1].X;
                        line.Y2 = ApexPoint[i - 1].Y;
                    }
                    line.Stroke = new SolidColorBrush(color);
                    canvas.Children.Add(line);
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Solid shape whose outline and fill share one colour.
        /// </summary>
        public void drawfillpolygon(List<System.Windows.Point> ApexPoint, Canvas canvas, Color color)
        {
            System.Windows.Shapes.Polygon polygon = new System.Windows.Shapes.Polygon();
            foreach (System.Windows.Point pt in ApexPoint)
            {
                polygon.Points.Add(pt);
            }

            polygon.Stroke = new SolidColorBrush(color);
            polygon.Fill = new SolidColorBrush(color);
            canvas.Children.Add(polygon);

        }
        /// <summary>
        /// The gradient runs from color1 near the bottom right to color2 near the top left. The
        /// points are in the brush's default bounding-box-relative units, so the look holds at any
        /// size. The fill reuses the stroke brush.
        /// </summary>
        public void drawfillpolygon_L(List<System.Windows.Point> ApexPoint, Canvas canvas, Color color1, Color color2)
        {
            System.Windows.Shapes.Polygon polygon = new System.Windows.Shapes.Polygon();
            foreach (System.Windows.Point pt in ApexPoint)
            {
                polygon.Points.Add(pt);
            }

            polygon.Stroke = new LinearGradientBrush(color1, color2, new System.Windows.Point(0.851, 0.838), new System.Windows.Point(0.115, 0.169));
            polygon.Fill = polygon.Stroke;
            canvas.Children.Add(polygon);
        }

        //找点击的是哪一个
        public wpf_showname showdata(string objectname)
        {
            if (b_show_info.Name == objectname)
            {
                return binddata;
            }
            else if (this.b_show_sound.Name == objectname)
            {
                return binddata;
            }
            else if (c_show_select.Name == objectname)
            {
                return binddata;
            }
            else if (g_showname.Name == objectname)
            {
                return binddata;
            }
            return null;
        }
        public void cleardata()
        {
            binddata = null;
        }
        /// <summary>
        /// Public so control_shownamelist can hide or show the whole row directly.
        /// </summary>
        public Grid g_showname = null;
        TextBlock t_show_name = null;
        Image i_show_score = null;
        Image i_show_sex_boy = null;
        Image i_show_sex_girl = null;
        Canvas p_show_wuhang = null;
        TextBlock t_show_info = null;
        CheckBox c_show_select = null;
        Button b_show_info = null;
        Button b_show_sound = null;
        wpf_showname binddata = null;


    }
    /// <summary>
    /// Row i shows record i: the row controls are kept in the order added and the records in the
    /// order queued.
    /// </summary>
    public class control_shownamelist
    {
        public bool addsingle(Grid item)
        {
            control_showname temp = new control_showname();
            if (temp.init(item))
            {
                shownamelist.Add(temp);
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Number of rows that may show records; never below 8.
        /// </summary>
        int maxshownum = 8;
        /// <summary>
        /// Works out how many 48-unit rows fit in the height, with 8 as the floor. For example, 500
        /// gives 10, 300 gives 6 which rises to 8, and 0 gives 8. Rows past the limit are hidden at
        /// once.
        /// </summary>
        public int initheight(double heigh)
        {
            if (heigh == 0)
            {
                this.maxshownum = 8;
            }
            else
            {
                // The cast truncates, so 479 gives 9 rather than 10.
                maxshownum = (int)(heigh / 48);
                if (maxshownum < 8)
                {
                    maxshownum = 8;
                }
            }
            initvisible();
            return maxshownum;
        }
        /// <summary>
        /// Only hides rows past the limit; rows within it keep their visibility until showname
        /// runs.
        /// </summary>
        private void initvisible()
        {
            for (int i = 0; i < shownamelist.Count; i++)
            {
                if (i >= maxshownum)
                {
                    shownamelist[i].g_showname.Visibility = Visibility.Hidden;
                }
            }
        }
        /// <summary>
        /// Fills rows from the front: row i shows record i, and rows with no record are hidden and
        /// unbound. The loop stops at maxshownum, so rows past it are left untouched and records
        /// beyond the row count are not shown.
        /// </summary>
        public void showname()
        {
            for (int i = 0; i < shownamelist.Count; i++)
            {
                if (i >= maxshownum) return;
                if (namelist.Count <= i)
                {
                    shownamelist[i].g_showname.Visibility = Visibility.Hidden;
                    shownamelist[i].cleardata();
                }
                else
                {
                    shownamelist[i].show(namelist[i]);
                }
            }
        }

        //找点击的是哪一个
        public wpf_showname showdata(string objectname)
        {
            wpf_showname temp;
            foreach (control_showname ss in shownamelist)
            {
                temp = ss.showdata(objectname);
                if (temp != null) return temp;
            }
            return null;
        }
        private List<control_showname> shownamelist = new List<control_showname>();
        private List<wpf_showname> namelist = new List<wpf_showname>();
        /// <summary>
        /// Only queues the record; nothing changes on screen until showname is called.
        /// </summary>
        public void addname(string surname, string name, string nameinfo, int babysex, int score, bool haveselect, wuhang showwuhang)
        {
            wpf_showname single = new wpf_showname();
            single.surname = surname;
            single.name = name;
            single.nameinfo = nameinfo;
            single.babysex = babysex;
            single.score = score;
            single.haveselect = haveselect;
            single.wuhang = showwuhang;
            this.namelist.Add(single);
        }
        /// <summary>
        /// Empties the queue without touching the rows; a following showname hides every row within
        /// the limit.
        /// </summary>
        public void initclearshow()
        {
            this.namelist.Clear();
        }


    }



}
