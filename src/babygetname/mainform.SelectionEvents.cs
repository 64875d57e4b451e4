/*
 * Event handlers for the main name-picking form turn control changes into filter entries and
 * refresh the candidate names. Most option handlers follow one pattern: return early unless
 * showclickchange is set, write a named entry into requirelists through change, then call
 * selectnamebyrequire to re-filter. Several handlers do no work of their own and forward to
 * another handler with null arguments. The disliked-character list lb_nolike is filled from the
 * result grid's context menu, and its joined contents are kept in the "不喜字列表" entry.
 * MouseEnter/MouseLeave pairs show and clear a hint in tsl_operateinfo. The baby-info button runs
 * a chain of dialogs, saves the result and starts the recommendation step.
 */
using System;
using System.Windows.Forms;
using dalridor;

namespace babygetname
{
	public partial class mainform : Form
	{
		
		#region 加载，事件相关事件
		#endregion
		
		#region 事件相关事件
		/// <summary>
		/// The stroke-count combo box, the numeric box and the dictionary checkbox all funnel into
		/// cb_second_bihua_CheckedChanged, so the requirement for the second character is rebuilt
		/// in one place. That handler is called with null sender and e, so it must not read them.
		/// </summary>
		void cbb_second_bihua_SelectedIndexChanged(object sender, EventArgs e)
		{
			cb_second_bihua_CheckedChanged( null,  null);
		}
		
		void nud_second_bihua_ValueChanged(object sender, EventArgs e)
		{
			cb_second_bihua_CheckedChanged( null,  null);
		}
		void cb_kangxizidian2_CheckedChanged(object sender, EventArgs e)
		{
			cb_second_bihua_CheckedChanged( null,  null);
		}
		/// <summary>
		/// Each of the three parent-name options re-runs both the father and mother name handlers
		/// with null arguments. Both are needed because one option affects the filters built from
		/// both names.
		/// </summary>
		void cb_fathermother_similar_CheckedChanged(object sender, EventArgs e)
		{
			tb_father_name_TextChanged( null,  null);
			tb_mother_name_TextChanged( null,  null);
		}
		void rb_uncontainfather_CheckedChanged(object sender, EventArgs e)
		{
			tb_father_name_TextChanged( null,  null);
			tb_mother_name_TextChanged( null,  null);
		}
		void rb_containfather_CheckedChanged(object sender, EventArgs e)
		{
			tb_father_name_TextChanged( null,  null);
			tb_mother_name_TextChanged( null,  null);
		}
		//部首锁定的调整
		void tb_first_busou_TextChanged(object sender, EventArgs e)
		{
			// While showclickchange is false the handler does nothing, so text set during that
			// time leaves requirelists and the result list untouched.
			if(!showclickchange)return;
			
			bool aa=false;int bb=3;
			// Whitespace-only text counts as empty and turns the entry off. For example, " 木 "
			// enables it with the radical "木", and "  " disables it.
			if(tb_first_busou.Text.Trim().Length>0)
			{
				aa=true;
			}
			// The first-character entry passes 1 in the third argument and the second-character
			// entry passes 2. Both pass the same bb value of 3.
			requirelists.change("首字锁定部首",aa,1,bb,tb_first_busou.Text.Trim(),"");
			selectnamebyrequire();
		}
		void tb_second_busou_TextChanged(object sender, EventArgs e)
		{
			if(!showclickchange)return;
			
			bool aa=false;int bb=3;
			if(tb_second_busou.Text.Trim().Length>0)
			{
				aa=true;
			}
			requirelists.change("次字锁定部首",aa,2,bb,tb_second_busou.Text.Trim(),"");
			selectnamebyrequire();
		}
		
		//部首选择
		void button10_Click(object sender, EventArgs e)//选择首字部首
		{
			// The picker is seeded with the current radical and the shared localdict. The text box
			// is only overwritten when the dialog reports operatesuc. Writing it triggers
			// tb_first_busou_TextChanged, but only if the value differs from the current text.
			form_select_busou popupform=new form_select_busou();
			popupform.busou=tb_first_busou.Text;
			popupform.localdict=localdict;
			popupform.ShowDialog();
			if(popupform.operatesuc)
			{
				tb_first_busou.Text=popupform.busou;
			}
		}
		void button17_Click(object sender, EventArgs e)//选择次字部首
		{
			// Same flow as button10_Click, but for the second character's radical box.
			form_select_busou popupform=new form_select_busou();
			popupform.busou=tb_second_busou.Text;
			popupform.localdict=localdict;
			popupform.ShowDialog();
			if(popupform.operatesuc)
			{
				tb_second_busou.Text=popupform.busou;
			}
		}
		#endregion
		
