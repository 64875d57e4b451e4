/*
 * Runs one page of a multi-page baby-naming guide. The window works on a shared WpfBabyInfo
 * object, and babyinfo.changeposition picks the page. init must supply that object, the program
 * folder, the dictionary and the area data before the window loads. wpf_load fills the page's
 * controls from babyinfo and loads pictures from folders under the program path. The ok, next and
 * back buttons write the page back through getchangecontent (back skips this), move
 * changeposition, set the success flag and close the window, so each window instance shows a
 * single page. The birthplace page also reacts to combo changes and to the first render, so it can
 * place a flag on the map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using babygetname;
using dalridor;

namespace quadeto
{
    /// <summary>
    /// w_guide.xaml 的交互逻辑
    /// </summary>
    public partial class w_guide : Window
    {
        /// <summary>
        /// Set by init and read by nearly every method. It carries the current page index, the page
        /// count and every answer. It is a reference type, since it starts as null, so values
        /// written here stay visible to whoever passed it in.
        /// </summary>
        private WpfBabyInfo babyinfo = null;
        /// <summary>
        /// Call this before the window loads, because wpf_load uses babyinfo, exefilepath,
        /// mainareadata and localdict directly. The image paths add a leading backslash to
        /// exefilepath. For example, C:\app becomes C:\app\image\babysex\boy.png.
        /// </summary>
        public void init(WpfBabyInfo i_babyinfo, string i_exefilepath, dictlist i_localdict, baby_area_list areadata)
        {
            babyinfo = i_babyinfo;
            exefilepath = i_exefilepath;
            localdict = i_localdict;
            mainareadata = areadata;
        }
        string exefilepath = null;
        dictlist localdict = null;
        baby_area_list mainareadata = null;

        /// <summary>
        /// Set to true only by the ok, next and back handlers. Closing through the close image or
        /// the close command leaves it false, and ifsuc reports that.
        /// </summary>
        private bool changesuc = false;
        public bool ifsuc()
        {
            return changesuc;
        }
        public w_guide()
        {
            InitializeComponent();
            
        }
        /// <summary>
        /// Closes without copying the page into babyinfo and without setting changesuc, so the page
        /// counts as cancelled.
        /// </summary>
        private void w_close(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// First it sets the button visibility. On the last page (maxposition - 1), next is hidden
        /// and ok stays visible. On other pages, ok is hidden while ifinit is 0. On page 0, back is
        /// hidden. For example, with maxposition 8, page 7 shows ok and back but not next. The
        /// branches below then fill only the controls of the current page.
        /// </summary>
        private void wpf_load(object sender, RoutedEventArgs e)
        {
            if (babyinfo.changeposition == babyinfo.maxposition - 1)
            {
                B_next.Visibility = System.Windows.Visibility.Hidden;
            }
            else
            {
                if (babyinfo.ifinit == 0)
                {
                    this.B_ok.Visibility = System.Windows.Visibility.Hidden;
                }
            }
            if (babyinfo.changeposition == 0)
            {
                this.B_front.Visibility = System.Windows.Visibility.Hidden;
            }
            //根据changeposition的值来选择显示的页面
            t_main.SelectedIndex = babyinfo.changeposition;
            string img_url;
            System.Windows.Media.Imaging.BitmapImage bitmap;
            // Sex page: loads the six choice pictures from image\babysex, then restores the saved
            // babystate through select_sex, so the radios and pictures agree.
            if (babyinfo.changeposition == 0)
            {
                //性别界面
                img_url = exefilepath + @"\image\babysex\unknow.png";
                bitmap = new System.Windows.Media.Imaging.BitmapImage();
                bitmap.BeginInit();
                bitmap.UriSource = new Uri(img_url, UriKind.Absolute);
                bitmap.EndInit();
                this.Image_babysex_unknow.Source = bitmap;
                img_url = exefilepath + @"\image\babysex\boy.png";
                bitmap = new System.Windows.Media.Imaging.BitmapImage();
                bitmap.BeginInit();
                bitmap.UriSource = new System.Uri(img_url, UriKind.Absolute);
                bitmap.EndInit();
                this.Image_babysex_boy.Source = bitmap;
                img_url = exefilepath + @"\image\babysex\girl.png";
                bitmap = new System.Windows.Media.Imaging.BitmapImage();
                bitmap.BeginInit();
                bitmap.UriSource = new Uri(img_url, UriKind.Absolute);
                bitmap.EndInit();
                this.Image_babysex_girl.Source = bitmap;
                img_url = exefilepath + @"\image\babysex\twoboy.png";
                bitmap = new System.Windows.Media.Imaging.BitmapImage();
                bitmap.BeginInit();
                bitmap.UriSource = new Uri(img_url, UriKind.Absolute);
                bitmap.EndInit();
                this.Image_babysex_twoboy.Source = bitmap;
                img_url = exefilepath + @"\image\babysex\twogirl.png";
                bitmap = new System.Windows.Media.Imaging.BitmapImage();
                bitmap.BeginInit();
                bitmap.UriSource = new System.Uri(img_url, UriKind.Absolute);
                bitmap.EndInit();
                this.Image_babysex_twogirl.Source = bitmap;
                img_url = exefilepath + @"\image\babysex\boygirl.png";
                bitmap = new System.Windows.Media.Imaging.BitmapImage();
                bitmap.BeginInit();
                bitmap.UriSource = new Uri(img_url, UriKind.Absolute);
                bitmap.EndInit();
                this.Image_babysex_boygirl.Source = bitmap;
                title_bar.Text = "取名导向-性别设定";
                select_sex(babyinfo.babystate);
            }
            else if (babyinfo.changeposition == 1)
            {
                //宝宝生日
                title_bar.Text = "取名导向-生辰设定";
                // The next three lines move the current time to midnight. For 14:35:20, removing
                // hours gives 00:35:20, removing seconds gives 00:35:00, and removing minutes
                // gives 00:00:00. Milliseconds are kept. This value is the default when no
                // birthday is saved.
                DateTime currentday = DateTime.Now;
                currentday = currentday.AddHours(-currentday.Hour);
                currentday = currentday.AddSeconds(-currentday.Second);
                currentday = currentday.AddMinutes(-currentday.Minute);
                // The saved birthday text was written by realbirthday.ToString() in
                // getchangecontent, so Convert.ToDateTime reads it back in the same
                // current-culture format.
                if (babyinfo.getbirthday() != "")
                {
                    currentday = Convert.ToDateTime(babyinfo.getbirthday());
                    this.rb_havebirthday.IsChecked = true;
                    this.selectbirthday.Visibility = System.Windows.Visibility.Visible;
                    if (babyinfo.birthday_accurate == 1)
                    {
                        this.cb_use_accurate.IsChecked = true;
                        // IsChecked set from code does not raise Click, so the handler is called
                        // by hand to show or hide the accurate-time selectors. It ignores its
                        // arguments, so nulls are fine. When checked, it also pops its notice
                        // while the page loads.
                        this.cb_use_accurate_click(null, null);
                    }
                    else
                    {
                        this.cb_use_accurate.IsChecked = false;
                        this.cb_use_accurate_click(null, null);
                    }
                }
                else
                {
                    this.rb_nobirthday.IsChecked = true;
                    this.selectbirthday.Visibility = System.Windows.Visibility.Hidden;
                    this.cb_use_accurate.IsChecked = false;
                    this.cb_use_accurate_click(null, null);
                }
                // The years run from 1980 up to the largest of 2019, the current year and the
                // shown year. The item index is therefore year - 1980, so 2015 sits at index 35,
                // and getchangecontent reverses this with 1980 + SelectedIndex.
                this.cbb_year.Items.Clear();
                for (int i = 1980; i <= Math.Max(2019, Math.Max(DateTime.Now.Year, currentday.Year)); i++)
                {
                    ComboBoxItem newitem = new ComboBoxItem();
                    newitem.Content = i.ToString();
                    this.cbb_year.Items.Add(newitem);
                }
                this.cbb_year.SelectedIndex = currentday.Year - 1980;
                this.cbb_month.Items.Clear();
                for (int i = 1; i <= 12; i++)
                {
                    ComboBoxItem newitem = new ComboBoxItem();
                    newitem.Content = i.ToString() + "月";
                    this.cbb_month.Items.Add(newitem);
                }
                // Month and day indexes are value - 1, while hour, minute and second indexes equal
                // the value. getchangecontent adds 1 back only to month and day.
                this.cbb_month.SelectedIndex = currentday.Month - 1;
                this.cbb_day.Items.Clear();
                // The day list always has 31 entries, whatever the month. A day that does not
                // exist in the chosen month is caught only when getchangecontent parses the date.
                for (int i = 1; i <= 31; i++)
                {
                    ComboBoxItem newitem = new ComboBoxItem();
                    newitem.Content = i.ToString() + "日";
                    this.cbb_day.Items.Add(newitem);
                }
                this.cbb_day.SelectedIndex = currentday.Day - 1;
                this.cbb_hour.Items.Clear();
                for (int i = 0; i < 24; i++)
                {
                    ComboBoxItem newitem = new ComboBoxItem();
                    newitem.Content = i.ToString() + "点";
                    this.cbb_hour.Items.Add(newitem);
                }
                this.cbb_hour.SelectedIndex = currentday.Hour;
                this.cbb_minute.Items.Clear();
                for (int i = 0; i < 60; i++)
                {
                    ComboBoxItem newitem = new ComboBoxItem();
                    newitem.Content = i.ToString() + "分";
                    this.cbb_minute.Items.Add(newitem);
                }
                this.cbb_minute.SelectedIndex = currentday.Minute;
                this.cbb_second.Items.Clear();
                for (int i = 0; i < 60; i++)
                {
                    ComboBoxItem newitem = new ComboBoxItem();
                    newitem.Content = i.ToString() + "秒";
                    this.cbb_second.Items.Add(newitem);
                }
                this.cbb_second.SelectedIndex = currentday.Second;
            }
            else if (babyinfo.changeposition == 2)
            {
                //出生地信息
                title_bar.Text = "取名导向-出生地设定(加载图片中...)";
                //获取大地区列表
                this.cbb_bigarea.Items.Clear();
                // selectitem takes the item count just before the matching entry is added, which
                // is that entry's index. A match on the third entry gives 2. With no match it
                // stays 0, the first entry.
                List<string> bigarealist = mainareadata.showbigarealist();
                int selectitem=0;
                foreach (string item in bigarealist)
                {
                    if (item == babyinfo.bigarea)
                    {
                        selectitem = this.cbb_bigarea.Items.Count;

                    }
                    ComboBoxItem newitem = new ComboBoxItem();
                    newitem.Content = item;
                    this.cbb_bigarea.Items.Add(newitem);
                }
                // initeara is still false here, so cbb_bigarea_change returns at once if it fires
                // during this filling. The saved county selection made below is not replaced.
                this.cbb_bigarea.SelectedIndex = selectitem;
                //加载县城列表
                this.cbb_area.Items.Clear();
                // cbb_bigarea.Text reads the content of the entry just selected, so this loads the
                // counties of the restored big area.
                List<string> arealist = mainareadata.showarealist(this.cbb_bigarea.Text);
                selectitem = 0;
                foreach (string item in arealist)
                {
                    if (item == babyinfo.area)
                    {
                        selectitem = this.cbb_area.Items.Count;
                    }
                    ComboBoxItem newitem = new ComboBoxItem();
                    newitem.Content = item;
                    this.cbb_area.Items.Add(newitem);
                }
                this.cbb_area.SelectedIndex = selectitem;

                //调整中国地图及选项
                if (this.cbb_area.Items.Count == 1)
                {
                    //只有一个，不是列表
                    this.s_arearow.Visibility = System.Windows.Visibility.Hidden;
                    // A big area with only one entry hides the county row and shows the
                    // whole-country map. Otherwise the map file is named after the big-area text,
                    // for example image\map\<big area>.jpg.
                    img_url = exefilepath + @"\image\map\全国.jpg";
                    bitmap = new System.Windows.Media.Imaging.BitmapImage();
                    bitmap.BeginInit();
                    bitmap.UriSource = new Uri(img_url, UriKind.Absolute);
                    bitmap.EndInit();
                    i_chinamap.Source = bitmap;
                }
                else
                {
                    this.s_arearow.Visibility = System.Windows.Visibility.Visible;
                    img_url = exefilepath + @"\image\map\" + this.cbb_bigarea.Text + @".jpg";
                    bitmap = new System.Windows.Media.Imaging.BitmapImage();
                    bitmap.BeginInit();
                    bitmap.UriSource = new Uri(img_url, UriKind.Absolute);
                    bitmap.EndInit();
                    i_chinamap.Source = bitmap;
                }
                // The flag position below uses i_chinamap.ActualWidth and ActualHeight, which stay
                // zero until the map is laid out; Window_ContentRendered places the flag again.
                this.Show();
                //显示地图内容
                baby_area_manage ba = mainareadata.getsingle(this.cbb_area.Text, this.cbb_bigarea.Text);
                // The same scale-and-offset formula appears in cbb_bigarea_change, cbb_area_change
                // and Window_ContentRendered. Change the 700 scale or the -10 and -15 offsets in
                // all four places together.
                double nmargin_left = ba.map_x / 700 * i_chinamap.ActualWidth - 10;
                double nmargin_top = ba.map_y / 700 * i_chinamap.ActualHeight - 15;
                i_flag.Margin = new Thickness(nmargin_left, nmargin_top, 0, 0);
                rtb_area_info.Document.Blocks.Clear();
                // false leaves the area picture out at load time. Window_ContentRendered rebuilds
                // the info box with the picture once the window has rendered.
                rtb_area_info.Document.Blocks.AddRange(get_area_document(ba, false).Blocks.ToArray());
                // From here on, picking a big area rebuilds the county list through
                // cbb_bigarea_change.
                initeara = true;

                // The hint mentions true solar time only when the birthday is marked accurate.
                // getchangecontent then stores the place and calls countsolartime.
                if (babyinfo.birthday_accurate == 1)
                {
                    guidedes.Text = @"请选择出生地区（市级行政区）,出生地区将影响真太阳时间。";
                }
                else
                {
                    guidedes.Text = @"请选择出生地区（市级行政区）";
                }

            }
            else if (babyinfo.changeposition == 3)
            {
                title_bar.Text = "取名导向-天气设定";
                // This order fixes the weather codes. The position in weatherimagelist equals
                // babyinfo.weather, from 0 for the first to 14 for the last. select_weather and
                // getchangecontent use the same order, and image_weather_click turns a click into
                // this index.
                weatherimagelist.Add(Image_weather_晴);
                weatherimagelist.Add(Image_weather_阴);
                weatherimagelist.Add(Image_weather_多云);
                weatherimagelist.Add(Image_weather_雾);
                weatherimagelist.Add(Image_weather_沙尘暴);
                weatherimagelist.Add(Image_weather_小雨);
                weatherimagelist.Add(Image_weather_中雨);
                weatherimagelist.Add(Image_weather_大雨);
                weatherimagelist.Add(Image_weather_雷阵雨);
                weatherimagelist.Add(Image_weather_冻雨);
                weatherimagelist.Add(Image_weather_雨夹雪);
                weatherimagelist.Add(Image_weather_小雪);
                weatherimagelist.Add(Image_weather_中雪);
                weatherimagelist.Add(Image_weather_大雪);
                weatherimagelist.Add(Image_weather_冰雹);
                string daynight = "day";
                foreach (Image image in weatherimagelist)
                {
                    // The file name comes from the control name without its prefix plus the fixed
                    // day suffix. Image_weather_晴 loads image\weather\晴_day.png.
                    string img_weather = image.Name;
                    img_weather = img_weather.Replace("Image_weather_", "");
                    img_url = exefilepath + @"\image\weather\" + img_weather + "_" + daynight + ".png";
                    bitmap = new System.Windows.Media.Imaging.BitmapImage();
                    bitmap.BeginInit();
                    bitmap.UriSource = new Uri(img_url, UriKind.Absolute);
                    bitmap.EndInit();
                    image.Source = bitmap;

                }
                select_weather(babyinfo.weather);
            }
            else if (babyinfo.changeposition == 4)
            {
                title_bar.Text = "取名导向-五行应用";
                // A usethink other than 0 or 1 checks neither radio from code, leaving the XAML
                // defaults.
                if (babyinfo.usethink == 0)
                {
                    this.RB_notuse_wuhang.IsChecked = true;
                }
                else if (babyinfo.usethink == 1)
                {
                    this.RB_use_wuhang.IsChecked = true;
                }
                chinesedatetime ct = new chinesedatetime();
                // Both birthday strings are parsed here. Under B_next and B_front navigation this
                // page is skipped when the birthday is empty, so it is reached with a birthday
                // stored.
                ct.calculate(Convert.ToDateTime(babyinfo.getapplybirthday()), Convert.ToDateTime(babyinfo.getbirthday()));
                wuhang babyinfo_wuhang = new wuhang();
                // Each surname character's wuhang comes from localdict.outwuhang and is combined
                // into babyinfo_wuhang with add. A two-character surname contributes two entries.
                foreach (char surnamechar in babyinfo.babysurname)
                {
                    wuhang single_wuhang = new wuhang();
                    localdict.outwuhang(surnamechar.ToString(), single_wuhang);
                    babyinfo_wuhang.add(single_wuhang);
                }
                //计算得到宝宝五行
                wuhang baby_wuhang = new wuhang();
                // getinfo receives the empty baby_wuhang, the surname, its combined wuhang and the
                // accuracy flag, and returns the text. showbabyinfo shows that text as one
                // paragraph.
                string resultcontent = ct.getinfo(baby_wuhang, babyinfo.babysurname, babyinfo_wuhang, babyinfo.birthday_accurate);
                this.fdsv_showwuhang.Document.Blocks.Clear();
                this.fdsv_showwuhang.Document.Blocks.AddRange(this.showbabyinfo(resultcontent).Blocks.ToArray());
            }
            else if (babyinfo.changeposition == 5)
            {
                title_bar.Text = "取名导向-父母信息";
                tb_father_surname.Text = babyinfo.fathersurname;
                tb_father_name.Text = babyinfo.fathername;
                tb_mother_surname.Text = babyinfo.mothersurname;
                tb_mother_name.Text = babyinfo.mothername;
            }
            else if (babyinfo.changeposition == 6)
            {
                title_bar.Text = "取名导向-必要条件";
                // These options are stored as int 1 or 0. Any saved value other than 1 shows
                // unchecked, and getchangecontent writes back only 1 or 0.
                if (babyinfo.avoidparent == 1)
                {
                    this.cb_avoidparent.IsChecked = true;
                }
                else
                {
                    this.cb_avoidparent.IsChecked = false;
                }
                if (babyinfo.nameshowsex == 1)
                {
                    this.cb_nameshowsex.IsChecked = true;
                }
                else
                {
                    this.cb_nameshowsex.IsChecked = false;
                }
                if (babyinfo.usefrequency == 1)
                {
                    this.cb_usefrequency.IsChecked = true;
                }
                else
                {
                    this.cb_usefrequency.IsChecked = false;
                }
                this.tb_notusedict.Text = babyinfo.notusedict;
            }
            else if (babyinfo.changeposition == 7)
            {
                //兼顾条件
                title_bar.Text = "取名导向-兼顾条件（符合下列条件优先推荐）";
                // Page 7 is filled by init_changeposition7 and saved by change_changeposition7,
                // which mirror each other.
                init_changeposition7();
            }
        }

        /// <summary>
        /// Name-style codes: 0 is all, 1 is one, 2 is sametwo and 3 is two. An unknown code shows
        /// all.
        /// </summary>
        private void init_changeposition7()
        {
            if (babyinfo.likepoem == 1)
            {
                this.cb_likepoem.IsChecked = true;
            }
            else
            {
                this.cb_likepoem.IsChecked = false;
            }
            if (babyinfo.likenew == 1)
            {
                this.cb_likenew.IsChecked = true;
            }
            else
            {
                this.cb_likenew.IsChecked = false;
            }
            this.tb_likedict.Text = babyinfo.likedict;
            switch (babyinfo.likenamestyle)
            {
                case 0:
                    this.rb_namestyle_all.IsChecked = true;
                    break;
                case 1:
                    this.rb_namestyle_one.IsChecked = true;
                    break;
                case 2:
                    this.rb_namestyle_sametwo.IsChecked = true;
                    break;
                case 3:
                    this.rb_namestyle_two.IsChecked = true;
                    break;
                default:
                    this.rb_namestyle_all.IsChecked = true;
                    break;
            }
            this.tb_blessing.Text = babyinfo.blessing;
            this.tb_other_info.Text = babyinfo.other;
        }


        /// <summary>
        /// Reverses init_changeposition7. If none of the three specific style radios is checked,
        /// the style becomes 0. A saved code outside 0-3 therefore returns as 0 after a round trip.
        /// </summary>
        private void change_changeposition7()
        {
            if (this.cb_likepoem.IsChecked == true)
            {
                babyinfo.likepoem = 1;
            }
            else
            {
                babyinfo.likepoem = 0;
            }
            if (this.cb_likenew.IsChecked == true)
            {
                babyinfo.likenew = 1;
            }
            else
            {
                babyinfo.likenew = 0;
            }
            // Like the parent names and notusedict, the wanted-characters text is trimmed and then
            // passed through localdict.guolvstring before it is stored.
            babyinfo.likedict = localdict.guolvstring(this.tb_likedict.Text.Trim());
            babyinfo.likenamestyle = 0;
            if (this.rb_namestyle_one.IsChecked == true)
            {
                babyinfo.likenamestyle = 1;
            }
            else if (this.rb_namestyle_sametwo.IsChecked == true)
            {
                babyinfo.likenamestyle = 2;
            }
            else if (this.rb_namestyle_two.IsChecked == true)
            {
                babyinfo.likenamestyle = 3;
            }

            babyinfo.blessing = this.tb_blessing.Text.Trim();
            babyinfo.other = this.tb_other_info.Text.Trim();
        }

        //性别选项-图片
        private void Image_sex_click(object sender, MouseButtonEventArgs e)
        {
            // Maps the clicked picture's control name to sex code 0-5, using the same codes as
            // RB_sex_click and getchangecontent. An unrecognised name does nothing.
            Image img = (Image)sender;
            if (img.Name == "Image_babysex_unknow")
            {
                //未知
                select_sex(0);
            }
            else if (img.Name == "Image_babysex_boy")
            {
                select_sex(1);
            }
            else if (img.Name == "Image_babysex_girl")
            {
                select_sex(2);
            }
            else if (img.Name == "Image_babysex_twoboy")
            {
                select_sex(3);
            }
            else if (img.Name == "Image_babysex_twogirl")
            {
                select_sex(4);
            }
            else if (img.Name == "Image_babysex_boygirl")
            {
                select_sex(5);
            }
        }
        //性别选项
        private void select_sex(int babysex)
        {
            //清除选择项
            RB_babysex_unknow.IsChecked = false;
            RB_babysex_boy.IsChecked = false;
            RB_babysex_girl.IsChecked = false;
            RB_babysex_twoboy.IsChecked = false;
            RB_babysex_twogirl.IsChecked = false;
            RB_babysex_boygirl.IsChecked = false;
            // Every radio was unchecked first, so exactly one radio is checked afterwards. A code
            // outside 0-5 leaves all of them unchecked, and getchangecontent then leaves babystate
            // unchanged.
            switch (babysex)
            {
                case 0:
                    RB_babysex_unknow.IsChecked = true;
                    break;
                case 1:
                    RB_babysex_boy.IsChecked = true;
                    break;
                case 2:
                    RB_babysex_girl.IsChecked = true;
                    break;
                case 3:
                    RB_babysex_twoboy.IsChecked = true;
                    break;
                case 4:
                    RB_babysex_twogirl.IsChecked = true;
                    break;
                case 5:
                    RB_babysex_boygirl.IsChecked = true;
                    break;
            }
        }
        //性别选项-单选按钮
        private void RB_sex_click(object sender, RoutedEventArgs e)
        {
            // Uses the same name-to-code mapping as Image_sex_click, so picture and radio clicks
            // go through select_sex alike.
            RadioButton rb = (RadioButton)sender;
            if (rb.Name == "RB_babysex_unknow")
            {
                //未知
                select_sex(0);
            }
            else if (rb.Name == "RB_babysex_boy")
            {
                select_sex(1);
            }
            else if (rb.Name == "RB_babysex_girl")
            {
                select_sex(2);
            }
            else if (rb.Name == "RB_babysex_twoboy")
            {
                select_sex(3);
            }
            else if (rb.Name == "RB_babysex_twogirl")
            {
                select_sex(4);
            }
            else if (rb.Name == "RB_babysex_boygirl")
            {
                select_sex(5);
            }
        }
        //确定
        private void B_ok_Click(object sender, RoutedEventArgs e)
        {
            //获取参数
            if (getchangecontent() == false)
                return;
            //获取当前页面
            babyinfo.changeposition = babyinfo.maxposition;
            // changeposition has just been set to maxposition, one past the last page index
            // (maxposition - 1). If getchangecontent refused the input, the method returned
            // earlier and the window stays open with nothing moved.
            this.changesuc = true;
            this.Close();

        }

        //下一步
        private void B_next_Click(object sender, RoutedEventArgs e)
        {
            // A false result means the birthday date did not parse. The window stays open and the
            // page index is unchanged.
            if (getchangecontent() == false)
                return;
            // Leaving the birthday page with no birthday jumps to page 5 and skips pages 2, 3 and
            // 4. getbirthday already reflects the choice, because getchangecontent has just run.
            if (babyinfo.changeposition == 1)
            {
                if (babyinfo.getbirthday() == "")
                {
                    babyinfo.changeposition = 5;
                }
                else
                {
                    babyinfo.changeposition = babyinfo.changeposition + 1;
                }
            }
            else
            {
                babyinfo.changeposition = babyinfo.changeposition + 1;
            }
            this.changesuc = true;
            this.Close();

        }
        //上一步
        private void B_front_Click(object sender, RoutedEventArgs e)
        {
            // Back does not call getchangecontent, so edits on the current page are dropped. From
            // page 5 with no birthday it returns to page 1, mirroring the skip in B_next_Click.
            if (babyinfo.changeposition == 5)
            {
                //当前是父母信息页面
                if (babyinfo.getbirthday() == "")
                {
                    babyinfo.changeposition = 1;
                }
                else
                {
                    babyinfo.changeposition = babyinfo.changeposition - 1;
                }
            }
            else
            {
                babyinfo.changeposition = babyinfo.changeposition - 1;
            }
            this.changesuc = true;
            this.Close();
        }
        //获取相关的控件信息
        private bool getchangecontent()
        {
            // Copies the current page's controls into babyinfo. It returns false only when the
            // page 1 date cannot be parsed. Every other path returns true.
            DateTime realbirthday;
            // IsChecked is bool?, so each test compares with == true and a null state counts as
            // unchecked. If no sex radio is checked, babystate keeps its old value.
            if (babyinfo.changeposition == 0)
            {
                //性别
                if (this.RB_babysex_unknow.IsChecked == true)
                {
                    babyinfo.babystate = 0;
                }
                else if (RB_babysex_boy.IsChecked == true)
                {
                    babyinfo.babystate = 1;
                }
                else if (RB_babysex_girl.IsChecked == true)
                {
                    babyinfo.babystate = 2;
                }
                else if (RB_babysex_twoboy.IsChecked == true)
                {
                    babyinfo.babystate = 3;
                }
                else if (RB_babysex_twogirl.IsChecked == true)
                {
                    babyinfo.babystate = 4;
                }
                else if (RB_babysex_boygirl.IsChecked == true)
                {
                    babyinfo.babystate = 5;
                }
            }
            else if (babyinfo.changeposition == 1)
            {
                //宝宝生日
                if (this.rb_nobirthday.IsChecked == true)
                {
                   
                    // An empty birthday string is the marker that B_next_Click and B_front_Click
                    // test to skip pages 2-4.
                    babyinfo.setbirthday("");
                    babyinfo.birthday_accurate = 0;
                 }
                else
                {
                    try
                    {
                        if (cb_use_accurate.IsChecked == true)
                        {
                            babyinfo.birthday_accurate = 1;
                        }
                        else
                        {
                            babyinfo.birthday_accurate = 0;
                        }
                        // Worked example: year index 35, month 2, day 9, hour 8, minute 5 and
                        // second 0 format as "2015-3-10 8:5:0". Hour, minute and second are read
                        // even while the accurate selectors are hidden. Day index 30 in month
                        // index 1 gives a 31st of February, which fails to parse and lands in the
                        // catch.
                        realbirthday = Convert.ToDateTime(string.Format(@"{0}-{1}-{2} {3}:{4}:{5}", 1980 + cbb_year.SelectedIndex, cbb_month.SelectedIndex + 1, cbb_day.SelectedIndex + 1, cbb_hour.SelectedIndex, cbb_minute.SelectedIndex, cbb_second.SelectedIndex));
                        // Stored as current-culture text, which wpf_load parses again with
                        // Convert.ToDateTime.
                        babyinfo.setbirthday(realbirthday.ToString());
                     }
                    catch
                    {
                        // Shows a modal warning over this window. birthday_accurate was already
                        // updated above, but the birthday text was not.
                        w_showmessage errmsg = new w_showmessage();
                        errmsg.init("警告", "该日期不存在", 0);
                        errmsg.Owner = this;
                        errmsg.ShowDialog();

                        return false;

                    }
                }
            }
            else if (babyinfo.changeposition == 2)
            {
                //出生地信息
                babyinfo.bigarea = cbb_bigarea.Text;
                // countsolartime is called only after bigarea and area hold the newly chosen
                // names.
                babyinfo.area = cbb_area.Text;
                babyinfo.countsolartime(mainareadata);
            }
            else if (babyinfo.changeposition == 3)
            {
                //"天气"
                if (this.RB_weather_晴.IsChecked == true)
                {
                    // Codes 0-14 follow the weatherimagelist order. If no radio is checked,
                    // weather keeps its old value.
                    babyinfo.weather = 0;
                }
                else if (this.RB_weather_阴.IsChecked == true)
                {
                    babyinfo.weather = 1;
                }
                else if (this.RB_weather_多云.IsChecked == true)
                {
                    babyinfo.weather = 2;
                }
                else if (this.RB_weather_雾.IsChecked == true)
                {
                    babyinfo.weather = 3;
                }
                else if (this.RB_weather_沙尘暴.IsChecked == true)
                {
                    babyinfo.weather = 4;
                }
                else if (this.RB_weather_小雨.IsChecked == true)
                {
                    babyinfo.weather = 5;
                }
                else if (this.RB_weather_中雨.IsChecked == true)
                {
                    babyinfo.weather = 6;
                }
                else if (this.RB_weather_大雨.IsChecked == true)
                {
                    babyinfo.weather = 7;
                }
                else if (this.RB_weather_雷阵雨.IsChecked == true)
                {
                    babyinfo.weather = 8;
                }
                else if (this.RB_weather_冻雨.IsChecked == true)
                {
                    babyinfo.weather = 9;
                }
                else if (this.RB_weather_雨夹雪.IsChecked == true)
                {
                    babyinfo.weather = 10;
                }
                else if (this.RB_weather_小雪.IsChecked == true)
                {
                    babyinfo.weather = 11;
                }
                else if (this.RB_weather_中雪.IsChecked == true)
                {
                    babyinfo.weather = 12;
                }
                else if (this.RB_weather_大雪.IsChecked == true)
                {
                    babyinfo.weather = 13;
                }
                else if (this.RB_weather_冰雹.IsChecked == true)
                {
                    babyinfo.weather = 14;
                }
            }
            else if (babyinfo.changeposition == 4)
            {
                //五行应用
                if (this.RB_notuse_wuhang.IsChecked == true)
                {
                    babyinfo.usethink = 0;
                }
                else if (this.RB_use_wuhang.IsChecked == true)
                {
                    babyinfo.usethink = 1;
                }
            }
            else if (babyinfo.changeposition == 5)
            {
                //"父母信息"
                
                babyinfo.fathersurname = localdict.guolvstring(this.tb_father_surname.Text.Trim());
                babyinfo.fathername = localdict.guolvstring(this.tb_father_name.Text.Trim());
                babyinfo.mothersurname = localdict.guolvstring(this.tb_mother_surname.Text.Trim());
                babyinfo.mothername = localdict.guolvstring(this.tb_mother_name.Text.Trim());
                // The surname check runs only when both parents' surnames are non-empty, because
                // IndexOf of an empty string would always match. It passes when either parent's
                // surname equals the baby's, or when both occur inside it. For example, father A
                // and mother B pass for baby AB. A mismatch only shows a notice; the method still
                // returns true and the page moves on.
                if (babyinfo.fathersurname.Length > 0 && babyinfo.mothersurname.Length > 0)
                {
                    bool ifsurnamematch = false;
                    if (babyinfo.fathersurname == babyinfo.babysurname)
                    {
                        ifsurnamematch = true;
                    }
                    if (babyinfo.mothersurname == babyinfo.babysurname)
                    {
                        ifsurnamematch = true;
                    }

                    if (babyinfo.babysurname.IndexOf(babyinfo.fathersurname) >= 0 && babyinfo.babysurname.IndexOf(babyinfo.mothersurname) >= 0)
                    {
                        ifsurnamematch = true;
                    }

                    if (ifsurnamematch == false)
                    {
                        w_showmessage errmsg = new w_showmessage();
                        errmsg.init("操作提示", string.Format("宝宝姓：\"{0}\",如有误可至《设置》选项修改。", babyinfo.babysurname), 0);
                        errmsg.Owner = this;
                        errmsg.ShowDialog();
                    }
                }
            }
            else if (babyinfo.changeposition == 6)
            {
                //"必要条件"
                if (this.cb_avoidparent.IsChecked == true)
                {
                    babyinfo.avoidparent = 1;
                }
                else
                {
                    babyinfo.avoidparent = 0;
                }
                if (this.cb_nameshowsex.IsChecked == true)
                {
                    babyinfo.nameshowsex = 1;
                }
                else
                {
                    babyinfo.nameshowsex = 0;
                }
                if (this.cb_usefrequency.IsChecked == true)
                {
                    babyinfo.usefrequency = 1;
                }
                else
                {
                    babyinfo.usefrequency = 0;
                }

                // Stored in the same filtered form as likedict.
                babyinfo.notusedict = localdict.guolvstring(this.tb_notusedict.Text.Trim());
            }
            else if (babyinfo.changeposition == 7)
            {
                //兼顾条件
                change_changeposition7();
            }
            return true;
        }

        /// <summary>
        /// Wraps plain text in a document with a single paragraph and run, for display in a
        /// flow-document viewer.
        /// </summary>
        public FlowDocument showbabyinfo(string con)
        {
            FlowDocument newdcoument = new FlowDocument();
            Paragraph newparagraph = new Paragraph();
            Run newrun = new Run(con);
            newparagraph.Inlines.Add(newrun);
            newdcoument.Blocks.Add(newparagraph);
            return newdcoument;

        }

        /// <summary>
        /// Choosing no birthday clears the accuracy box and calls its handler so the accurate
        /// selectors hide, then hides the date panel. Choosing a birthday only shows the date
        /// panel, leaving accuracy as it was.
        /// </summary>
        private void rb_changebirthday(object sender, RoutedEventArgs e)
        {
            if (rb_nobirthday.IsChecked == true)
            {
                this.cb_use_accurate.IsChecked = false;
                this.cb_use_accurate_click(null, null);
                this.selectbirthday.Visibility = System.Windows.Visibility.Hidden;
            }
            else
            {
                this.selectbirthday.Visibility = System.Windows.Visibility.Visible;
            }
        }
        /// <summary>
        /// False until wpf_load finishes filling the birthplace combos. It keeps cbb_bigarea_change
        /// from rebuilding the county list during that filling.
        /// </summary>
        private bool initeara = false;
        //在这里检查哪些县城有信息，有信息的加载图片
        private void cbb_bigarea_change(object sender, EventArgs e)
        {
            // Returning early keeps the saved county chosen at load from being reset to the first
            // entry.
            if (initeara == false)
                return;
            this.cbb_area.Items.Clear();
            List<string> arealist = mainareadata.showarealist(this.cbb_bigarea.Text);
            foreach (string item in arealist)
            {
                ComboBoxItem newitem = new ComboBoxItem();
                newitem.Content = item;
                this.cbb_area.Items.Add(newitem);
            }
            // A newly chosen big area always starts at its first county. This differs from load,
            // which restores the saved county.
            this.cbb_area.SelectedIndex = 0;
            string img_url;
            System.Windows.Media.Imaging.BitmapImage bitmap;
            if (this.cbb_area.Items.Count == 1)
            {
                //只有一个，不是列表
                this.s_arearow.Visibility = System.Windows.Visibility.Hidden;
                img_url = exefilepath + @"\image\map\全国.jpg";
                bitmap = new System.Windows.Media.Imaging.BitmapImage();
                bitmap.BeginInit();
                bitmap.UriSource = new Uri(img_url, UriKind.Absolute);
                bitmap.EndInit();
                i_chinamap.Source = bitmap;
            }
            else
            {
                this.s_arearow.Visibility = System.Windows.Visibility.Visible;
                img_url = exefilepath + @"\image\map\" + this.cbb_bigarea.Text + @".jpg";
                bitmap = new System.Windows.Media.Imaging.BitmapImage();
                bitmap.BeginInit();
                bitmap.UriSource = new Uri(img_url, UriKind.Absolute);
                bitmap.EndInit();
                i_chinamap.Source = bitmap;
            }

            //显示地图内容
            baby_area_manage ba = mainareadata.getsingle(this.cbb_area.Text, this.cbb_bigarea.Text);
            // The map has been laid out by the time the user changes a combo, so ActualWidth and
            // ActualHeight are non-zero here. Passing true includes the area picture.
            double nmargin_left = ba.map_x / 700 * i_chinamap.ActualWidth - 10;
            double nmargin_top = ba.map_y / 700 * i_chinamap.ActualHeight - 15;
            i_flag.Margin = new Thickness(nmargin_left, nmargin_top, 0, 0);
            rtb_area_info.Document.Blocks.Clear();
            rtb_area_info.Document.Blocks.AddRange(get_area_document(ba, true).Blocks.ToArray());
        }

        private void cbb_area_change(object sender, EventArgs e)
        {
            // Looks up the county by both its own name and the big-area name, then repositions the
            // flag and rebuilds the info box with the picture. Unlike cbb_bigarea_change, it has
            // no initeara check.
            baby_area_manage ba = mainareadata.getsingle(this.cbb_area.Text, this.cbb_bigarea.Text);
            double nmargin_left = ba.map_x / 700 * i_chinamap.ActualWidth - 10;
            double nmargin_top = ba.map_y / 700 * i_chinamap.ActualHeight - 15;
            i_flag.Margin = new Thickness(nmargin_left, nmargin_top, 0, 0);
            rtb_area_info.Document.Blocks.Clear();
            rtb_area_info.Document.Blocks.AddRange(get_area_document(ba, true).Blocks.ToArray());
        }

        /// <summary>
        /// Adds a picture block first only when showpic is true and areapicurl is not null.
        /// areapicurl must be an absolute URI. A paragraph of areainfo is always added, and
        /// string.Format turns a null areainfo into empty text.
        /// </summary>
        private FlowDocument get_area_document(baby_area_manage area, bool showpic)
        {
            FlowDocument newdcoument = new FlowDocument();
            //创建图象
            if (area.areapicurl != null && showpic == true)
            {
                Image newimage = new Image();
                // Caps the picture at 150 units wide, so a large photo does not widen the info
                // box.
                newimage.MaxWidth = 150;
                newimage.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                newimage.Margin = new Thickness(5);
                System.Windows.Media.Imaging.BitmapImage bitmap = new System.Windows.Media.Imaging.BitmapImage();
                bitmap.BeginInit();
                bitmap.UriSource = new Uri(area.areapicurl, UriKind.Absolute);
                bitmap.EndInit();
                newimage.Source = bitmap;

                BlockUIContainer newbuic = new BlockUIContainer();
                newbuic.Child = newimage;
                newdcoument.Blocks.Add(newbuic);
            }
            Paragraph newparagraph = new Paragraph();
            Run newrun = new Run(string.Format("{0}", area.areainfo));
            newparagraph.Inlines.Add(newrun);
            newdcoument.Blocks.Add(newparagraph);
            return newdcoument;
        }

        //天气鼠标点击
        private List<Image> weatherimagelist = new List<Image>();
        /// <summary>
        /// Checks the one radio for the code. Codes outside 0-14 match no case and change nothing.
        /// </summary>
        private void select_weather(int weather)
        {
            switch (weather)
            {
                case 0:
                    this.RB_weather_晴.IsChecked = true;
                    break;
                case 1:
                    this.RB_weather_阴.IsChecked = true;
                    break;
                case 2:
                    this.RB_weather_多云.IsChecked = true;
                    break;
                case 3:
                    this.RB_weather_雾.IsChecked = true;
                    break;
                case 4:
                    this.RB_weather_沙尘暴.IsChecked = true;
                    break;
                case 5:
                    this.RB_weather_小雨.IsChecked = true;
                    break;
                case 6:
                    this.RB_weather_中雨.IsChecked = true;
                    break;
                case 7:
                    this.RB_weather_大雨.IsChecked = true;
                    break;
                case 8:
                    this.RB_weather_雷阵雨.IsChecked = true;
                    break;
                case 9:
                    this.RB_weather_冻雨.IsChecked = true;
                    break;
                case 10:
                    this.RB_weather_雨夹雪.IsChecked = true;
                    break;
                case 11:
                    this.RB_weather_小雪.IsChecked = true;
                    break;
                case 12:
                    this.RB_weather_中雪.IsChecked = true;
                    break;
                case 13:
                    this.RB_weather_大雪.IsChecked = true;
                    break;
                case 14:
                    this.RB_weather_冰雹.IsChecked = true;
                    break;

            }
        }

        /// <summary>
        /// Linear search for the clicked picture's index by control name. If no name matches,
        /// selectitem ends equal to the list count (15 after page 3 loads), which select_weather
        /// ignores.
        /// </summary>
        private void image_weather_click(object sender, MouseButtonEventArgs e)
        {
            Image img = (Image)sender;
            int selectitem = 0;
            for (; selectitem < weatherimagelist.Count; selectitem++)
            {
                if (weatherimagelist[selectitem].Name == img.Name)
                {
                    break;
                }
            }
            select_weather(selectitem);
        }

        //图片获取焦点后闪烁
        private void Image_MouseEnter(object sender, MouseEventArgs e)
        {
            // Adds a glow while the pointer is over a choice picture. Image_MouseLeave removes it.
            Image img = (Image)sender;
            //輝く効果になれる能力
            img.BitmapEffect = new System.Windows.Media.Effects.OuterGlowBitmapEffect();


        }

        private void Image_MouseLeave(object sender, MouseEventArgs e)
        {
            Image img = (Image)sender;
            //取消另外一种效果
            img.BitmapEffect = null;
        }

        /// <summary>
        /// Reads only the checkbox state and ignores sender and e, which is why other methods call
        /// it with nulls. Checking it shows a modal notice and then reveals the accurate-time
        /// selectors. Unchecking hides them.
        /// </summary>
        private void cb_use_accurate_click(object sender, RoutedEventArgs e)
        {
            if (this.cb_use_accurate.IsChecked == true)
            {
                w_showmessage errmsg = new w_showmessage();
                errmsg.init("重要提示", "选择该项，五行起名将采用真太阳时作为起名依据。", 0);
                errmsg.Owner = this;
                errmsg.ShowDialog();
                this.selectbirthday_accurate.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                this.selectbirthday_accurate.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        private void CommandBinding_closewindow_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Close is enabled only while this window is active.
            if (this.IsActive)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// Closes the window like w_close, leaving changesuc false and babyinfo unchanged by this
        /// page.
        /// </summary>
        private void CommandBinding_closewindow_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Always shows the notice about the method used. A second notice follows only when the
        /// birthday is marked accurate, pointing to the birthday page for changing the time basis.
        /// </summary>
        private void select_wuhang(object sender, RoutedEventArgs e)
        {
            w_showmessage errmsg = new w_showmessage();
            errmsg.init("重要提示", "由于五行取名流派较多，包含各个分支。各流派之间理论相互矛盾。本软件只采用最传统的五行平衡法。文字的五行属性采用部首分类法。",0);
            errmsg.Owner = this;
            errmsg.ShowDialog();
            if (babyinfo.birthday_accurate == 1)
            {
                errmsg = new w_showmessage();
                errmsg.init("重要提示", "你已采用真太阳时作为起名依据。如需采用北京时间，请到《取名导向-生辰设定》页面进行修改",0);
                errmsg.Owner = this;
                errmsg.ShowDialog();
            }
        }

        /// <summary>
        /// On page 2 this places the flag on the laid-out map and adds the area picture after the
        /// first render. It also removes the "loading picture" suffix from the title.
        /// </summary>
        private void Window_ContentRendered(object sender, EventArgs e)
        {
            if (babyinfo.changeposition == 2)
            {
                baby_area_manage babyarea = mainareadata.getsingle(this.cbb_area.Text, this.cbb_bigarea.Text);
                // The window has now rendered, so the map's ActualWidth and ActualHeight are final
                // and this flag position replaces the one set during load.
                double nmargin_left = babyarea.map_x / 700 * i_chinamap.ActualWidth - 10;
                double nmargin_top = babyarea.map_y / 700 * i_chinamap.ActualHeight - 15;
                i_flag.Margin = new Thickness(nmargin_left, nmargin_top, 0, 0);
                this.rtb_area_info.Document.Blocks.Clear();
                rtb_area_info.Document.Blocks.AddRange(get_area_document(babyarea, true).Blocks.ToArray());
                title_bar.Text = "取名导向-出生地设定";
            }
        }
            

    }
}