		#region 鼠标移动事件
		/// <summary>
		/// Every MouseEnter handler below puts an explanatory sentence in the status label
		/// tsl_operateinfo, and the matching MouseLeave handler sets it back to an empty string.
		/// </summary>
		void tb_selectname_surname_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：待取名字的姓，不可修改。注册时绑定姓。";
		}
		
		void tb_selectname_surname_MouseLeave(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="";
		}
		
		void rb_boy_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：男宝宝选项。";
		}
		void rb_girl_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：女宝宝选项。";
		}
		void rb_boy_MouseLeave(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="";
		}
		void rb_girl_MouseLeave(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="";
		}
		void cb_notusebadinfluenceinfo_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：屏蔽那些名声很差的姓名，如吴三桂";
		}
		void cb_notusebadinfluenceinfo_MouseLeave(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="";
		}
		void btn_clearhighselect_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：清空个人选项，恢复默认设置";
		}
		void btn_clearhighselect_MouseLeave(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="";
		}
		void btn_longbaobao_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：快速加载龙宝宝删选条件";
		}
		void btn_longbaobao_MouseLeave(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="";
		}
		void cb_use_toomany_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：高频率名字，重名率高";
		}
		void cb_use_toomany_MouseLeave(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="";
		}
		/// <summary>
		/// A generic leave handler that clears the hint exactly as the per-control leave handlers
		/// do. Any control's MouseLeave event can use it.
		/// </summary>
		void o_mouselever(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="";
		}
		void cb_usemany_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：常用名字，重名率较高";
		}
		void cb_use_comment_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：使用频率一般，不易重名";
		}
		void cb_use_small_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：使用频率少，很少重名";
		}
		void cbb_selectname_bless_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：父母对宝宝的祝福";
		}
		void tb_father_name_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：父亲的名字（不包括姓）";
		}
		void tb_mother_name_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：母亲的名字（不包括姓）";
		}
		void btn_changefathername_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：修改父亲的名字";
		}
		void btn_changemothername_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：修改母亲的名字";
		}
		void button19_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：清空父亲的名字";
		}
		void button18_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：清空母亲的名字";
		}
		void rb_uncontainfather_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：排除父母的名字";
		}
		void rb_containfather_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：包含父母的名字";
		}
		void cb_fathermother_similar_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：拼音一样，声调不同也包括";
		}
		void cb_jin_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：名字中包含金属性字。金属性字包含匕、刀、刂、弋、钅、金等。";
		}
		void cb_nouse_jin_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：名字中不包含金属性字。金属性字包含匕、刀、刂、弋、钅、金等。";
		}
		void cb_mu_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：名字中包含木属性字。木属性字包含艹、禾、瓜、米、木、竹等。";
		}
		void cb_nouse_mu_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：名字中不包含木属性字。木属性字包含艹、禾、瓜、米、木、竹等。";
		}
		void cb_shui_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：名字中包含水属性字。水属性字包含冫、氵、水、鱼、雨、川(水土双属性)等。";
		}
		void cb_nouse_shui_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：名字中不包含水属性字。水属性字包含冫、氵、水、鱼、雨、川(水土双属性)等。";
		}
		void cb_huo_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：名字中包含火属性字。火属性字包含灬、火、日等。";
		}
		void cb_nouse_huo_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：名字中不包含火属性字。火属性字包含灬、火、日等。";
		}
		void cb_tu_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：名字中包含土属性字。土属性字包含土、山、川(水土双属性)、石、玉等。";
		}
		void cb_nouse_tu_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：名字中不包含土属性字。土属性字包含土、山、川(水土双属性)、石、玉等。";
		}
		void tb_must_contain_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：名字中需包含的字，可多添多个。例：文任永。";
		}
		void tb_uncontain_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：名字不能包含的字，可多添多个。例：英杰建。";
		}
		void rb_contain_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：包含添加的字";
		}
		void rb_contain_sound_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：包含与添加的字读音一样的";
		}
		void rb_contain_similarsound_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：包含与添加的字读音相似的";
		}
		void rb_uncontain_dict_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：屏蔽添加的字";
		}
		void rb_uncontain_sound_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：屏蔽与添加的字读音一样的";
		}
		void rb_uncontain_similarsound_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：屏蔽与添加的字读音相似的";
		}
		void btn_selectname_busouchange_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：名字中必须包含的部首";
		}
		void btn_change_uncontainbushou_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：名字中需屏蔽的部首";
		}
		void cb_frist_dict_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：首字锁定，一般用于锁定辈份字";
		}
		void cb_first_bihua_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：首字锁定笔画";
		}
		void cb_second_dict_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：次字锁定";
		}
		void cb_second_bihua_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：次字锁定笔画";
		}
		void button10_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：首字锁定部首";
		}
		void button17_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：次字锁定部首";
		}
		#endregion
		
		#region boyandgirl
		
		void cb_boyandgirl_CheckedChanged(object sender, EventArgs e)
		{
			// The entry "只选通用名字" simply follows the checkbox state, using the two-argument form of
			// change with no extra parameters.
			if(!showclickchange)return;
			if(cb_boyandgirl.Checked==true)
			{
				requirelists.change("只选通用名字",true);
			}
			else
			{
				requirelists.change("只选通用名字",false);
			}
			selectnamebyrequire();
		}
		void cb_boyandgirl_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：选中后，只显示男女通用名";
		}
		void cb_boyandgirl_MouseLeave(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="";
		}
		#endregion
		
		#region 菜单相关
		//调整姓后
		void toolStripMenuItem3_Click(object sender, EventArgs e)
		{
			//更换姓
			form_get_surname popupform=new form_get_surname();
			popupform.main=this;
			popupform.showcancel=true;
			popupform.surname=projectparameter.surname;
			popupform.ShowDialog();
			if(popupform.surname.Length!=0)
			{
				projectparameter.surname=popupform.surname;
				projectparameter.saveinifile();
				MessageBox.Show("修改成功程序关闭，请重启启动。");
				this.Close();
			}
		}
		
		//屏蔽缺陷名字调整
		void cb_notuseweakness_CheckedChanged(object sender, EventArgs e)
		{
			if(!showclickchange)return;
			// The entry is passed the checkbox state directly instead of branching the way
			// cb_boyandgirl_CheckedChanged does.
			requirelists.change("屏蔽有缺陷的",cb_notuseweakness.Checked);
			selectnamebyrequire();
		}
		#endregion
		
		#region 诗经楚辞
		void cb_notuseweakness_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：屏蔽当前不适合取名的词";
		}
		
		void cb_notuseweakness_MouseLeave(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="";
		}
		#endregion
		
		#region 诗经 楚辞相关事件
		void cb_select_oldpeom_CheckedChanged(object sender, EventArgs e)
		{
			// The handler reads both poem checkboxes, so the entry always reflects the pair.
			// Neither checked disables it. Both checked enables it with empty text. Only
			// cb_select_oldpeom checked passes "古", and only cb_select_peom checked passes "近".
			if(!showclickchange)return;
			if(cb_select_oldpeom.Checked==false&&cb_select_peom.Checked==false)
			{
				requirelists.change("诗词取名",false);
				selectnamebyrequire();
			}
			else if(cb_select_oldpeom.Checked==true&&cb_select_peom.Checked==true)
			{
				requirelists.change("诗词取名",true,0,5,"","");
				selectnamebyrequire();
			}
			else if(cb_select_oldpeom.Checked==true)
			{
				requirelists.change("诗词取名",true,0,5,"古","");
				selectnamebyrequire();
			}
			else
			{
				requirelists.change("诗词取名",true,0,5,"近","");
				selectnamebyrequire();
			}
		}
		#endregion
		
		#region 诗经 楚辞相关事件
		void cb_select_oldpeom_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="选项说明：来源：诗经楚辞";
		}
		
		void cb_select_oldpeom_MouseLeave(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="";
		}
		#endregion
		
		#region 祝福相关事件
		void cb_blessing_pingan_CheckedChanged(object sender, EventArgs e)
		{
			// Each blessing handler follows the same shape. When checked, it joins one or more
			// localdict style lists into a single string and enables the entry under the code 13.
			// When unchecked, it disables the entry and passes empty text.
			if(!showclickchange)return;
			if(cb_blessing_pingan.Checked==true)
			{
				string blessdict=localdict.getstylelist(38)+localdict.getstylelist(39);
				requirelists.change("祝福平安顺利",true,0,13,blessdict,"");
			}
			else
			{
				requirelists.change("祝福平安顺利",false,0,13,"","");
			}
			selectnamebyrequire();
		}
		void dgv_selectname_show_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				// CurrentRow can be null, and the cell value can be null. Either case throws
				// inside the try block, and the empty catch turns it into a silent return.
				int curindex=dgv_selectname_show.CurrentRow.Index;
				if(curindex<0)return ;
				string result=dgv_selectname_show.Rows[curindex].Cells[0].Value.ToString();
				// The surname prefix is cut off using the trimmed length of the surname box,
				// leaving only the given name. Results that are empty or longer than two
				// characters get no menu items.
				result=result.Remove(0,tb_selectname_surname.Text.Trim().Length);
				if(result.Length>2||result.Length==0)return ;
				if(result.Length==2)
				{
					// A doubled given name collapses to one character, so only one menu item is
					// offered. For example, with surname "李", the cell "李文文" becomes "文文", then
					// "文", and the menu shows 不喜欢‘文’.
					if( result[0]==result[1])
					{
						result=result.Remove(0,1);
					}
				}
				if(result.Length==1)
				{
					// Two distinct characters, as in "李文杰", show both items, 不喜欢‘文’ and 不喜欢‘杰’. A
					// single character hides the second item, so an older label from an earlier
					// click is not shown.
					tsmi_nolike1.Visible=true;
					tsmi_nolike1.Text=string.Format("不喜欢‘{0}’", result);
					tsmi_nolike2.Visible=false;
				}
				else if(result.Length==2)
				{
					tsmi_nolike1.Visible=true;
					tsmi_nolike1.Text=string.Format("不喜欢‘{0}’", result[0]);
					tsmi_nolike2.Visible=true;
					tsmi_nolike2.Text=string.Format("不喜欢‘{0}’", result[1]);;
				}
			}
			catch
			{
				return ;
			}
		}
		void tsmi_nolike1_Click(object sender, EventArgs e)
		{
			try
			{
				// Index 4 picks the character out of a label built as 不喜欢‘X’: indexes 0–2 hold
				// 不喜欢, index 3 holds the opening quote and index 4 holds X. Changing the label
				// format in dgv_selectname_show_CellClick would break this lookup.
				string dict=this.tsmi_nolike1.Text[4].ToString();
				// The filter is only rebuilt when addnotlike actually added the character.
				// Clicking the same item twice does not re-run selectnamebyrequire.
				bool added=addnotlike(dict);
				if(added)
				{
					updatenolikeselect();
				}
			}
			catch
			{
				return ;
			}
		}
		
		void tsmi_nolike2_Click(object sender, EventArgs e)
		{
			try
			{
				// Same index-4 extraction as tsmi_nolike1_Click, applied to the second character's
				// label.
				string dict=this.tsmi_nolike2.Text[4].ToString();
				bool added=addnotlike(dict);
				if(added)
				{
					updatenolikeselect();
				}
			}
			catch
			{
				return ;
			}
		}

		/// <summary>
		/// Joins every list item into one string and stores it as the entry's text. For example,
		/// the items "文" and "杰" give "文杰". When the list is empty the entry is left as it was, but
		/// the names are still re-filtered.
		/// </summary>
		public void updatenolikeselect()
		{
			if(lb_nolike.Items.Count>0)
			{
				string nolikestation="";
				for(int i=0;i<lb_nolike.Items.Count;i++)
				{
					nolikestation+=lb_nolike.Items[i].ToString();
				}
				requirelists.change("不喜字列表",true,0,22,nolikestation,"");
			}
			selectnamebyrequire();
		}
		/// <summary>
		/// Compares by string value, so duplicates never enter lb_nolike. It returns false for a
		/// repeat so callers can skip the refresh.
		/// </summary>
		public bool addnotlike(string dict)
		{
			for(int i=0;i<lb_nolike.Items.Count;i++)
			{
				if(lb_nolike.Items[i].ToString()==dict)return false;
			}
			lb_nolike.Items.Add(dict);
			return true;
		}
		
		void dgv_selectname_show_CellContentClick_1(object sender, DataGridViewCellEventArgs e)
		{
			
		}
		void lb_nolike_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="操作说明： 不喜欢字的列表，选择字，点击鼠标右键，进行增删操作 ";
		}
		
		void lb_nolike_MouseLeave(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="";
		}
		void 清空ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Clearing an already empty list does nothing, so no re-filter happens. Otherwise the
			// items are removed and the entry is turned off before re-filtering.
			if(lb_nolike.Items.Count>0)
			{
				lb_nolike.Items.Clear();
				requirelists.change("不喜字列表",false,0,22,"","");
				
				selectnamebyrequire();
			}
		}
		void 删除ToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			int index=lb_nolike.SelectedIndex;
			// With no item selected, SelectedIndex is -1 and the handler returns before touching
			// the list or the filter.
			if(lb_nolike.SelectedIndex==-1)return;
			lb_nolike.Items.RemoveAt(index);
			// The joined string is rebuilt from the remaining items. Deleting "文" from "文","杰"
			// stores "杰". Deleting the last item disables the entry instead of storing empty text.
			if(lb_nolike.Items.Count>0)
			{
				string nolikestation="";
				for(int i=0;i<lb_nolike.Items.Count;i++)
				{
					nolikestation+=lb_nolike.Items[i].ToString();
				}
				requirelists.change("不喜字列表",true,0,22,nolikestation,"");
			}
			else
			{
				requirelists.change("不喜字列表",false,0,22,"","");
			}
			selectnamebyrequire();
		}
		void cb_blessing_pingan_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="操作说明：选中后的名字包含一生平安，一帆风顺之意";
		}
		void cb_blessing_pingan_MouseLeave(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="";
		}
		
		void cb_blessing_haoxue_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="操作说明：选中后的名字包含有聪明，勤奋好学之意";
		}
		
		void cb_blessing_haoxue_MouseLeave(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="";
		}
		
		void cb_blessing_haoxue_CheckedChanged(object sender, EventArgs e)
		{
			if(!showclickchange)return;
			if(cb_blessing_haoxue.Checked==true)
			{
				// Same pattern as cb_blessing_pingan_CheckedChanged, using style lists 25 and 36.
				string blessdict=localdict.getstylelist(25)+localdict.getstylelist(36);
				requirelists.change("祝福聪明好学",true,0,13,blessdict,"");
			}
			else
			{
				requirelists.change("祝福聪明好学",false,0,13,"","");
			}
			selectnamebyrequire();
		}
		
		
		void cb_blessing_meili_CheckedChanged(object sender, EventArgs e)
		{
			if(!showclickchange)return;
			if(cb_blessing_meili.Checked==true)
			{
				// This blessing uses a single style list instead of joining two.
				string blessdict=localdict.getstylelist(29);
				requirelists.change("英俊/美丽",true,0,13,blessdict,"");
			}
			else
			{
				requirelists.change("英俊/美丽",false,0,13,"","");
			}
			selectnamebyrequire();
		}
		
		void cb_blessing_shentijiankang_CheckedChanged(object sender, EventArgs e)
		{
			if(!showclickchange)return;
			if(cb_blessing_shentijiankang.Checked==true)
			{
				// Joins style lists 28 and 43 into the entry "身体健康".
				string blessdict=localdict.getstylelist(28)+localdict.getstylelist(43);
				requirelists.change("身体健康",true,0,13,blessdict,"");
			}
			else
			{
				requirelists.change("身体健康",false,0,13,"","");
			}
			selectnamebyrequire();
		}
		
		void cb_blessing_zhengzhi_CheckedChanged(object sender, EventArgs e)
		{
			if(!showclickchange)return;
			if(cb_blessing_zhengzhi.Checked==true)
			{
				// Joins style lists 37 and 20 into the entry "为人正直".
				string blessdict=localdict.getstylelist(37)+localdict.getstylelist(20);
				requirelists.change("为人正直",true,0,13,blessdict,"");
			}
			else
			{
				requirelists.change("为人正直",false,0,13,"","");
			}
			selectnamebyrequire();
		}
		
		void cb_blessing_shiye_CheckedChanged(object sender, EventArgs e)
		{
			if(!showclickchange)return;
			if(cb_blessing_shiye.Checked==true)
			{
				// Uses style list 41 alone for the entry "事业有成".
				string blessdict=localdict.getstylelist(41);
				requirelists.change("事业有成",true,0,13,blessdict,"");
			}
			else
			{
				requirelists.change("事业有成",false,0,13,"","");
			}
			selectnamebyrequire();
		}
		
		void cb_blessing_guanyun_CheckedChanged(object sender, EventArgs e)
		{
			if(!showclickchange)return;
			if(cb_blessing_guanyun.Checked==true)
			{
				// Joins style lists 24 and 45 into the entry "官运亨通".
				string blessdict=localdict.getstylelist(24)+localdict.getstylelist(45);
				requirelists.change("官运亨通",true,0,13,blessdict,"");
			}
			else
			{
				requirelists.change("官运亨通",false,0,13,"","");
			}
			selectnamebyrequire();
		}
		
		void cb_blessing_youzhi_CheckedChanged(object sender, EventArgs e)
		{
			if(!showclickchange)return;
			if(cb_blessing_youzhi.Checked==true)
			{
				// Joins style lists 27 and 44 into the entry "坚强有志".
				string blessdict=localdict.getstylelist(27)+localdict.getstylelist(44);
				requirelists.change("坚强有志",true,0,13,blessdict,"");
			}
			else
			{
				requirelists.change("坚强有志",false,0,13,"","");
			}
			selectnamebyrequire();
		}
		
		void cb_blessing_caifu_CheckedChanged(object sender, EventArgs e)
		{
			if(!showclickchange)return;
			if(cb_blessing_caifu.Checked==true)
			{
				// Uses style list 42 alone for the entry "财运滚滚".
				string blessdict=localdict.getstylelist(42);
				requirelists.change("财运滚滚",true,0,13,blessdict,"");
			}
			else
			{
				requirelists.change("财运滚滚",false,0,13,"","");
			}
			selectnamebyrequire();
		}
		
		void cb_blessing_leguan_CheckedChanged(object sender, EventArgs e)
		{
			if(!showclickchange)return;
			if(cb_blessing_leguan.Checked==true)
			{
				// The only blessing that joins three style lists: 19, 23 and 40.
				string blessdict=localdict.getstylelist(19)+localdict.getstylelist(23)+localdict.getstylelist(40);
				requirelists.change("乐观活泼",true,0,13,blessdict,"");
			}
			else
			{
				requirelists.change("乐观活泼",false,0,13,"","");
			}
			selectnamebyrequire();
		}
		#endregion
		void 支持作者ToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}
		#region 调整后的相关事件
		/// <summary>
		/// These pairs only update the status hint for the blessing checkboxes. The filtering
		/// itself is done in the CheckedChanged handlers above.
		/// </summary>
		void cb_blessing_meili_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="操作说明：选中后的名字包含有英俊美丽，相貌堂堂之意";
		}
		void cb_blessing_meili_MouseLeave(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="";
		}
		
		void cb_blessing_shentijiankang_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="操作说明：选中后的名字包含有身体健康，家族兴旺之意";
		}
		void cb_blessing_shentijiankang_MouseLeave(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="";
		}
		
		void cb_blessing_zhengzhi_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="操作说明：选中后的名字包含有诚信，正直，有道德之意";
		}
		
		void cb_blessing_zhengzhi_MouseLeave(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="";
		}
		
		void cb_blessing_shiye_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="操作说明：选中后的名字包含有事业有成之意";
		}
		
		void cb_blessing_shiye_MouseLeave(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="";
		}
		
		void cb_blessing_guanyun_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="操作说明：选中后的名字包含仕途上步步高升之意";
		}
		
		void cb_blessing_guanyun_MouseLeave(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="";
		}
		
		void cb_blessing_youzhi_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="操作说明：选中后的名字包含性格坚毅，志向远大";
		}
		
		void cb_blessing_youzhi_MouseLeave(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="";
		}
		
		void cb_blessing_caifu_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="操作说明：选中后的名字包含一生富裕，年年有余";
		}
		
		void cb_blessing_caifu_MouseLeave(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="";
		}
		
		void cb_blessing_leguan_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="操作说明：选中后的名字包含性格开朗，乐观之意";
		}
		
		void cb_blessing_leguan_MouseLeave(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="";
		}
		
		void btn_changedict_find_Click(object sender, EventArgs e)
		{
			
		}
		void label10_Click(object sender, EventArgs e)
		{
			
		}
		
		void cb_hongliang_MouseEnter(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="操作说明：选中后的名字发音洪亮";
		}
		
		void cb_hongliang_MouseLeave(object sender, EventArgs e)
		{
			this.tsl_operateinfo.Text="";
		}
		
		void cb_hongliang_CheckedChanged(object sender, EventArgs e)
		{
			// "发音洪亮" follows the checkbox through the two-argument form of change, the same way as
			// "只选通用名字".
			if(!showclickchange)return;
			if(cb_hongliang.Checked==true)
			{
				requirelists.change("发音洪亮",true);
			}
			else
			{
				requirelists.change("发音洪亮",false);
			}
			selectnamebyrequire();
		}
		
		void btn_baby_setting_Click(object sender, EventArgs e)
		{
			// The editor works on a fresh copy. Existing data is copied in only when
			// projectparameter.babyinfo is 1, so a first run starts blank. The stored babyinfo is
			// untouched until the user completes every step.
			babyname_babyinfo sourceinfo=new babyname_babyinfo();
			if(projectparameter.babyinfo==1)
			{
				sourceinfo.copyfromsingle(babyinfo);
			}
			sourceinfo.initoperate();
			bool needshowinfo=true;
			// Shows one dialog per step for as long as runchange returns true. Cancelling any
			// dialog ends the loop with needshowinfo false, which skips saving, the recommendation
			// step and the help tip.
			while(sourceinfo.runchange())
			{
				form_change_babyinfo popupform=new form_change_babyinfo();
				popupform.main=this;
				popupform.babyinfo=sourceinfo;
				popupform.ShowDialog();
				if(!popupform.operatesuc)
				{
					needshowinfo=false;break;
				}
			}
			if(needshowinfo)
			{
				bool needupdatebabyinfo=false;
				// On a first run the data is always saved, and the three initially hidden buttons
				// are revealed. On later runs the data is saved only when ifchange reports a
				// difference from the current babyinfo.
				if(projectparameter.babyinfo==0)
				{
					needupdatebabyinfo=true;
					this.btn_commentinit.Visible=true;
					this.btn_tuijian.Visible=true;
					this.btn_babyinfo_init.Visible=true;
				}
				else
				{
					needupdatebabyinfo=babyinfo.ifchange(sourceinfo);
				}
				if(needupdatebabyinfo)
				{
					// The excluded-character string is passed through localdict.guolvstring before
					// saving. The file goes to userdata\babyinfo.data under inifilepath, and the
					// babyinfo flag is set and saved to the ini file only after the file save
					// returns.
					sourceinfo.nousedict=localdict.guolvstring(sourceinfo.nousedict);
					string savefilepath=inifilepath+@"\userdata\babyinfo.data";
					sourceinfo.savetofile_Compress(savefilepath);
					projectparameter.babyinfo=1;
					projectparameter.saveinifile();
					babyinfo=sourceinfo;
					
					WriteHtml(babyinfo.outhtml(projectparameter.surname),wb_babyinfoshow);
					this.btn_baby_setting.Text="修改信息";
					
					form_tuijian_init popupform=new form_tuijian_init();
					popupform.main=this;
					popupform.ShowDialog();
					// The count from the recommendation dialog decides what follows. For example,
					// 0 or less shows the "too strict" message and skips recommendations. 18 warns
					// that few names match and still loads recommendations. 19 loads them without
					// a warning.
					int resultnum=popupform.getnum;
					if(resultnum>0)
					{
						if(resultnum<=18)
						{
							MessageBox.Show("符合条件的不多，请修改宝宝信息或到自助取名模块");
						}
						btn_tuijian_Click(null,null);
					}
					else
					{
						MessageBox.Show("取名条件太苛刻，请修改宝宝信息或到自助取名模块");
					}
				}
				// The double-click tip is shown once. help0 is set to 1 and saved right away, so
				// later runs skip it. It appears after any completed edit, whether or not the data
				// changed.
				if(projectparameter.help0==0)
				{
					MessageBox.Show("鼠标双击推荐名字，显示评估名字详情。","操作提示：");
					projectparameter.help0=1;
					projectparameter.saveinifile();
				}
			}
		}
		#endregion

	}
}
