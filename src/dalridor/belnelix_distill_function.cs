/*
 * Extracts named fields and follow-up page links from web pages, using rules whose text is kept in
 * code page 936. An operate_single holds one rule: a style number plus prefix and postfix bytes.
 * It passes that rule to the static helpers in belnelix_distill_function or to html_operate. An
 * operate_gather runs its list of rules in one of three ways: as cleaning (style 1), capture
 * (style 2) or link generation (style 3). catchsinglecon feeds the text captured by one gather
 * through a cleaning gather, checks it against character-count limits, and each level saves to and
 * restores from named byte entries through belnelix_classsave_function.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Text.RegularExpressions;

namespace dalridor
{
	public class belnelix_distill_function
	{
		//////////////////////////另外增加////////////////////////

		//获得base的url

		static public byte[] getbaseurl(byte[] con, byte[] parenturl)
		{
			// Returns the href of the first <base> tag, resolved against parenturl by
			// html_operate.bytes_addhttp. The tag is searched as "<base" and then as "<BASE".
			// Returns null when no tag is found, when '>' comes before the value, when the value
			// is empty or when it has a rejected port. Bytes are compared as ASCII codes: 62 is
			// '>', 61 '=', 32 space, 34 and 39 the double and single quote.
			byte[] ret = null;
			int starturl = belnelix_byte_function.bytestr(con, Encoding.GetEncoding(936).GetBytes("<base"));
			if (starturl == -1) starturl = belnelix_byte_function.bytestr(con, Encoding.GetEncoding(936).GetBytes("<BASE"));
			if (starturl == -1) return ret;

			if (starturl != 1)
			{
				// Steps past the five bytes of "<base" and scans forward until byte_icmp matches
				// "href"; reaching '>' first means the tag has no href.
				starturl += 5;
				while (!belnelix_byte_function.byte_icmp(con, starturl, Encoding.GetEncoding(936).GetBytes("href"), 4))
				{
					if (con[starturl] == 62) return ret;

					if (starturl == con.Length)
					{
						//<a标签已经结束了失败
						return ret;
					}
					starturl++;
				}
				// Skips "href", moves to the '=', then passes any spaces and one opening quote, so
				// href = 'x', href="x" and href=x all leave starturl on the first byte of the
				// value.
				starturl += 4;

				//找到url的结尾

				while (con[starturl] != 61)
				{
					if (con[starturl] == 62) return ret;
					starturl++;
					//如果a标签结束了，跳出
					if (starturl >= con.Length) return ret;
				}
				starturl++;
				//跳过空格
				while (con[starturl] == 32)
				{
					starturl++;
					//如果a标签结束了，跳出
					if (starturl >= con.Length) return ret;
				}
				if (con[starturl] == 34 || con[starturl] == 39)
				{
					starturl++;
					if (starturl >= con.Length) return ret;
				}
				//跳过空格
				while (con[starturl] == 32)
				{
					starturl++;
					//如果a标签结束了，跳出
					if (starturl >= con.Length) return ret;
				}
				//下面拷贝url
				int tempurl = starturl;

				// The value ends at the first quote, '>' or space, so a quoted value containing a
				// space is cut at that space.
				while ((con[starturl] != 34) && (con[starturl] != 39) && (con[starturl] != 62) && (con[starturl] != 32))
				{
					starturl++;
					//如果a标签结束了，跳出
					if (starturl >= con.Length) return ret;
				}
				int endurl = starturl;

				if (endurl == tempurl) return ret;

				byte[] url = new byte[endurl - tempurl];

				belnelix_byte_function.byte_upblankcopy(con, tempurl, endurl, url);

				string tempstring = Encoding.GetEncoding(936).GetString(url);

				for (int i = 0; i < url.Length; i++)
				{
					// Backslashes (92) are turned into forward slashes (47) in place, so a\b\
					// becomes a/b/ before it is resolved.
					if (url[i] == 92) url[i] = 47;
					// A ':' not preceded by 'p', 'P', 's' or 'S' is taken as a port separator, so the
					// "http:" and "https:" schemes are passed over. A port of 0 or above 10000 discards
					// the whole base address.
					if (url[i] == ':' && (i + 1) < url.Length)
					{
						if (url[i - 1] != 'P' && url[i - 1] != 'p' && url[i - 1] != 'S' && url[i - 1] != 's')
						{
							int port = belnelix_byte_function.bytetoint(url, i + 1);
							if (port == 0 || port > 10000) return ret;
						}
					}
				}

				//转换相对路径
				ret = html_operate.bytes_addhttp(url, parenturl);
			}
			return ret;
		}

		//按前缀后缀截取网页文件
		static public ret_stringoperate catchcontent(string con, int ben, string prefix, string postfix, bool containpre, bool containpost, bool multi)
		{
			// Collects the text between a prefix regex match and the next postfix regex match,
			// both case-insensitive, starting the search at ben. ret.ret counts the pairs taken
			// and ret.benchange is where the first prefix matched. ret.con_offset is where the
			// last postfix ended, and the pieces are joined with no separator. E.g. con
			// "a<b>x</b><b>y</b>" with prefix "<b>", postfix "</b>" and multi set gives result
			// "xy", ret 2, benchange 1, con_offset 17; with multi clear it gives "x" and
			// con_offset 9.
			ret_stringoperate ret = new ret_stringoperate();

			if (con == null || prefix == null || postfix == null) return ret;
			System.Text.RegularExpressions.Regex regprefix = new System.Text.RegularExpressions.Regex(prefix, (RegexOptions.IgnoreCase));
			System.Text.RegularExpressions.Regex regpostfix = new System.Text.RegularExpressions.Regex(postfix, (RegexOptions.IgnoreCase));



			System.Text.RegularExpressions.Match prematch = regprefix.Match(con, ben);


			while (prematch.Success == true)
			{
				if (ret.ret == 0) ret.benchange = prematch.Index;
				// The postfix is searched only after the prefix match ends, so a prefix with no
				// later postfix ends the loop without adding that piece.
				ben = prematch.Index + prematch.Length;
				System.Text.RegularExpressions.Match postmatch = regpostfix.Match(con, ben);

				if (postmatch.Success == false)
				{
					break;
				}



				if (containpre)
					ret.result += prematch.ToString();

				ret.result += con.Substring(prematch.Index + prematch.Length, postmatch.Index - (prematch.Index + prematch.Length));

				if (containpost)
					ret.result += postmatch.ToString();

				ret.ret++;
				ret.con_offset = postmatch.Index + postmatch.Length;


				if (!multi) break;
				// In multi mode the next prefix search starts after the postfix just used, so
				// pairs never overlap.
				ben = ret.con_offset;
				prematch = regprefix.Match(con, ben);
			}
			return ret;
		}

		/// <summary>
		/// 从HTML元素中提取URL
		/// </summary>
		/// <param name="con"></param>
		/// <param name="prefix"></param>
		/// <param name="postfix"></param>
		/// <param name="parenturl"></param>
		/// <param name="containfirst"></param>
		/// <returns></returns>
		static public ret_stringoperate getmultiurl(string con, string prefix, string postfix, byte[] parenturl, bool containfirst)
		{

			// Takes the first prefix/postfix section, extracts its links with catchurllist
			// relative to parenturl, and returns them tab-separated. The list is accepted only if
			// each link's label reads as a number running 2, 3, 4 and so on, and no link equals
			// parenturl. Otherwise ret.ret becomes -1 and the result is empty. A label reading as
			// 0 stops the walk and keeps the links gathered so far; on success ret.ret and
			// con_offset stay as catchcontent set them.
			ret_stringoperate ret = catchcontent(con, 0, prefix, postfix, false, false, false);
			if (ret.ret == 0)
			{
				return ret;
			}

			catchurllist showlist = new catchurllist();
			int urlcount = showlist.catchurl(ret.result, parenturl);

			if (urlcount == 0)
			{
				ret.ret = 0;
				ret.con_offset = 0;
				ret.result = "";
				return ret;
			}

			ret.result = "";



			int begincount = 2;
			bool checkurl = true;

			// With containfirst the first link is dropped, so a section holding a single link
			// yields nothing; the numbering check still starts at 2 either way.
			if (containfirst && urlcount == 1)
			{
				ret.ret = 0;
				ret.con_offset = 0;
				ret.result = "";
				return ret;
			}




			if (containfirst)
			{
				showlist.urllist.RemoveAt(0);
			}



			foreach (urlinfo uinfo in showlist.urllist)
			{
				int id = belnelix_byte_function.bytetoint(Encoding.GetEncoding(936).GetBytes(uinfo.showlabel()), 0);
				if (id == 0)
				{
					break;
				}
				// Labels "2","3","4" pass; labels "2","4" fail at the second link, where
				// begincount is 3.
				if (id != begincount)
				{
					checkurl = false;
				}


				string parenturlstr = Encoding.GetEncoding(936).GetString(parenturl);

				if (uinfo.showurl() == parenturlstr)
				{
					checkurl = false;
				}

				if (ret.result.Length != 0) ret.result += "\t";
				ret.result += uinfo.showurl();
				begincount++;
			}
			if (!checkurl)
			{
				ret.ret = -1;
				ret.result = "";
			}
			return ret;
		}

		//从变量组中产生连接

		static public ret_stringoperate getmultiurlfromvar(string con, string prefix, string postfix, string parenturl, int ben)
		{
			// Builds links to further pages of a paged listing from parenturl and a page count
			// found in con. When prefix is "@pre@post", the count is read through catchcontent and
			// used only if exactly one section matches. Otherwise a regex takes the digits that
			// follow prefix, then '=' or '(', with optional spaces or quotes around them. Any
			// exception while reading leaves the count 0, and a count of 0 or 1 returns an empty
			// ret.
			int circlenum = 0;
			ret_stringoperate ret = new ret_stringoperate();

			//得到搜索出的页数
			try
			{
				if (prefix.IndexOf("@") == 0)
				{
					prefix = prefix.Substring(1, prefix.Length - 1);
					string[] cn = prefix.Split("@".ToCharArray());
					if (cn.Length != 2) return ret;
					ret_stringoperate result = catchcontent(con, 0, cn[0], cn[1], false, false, false);
					if (result.ret == 1)
					{
						circlenum = Convert.ToInt32(result.result);
					}

				}
				else
				{
					// E.g. prefix "pagecount" matches pagecount = "12" or pagecount(12), and the
					// lookbehind leaves only "12" in the match. prefix is inserted as it stands,
					// so its characters are read as regex syntax.
					string showregx = @"(?<=\b" + prefix + @"[ ""]*[=\(][ ""]*)\d+";

					Regex pregx = new System.Text.RegularExpressions.Regex(showregx, (RegexOptions.IgnoreCase));


					Match pmatch = pregx.Match(con, 0);

					if (pmatch.Success == false)
					{
						return ret;
					}
					circlenum = Convert.ToInt32(con.Substring(pmatch.Index, pmatch.Length));
				}
			}
			catch
			{
				circlenum = 0;
			}

			if (circlenum <= 1) return ret;

			int period = parenturl.LastIndexOf(".");
			int lastslash = parenturl.LastIndexOf("/");
			// The URL needs a '.' after its last '/', and that dot must not be its first
			// character. The part before that dot is the template, and the rest, dot included, is
			// the extension.
			if (period <= 0 || period < lastslash) return ret;

			//找出模板
			string searchurl1 = parenturl.Substring(0, period);


			int pp = searchurl1.LastIndexOf(",");
			if (searchurl1.Length - pp < 4)
			{
				searchurl1 = searchurl1.Substring(0, pp);
			}
			else
			{
				pp = searchurl1.LastIndexOf("_");
				if (searchurl1.Length - pp < 4)
				{
					searchurl1 = searchurl1.Substring(0, pp);
				}
			}
			//搜索下一页的后缀变量值
			string extension = parenturl.Substring(period, parenturl.Length - period);

			//循环产生出这些都连接
			ret.ret = 1;

			StringBuilder strtemp = new StringBuilder(1024);
			for (int i = 0; i < circlenum - 1; i++)
			{
				StringBuilder itmp = new StringBuilder(32);
				itmp.AppendFormat(postfix, i + ben);
				if (strtemp.Length != 0) strtemp.Append("\t");
				strtemp.Append(searchurl1);
				strtemp.Append(itmp);
				strtemp.Append(extension);
			}
			ret.result = strtemp.ToString();

			return ret;
		}

		//直接从网页中找到下一个队连接。

		static public ret_stringoperate getmultiurlnext(string con, string prefix, string parenturl)
		{
			// Takes the first case-insensitive match of the prefix regex in con and requires
			// catchurllist to find exactly one link in that text, resolved against parenturl. That
			// link becomes the result with ret.ret 2. With no match ret stays as created; any
			// other link count resets it to 0.
			ret_stringoperate ret = new ret_stringoperate();

			System.Text.RegularExpressions.Regex regprefix = new System.Text.RegularExpressions.Regex(prefix, (RegexOptions.IgnoreCase));



			Match prefixmatch = regprefix.Match(con, 0);

			if (prefixmatch.Success == false)
			{
				return ret;
			}

			string nexturl = con.Substring(prefixmatch.Index, prefixmatch.Length);

			catchurllist tmpclass = new catchurllist();

			int retcat = tmpclass.catchurl(nexturl, Encoding.GetEncoding(936).GetBytes(parenturl));

			if (retcat != 1)
			{
				ret.ret = 0;
				ret.con_offset = 0;
				ret.result = "";
				return ret;
			}

			ret.result = tmpclass.urllist[0].showurl();

			ret.ret = 2;

			return ret;

		}
		/// <summary>
		/// Computes the next page's URL from parenturl alone, splitting template and extension as
		/// getmultiurlfromvar does. The page number starts as bytetoint of prefix. When a ',' or
		/// '_' sits within the last three characters of the template, the number is instead parsed
		/// by bytetoint from that suffix, separator included, and then incremented. postfix is
		/// filled with the number as a format string and placed between template and extension,
		/// with ret.ret 2.
		/// </summary>
		static public ret_stringoperate getmultimadenexturl(string con, byte[] prefix, string postfix, string parenturl)
		{
			ret_stringoperate ret = new ret_stringoperate();


			if (parenturl == null) return ret;

			int period = parenturl.LastIndexOf(".");
			int lastslash = parenturl.LastIndexOf("/");

			if (period <= 0 || period < lastslash) return ret;



			//找出模板
			string searchurl1 = parenturl.Substring(0, period);
			int pp = searchurl1.LastIndexOf(",");

			int nextnum = belnelix_byte_function.bytetoint(prefix, 0);

			string pagesuffix;
			if (searchurl1.Length - pp < 4)
			{
				pagesuffix = searchurl1.Substring(pp, searchurl1.Length - pp);
				nextnum = belnelix_byte_function.bytetoint(Encoding.GetEncoding(936).GetBytes(pagesuffix), 0);
				nextnum++;
				searchurl1 = searchurl1.Substring(0, pp);
			}
			else
			{
				pp = searchurl1.LastIndexOf("_");
				if (searchurl1.Length - pp < 4)
				{
					pagesuffix = searchurl1.Substring(pp, searchurl1.Length - pp);
					nextnum = belnelix_byte_function.bytetoint(Encoding.GetEncoding(936).GetBytes(pagesuffix), 0);
					nextnum++;
					searchurl1 = searchurl1.Substring(0, pp);
				}
			}
			//搜索下一页的后缀变量值
			string extension = parenturl.Substring(period, parenturl.Length - period);

			//循环产生出这些都连接
			ret.ret = 2;

			StringBuilder strtemp = new StringBuilder(1024);
			StringBuilder itmp = new StringBuilder(32);
			itmp.AppendFormat(postfix, nextnum);
			strtemp.Append(searchurl1);
			strtemp.Append(itmp);
			strtemp.Append(extension);

			ret.result = strtemp.ToString();


			return ret;
		}
	}
	/// <summary>
	/// One rule: a style number choosing an action, plus prefix and postfix bytes in code page 936.
	/// Styles 1 to 10 are cleaning actions run by dealwith, and 1 to 6 are link actions run by
	/// multiurl. Styles of 128 and up are capture rules run by catchcon, whose low bits choose
	/// options. The gather holding the rule decides which set applies.
	/// </summary>
	public class operate_single
	{
		private int operater_style; //当前操作的类型
		private byte[] operate_prefix; //前缀
		private byte[] operate_prostfix; //后缀
		public int operate_pri; //优先级，必须从最高开始清除
		/// <summary>
		/// Gathers skip the rule when this is 0 in link runs, or not 1 in cleaning and capture
		/// runs.
		/// </summary>
		public int in_operation; //当前操作是否有效
		/// <summary>
		/// Incremented by each successful dealwith, catchcon or multiurl; operate_gather resets it,
		/// and addbingingurl reads it to find the rules that fired.
		/// </summary>
		public int operate_inure_num; //当前操作应用次数
		/// <summary>
		/// Short date in the current culture's "d" format, set on creation and, when ifchangetime
		/// is set, on each success.
		/// </summary>
		public string last_operate_time; //最后一次操作的时间

		public int show_operater_style()
		{
			return operater_style;
		}

		/// <summary>
		/// A missing prefix, as after the parameterless constructor, reads as an empty string.
		/// </summary>
		public string show_prefix()
		{
			if (operate_prefix != null) return Encoding.GetEncoding(936).GetString(operate_prefix);
			return "";
		}

		public string show_prostfix()
		{
			if (operate_prostfix != null) return Encoding.GetEncoding(936).GetString(operate_prostfix);
			return "";
		}

		//搜索输出的链接
		public string bindingurl = "";
		/// <summary>
		/// Copies both arrays, so later changes by the caller do not reach the rule; a null prefix
		/// or prostfix throws NullReferenceException. New rules start enabled, with priority 0 and
		/// count 0.
		/// </summary>
		public operate_single(int style, byte[] prefix, byte[] prostfix)
		{
			operater_style = style;
			operate_prefix = new byte[prefix.Length];
			Array.Copy(prefix, operate_prefix, prefix.Length);
			operate_prostfix = new byte[prostfix.Length];
			Array.Copy(prostfix, operate_prostfix, prostfix.Length);

			operate_pri = 0;
			in_operation = 1;
			operate_inure_num = 0;
			System.DateTime sTime = System.DateTime.Now;
			last_operate_time = sTime.ToString("d");
		}
		//改变操作
		public void operate_change(int style, string prefix, string prostfix)
		{
			// Takes strings and encodes them to code page 936; priority, state, count and time are
			// kept.
			operater_style = style;
			operate_prefix = System.Text.Encoding.GetEncoding(936).GetBytes(prefix);
			operate_prostfix = System.Text.Encoding.GetEncoding(936).GetBytes(prostfix);
		}
		//改变当前操作的优先级
		public void change_pri(int pri)
		{
			operate_pri = pri;
		}

		//友好的 to string
		public override string ToString()
		{
			// Formats the seven fields into labelled lines for display, decoding prefix and
			// postfix from code page 936.
			string s = "操作类型:{0}\n操作前缀:{1}\n操作后缀:{2}\n操作优先:{3}\n是否引用：{4}\n应用次数：{5}\n应用时间：{6}\n";
			object[] aa = new object[7];
			aa[0] = operater_style;
			aa[1] = Encoding.GetEncoding(936).GetString(operate_prefix);
			aa[2] = Encoding.GetEncoding(936).GetString(operate_prostfix);
			aa[3] = operate_pri;
			aa[4] = in_operation;
			aa[5] = operate_inure_num;
			aa[6] = last_operate_time;
			return String.Format(s, aa);
		}

		/// <summary>
		/// 对字节流进行操作
		/// </summary>
		/// <param name="con"></param>
		/// <param name="ben"></param>
		/// <param name="parenturl"></param>
		/// <param name="ifchangetime"></param>
		/// <returns></returns>
		public ret_byteoperate dealwith(byte[] con, int ben, byte[] parenturl, bool ifchangetime)
		{
			// Dispatches on operater_style to one html_operate action at position ben. Styles 4
			// and 9 also use parenturl, 9 is not given ben, and 8 and 10 ignore the prefix.
			ret_byteoperate ret;

			//ret.ret为 1 表示当前字符被过滤掉，并指向 ret.con_offset
			//ret.ret为 2 表示当前字符被替换，并指向 ret.con_offset
			//ret.ret为 小于 1 表示这些操作失败
			switch (operater_style)
			{
				case 1:
					ret = html_operate.bytes_Delete_Prefix_Postfix(con, ben, operate_prefix, operate_prostfix);
					break;
				case 2:
					ret = html_operate.bytes_LookUp_Replace(con, ben, operate_prefix, operate_prostfix);
					break;
				case 3:
					ret = html_operate.bytes_Delete(con, ben, operate_prefix);
					break;
				case 4:
					ret = html_operate.bytes_catchimg(con, ben, operate_prefix, operate_prostfix, parenturl);
					break;
				case 5:
					ret = html_operate.bytes_Deleteend(con, ben, operate_prefix);
					break;
				case 6:
					ret = html_operate.bytes_containbrank(con, ben, operate_prefix);
					break;
				case 7:
					ret = html_operate.bytes_Deletefront(con, ben, operate_prefix);
					break;
				case 8:
					//过滤链接
					ret = html_operate.bytes_dellink(con, ben);
					break;
				case 9:
					//补全链接
					ret = html_operate.bytes_geturl(con, parenturl, operate_prefix);
					break;
				case 10:
					//过滤所有标签
					ret = html_operate.bytes_delall(con, ben);
					break;
				default:
					ret = new ret_byteoperate();
					break;
			}


			// Any result of 1 or more, a skip (1) or a replacement (2), counts as a use of the
			// rule.
			if (ret.ret >= 1)
			{
				operate_inure_num++;
				System.DateTime sTime = System.DateTime.Now;
				if (ifchangetime) last_operate_time = sTime.ToString("d");
			}
			return ret;
		}

		//捕捉当前规则中的字符串信息
		//ret.ret 为 1 表示成功结束
		//ret.ret为 小于 1 表示失败结束
		//ret.con_offset 表示从哪里结束
		public ret_stringoperate catchcon(string con, int ben, bool ifchangetime)
		{
			// Only styles of 128 and up are capture rules. E.g. 0x80 takes one section without
			// prefix or postfix and returns con_offset 0. 0x80|1|2|8 (139) takes every section,
			// keeps each prefix text and reports where the last postfix ended.
			if (operater_style < 128) return new ret_stringoperate();
			//满足前后缀要求的全部捕捉
			bool containpre = false;
			bool containpost = false;
			bool multi = false;
			bool setarg = false;

			if ((operater_style & 1) > 0) multi = true;
			if ((operater_style & 2) > 0) containpre = true;
			if ((operater_style & 4) > 0) containpost = true;
			if ((operater_style & 8) > 0) setarg = true;

			ret_stringoperate ret = belnelix_distill_function.catchcontent(con, ben, Encoding.GetEncoding(936).GetString(operate_prefix), Encoding.GetEncoding(936).GetString(operate_prostfix), containpre, containpost, multi);

			// Without bit 8 the end offset is set to 0, so catchsinglecon.catchanddealwith then
			// returns 0 rather than a position to continue from.
			if (!setarg) ret.con_offset = 0;

			if (ret.ret > 0)
			{
				operate_inure_num++;
				System.DateTime sTime = System.DateTime.Now;
				if (ifchangetime)
				{
					last_operate_time = sTime.ToString("d");
				}

			}
			return ret;
		}

		//从网页元素中获得URL
		public ret_stringoperate multiurl(string con, byte[] parenturl, byte[] sourceurl, bool ifchangetime)
		{
			// Styles 1 and 2 read numbered links from a section, 2 dropping the first link. Styles
			// 3 and 4 expand sourceurl into page links numbered from 1 or 2. Style 5 finds the
			// next-page link in the page, and 6 derives the next page from parenturl. Other styles
			// return an empty ret_stringoperate.
			ret_stringoperate ret;
			switch (operater_style)
			{
				//竖直链接搜索
				case 1:
					ret = belnelix_distill_function.getmultiurl(con, Encoding.GetEncoding(936).GetString(operate_prefix), Encoding.GetEncoding(936).GetString(operate_prostfix), parenturl, false);
					break;
				//水平链接搜索
				case 2:
					ret = belnelix_distill_function.getmultiurl(con, Encoding.GetEncoding(936).GetString(operate_prefix), Encoding.GetEncoding(936).GetString(operate_prostfix), parenturl, true);
					break;
				//从当前页面变量扩展 组成多个页面的链接
				case 3:
					ret = belnelix_distill_function.getmultiurlfromvar(con, Encoding.GetEncoding(936).GetString(operate_prefix), Encoding.GetEncoding(936).GetString(operate_prostfix), Encoding.GetEncoding(936).GetString(sourceurl), 1);
					break;
				//从当前页面变量扩展 组成多个页面的链接[要求值从1开始]
				case 4:
					ret = belnelix_distill_function.getmultiurlfromvar(con, Encoding.GetEncoding(936).GetString(operate_prefix), Encoding.GetEncoding(936).GetString(operate_prostfix), Encoding.GetEncoding(936).GetString(sourceurl), 2);
					break;
				//从网页中产生下一个页面的连接
				case 5:
					ret = belnelix_distill_function.getmultiurlnext(con, Encoding.GetEncoding(936).GetString(operate_prefix), Encoding.GetEncoding(936).GetString(parenturl));
					break;
				//从当前URL自动产生下一个页面
				case 6:
					ret = belnelix_distill_function.getmultimadenexturl(con, operate_prefix, Encoding.GetEncoding(936).GetString(operate_prostfix), Encoding.GetEncoding(936).GetString(parenturl));
					break;
				default:
					ret = new ret_stringoperate();
					break;

			}

			if (ret.ret >= 1)
			{
				operate_inure_num++;
				System.DateTime sTime = System.DateTime.Now;
				if (ifchangetime)
				{
					last_operate_time = sTime.ToString("d");
				}
			}
			return ret;
		}

		//转为 byte
		public byte[] madetobyte()
		{
			// Saves every field under its own name except operate_inure_num. Integers go through
			// BitConverter, so they are in the machine's byte order; strings are in code page 936.
			belnelix_classsave_function saveclass = new belnelix_classsave_function();
			saveclass.addsingle("operater_style", BitConverter.GetBytes(operater_style));
			saveclass.addsingle("operate_prefix", operate_prefix);
			saveclass.addsingle("operate_prostfix", operate_prostfix);

			saveclass.addsingle("operate_pri", BitConverter.GetBytes(operate_pri));
			saveclass.addsingle("in_operation", BitConverter.GetBytes(in_operation));
			saveclass.addsingle("last_operate_time", Encoding.GetEncoding(936).GetBytes(last_operate_time));
			saveclass.addsingle("bindingurl", Encoding.GetEncoding(936).GetBytes(bindingurl));

			return saveclass.makebyte();
		}

		/// <summary>
		///  构造函数，用于当初始化赋值完成就需要 filter 的情况
		/// </summary>
		public operate_single()
		{

		}

		/// <summary>
		/// Restores the fields written by madetobyte and returns false if any field other than
		/// bindingurl is missing. A missing style, priority or state becomes 0, which leaves the
		/// rule skipped by every gather. A missing prefix or postfix keeps its old value.
		/// DateTime.Parse throws on a stored time it cannot read, and parsing and formatting both
		/// follow the current culture.
		/// </summary>
		public bool operate_init(byte[] con)
		{
			belnelix_classsave_function tmpclass = new belnelix_classsave_function();
			tmpclass.initfrombyte(con);
			bool ret = true;
			int next = tmpclass.find("operater_style", 0);
			if (next == -1)
			{
				operater_style = 0;
				ret = false;
			}
			else
			{
				operater_style = System.BitConverter.ToInt32(tmpclass.savelist[next].con, 0);
			}

			next = tmpclass.find("operate_prefix", 0);
			if (next == -1)
			{
				ret = false;
			}
			else
			{
				operate_prefix = new byte[tmpclass.savelist[next].con.Length];
				Array.Copy(tmpclass.savelist[next].con, operate_prefix, tmpclass.savelist[next].con.Length);
			}

			next = tmpclass.find("operate_prostfix", 0);
			if (next == -1)
			{
				ret = false;
			}
			else
			{
				operate_prostfix = new byte[tmpclass.savelist[next].con.Length];
				Array.Copy(tmpclass.savelist[next].con, operate_prostfix, tmpclass.savelist[next].con.Length);
			}


			next = tmpclass.find("operate_pri", 0);
			if (next == -1)
			{
				operate_pri = 0;
				ret = false;
			}
			else
			{
				operate_pri = System.BitConverter.ToInt32(tmpclass.savelist[next].con, 0);
			}

			next = tmpclass.find("in_operation", 0);
			if (next == -1)
			{
				in_operation = 0;
				ret = false;
			}
			else
			{
				in_operation = System.BitConverter.ToInt32(tmpclass.savelist[next].con, 0);
			}

			next = tmpclass.find("last_operate_time", 0);
			if (next == -1)
			{

				last_operate_time = "";
				ret = false;
			}
			else
			{
				System.DateTime sTime = DateTime.Parse(Encoding.GetEncoding(936).GetString(tmpclass.savelist[next].con));
				last_operate_time = sTime.ToString("d");
			}

			next = tmpclass.find("bindingurl", 0);
			if (next == -1)
			{

				bindingurl = "";
			}
			else
			{
				bindingurl = Encoding.GetEncoding(936).GetString(tmpclass.savelist[next].con);
			}

			return ret;
		}

		//检查前缀后缀是否有相同的
		public bool checksame(string prefix, string prostfix)
		{
			// Compares the decoded prefix and postfix with the given strings by value; a null
			// field matches only a null argument.
			string p = operate_prefix == null ? null : Encoding.GetEncoding(936).GetString(operate_prefix);
			string po = operate_prostfix == null ? null : Encoding.GetEncoding(936).GetString(operate_prostfix);

			if (p == prefix && prostfix == po) return true;

			return false;
		}
		//搜素前缀中是否包含某些内容
		public bool find_prefix(string prefix)
		{
			// True when the decoded prefix contains prefix as a substring; a rule without a prefix
			// never matches.
			if (operate_prefix != null)
			{
				string fixs = Encoding.GetEncoding(936).GetString(operate_prefix);
				if (fixs.IndexOf(prefix) >= 0)
				{
					return true;
				}
			}
			return false;
		}

		public void addbingingurl(string url)
		{
		}

	}
	/// <summary>
	/// An ordered list of rules run as one group: gatherstyle 1 cleans text, 2 captures a section
	/// and 3 produces links. Rules are tried from the front, and add_operate inserts at the front,
	/// so the rule added last is tried first.
	/// </summary>
	public class operate_gather
	{
		public List<operate_single> opreates;//当前操作列表
		public int gatherstyle;
		//清空计数次数
		public void clearnum()
		{
			foreach (operate_single s in opreates) s.operate_inure_num = 0;

		}

		//清除搜索项目
		public void clear()
		{
			opreates.Clear();
		}

		//优先级排队
		static private int Comparepri(operate_single x, operate_single y)
		{
			// Orders two rules by operate_pri, lowest first, in the shape List.Sort takes as a
			// Comparison.
			return x.operate_pri.CompareTo(y.operate_pri);
		}

		//构造函数
		public operate_gather(int style)
		{
			opreates = new List<operate_single>();
			gatherstyle = style;
		}
		//增加项目
		public void add_operate(operate_single single)
		{
			opreates.Insert(0, single);
		}
		//友好方式显示当前对象的内容
		public override string ToString()
		{
			string str = "";

			foreach (operate_single s in opreates)
			{
				str += "---------------------------\n";
				str += s.ToString();
				str += "---------------------------\n";
			}
			return str;
		}

		//当处理类型为 3 时 该函数是被调用函数，返回字符串，当调用成功时，ret为 1 ，失败时返回 0 ，符合链接条件 返回 -1
		public ret_stringoperate operaterun(string str, int ben, byte[] parenturl, byte[] sourceurl, int circlenum, bool ifchangetime)
		{
			// Link run, active only for gatherstyle 3. Enabled rules are tried in list order, and
			// the first result whose ret.ret is not 0 is returned, so a -1 from getmultiurl's
			// failed numbering check also ends the search. If every rule gives 0, the last rule's
			// result is returned.
			ret_stringoperate ret = new ret_stringoperate();

			if (gatherstyle == 3)
			{
				for (int j = 0; j < opreates.Count; j++)
				{
					operate_single s = opreates[j];
					if (s.in_operation == 0) continue;

					//如果循环收集模式 则只保留产生下一链接的要求
					if (circlenum > 0 && s.show_operater_style() != 5)
					{
						continue;
					}




					ret = s.multiurl(str, parenturl, sourceurl, ifchangetime);
					if (ret.ret != 0)
					{
						break;
					}
				}
			}
			return ret;
		}

		//当前处理类型为1，2 时 该函数是调用函数，返回字符串处理以后的结果，包括 当前页面中使用的 处理规则事件 和 捕捉目标事件
		public ret_stringoperate operaterun(string str, int ben, byte[] parenturl, bool ifchangetime)
		{

			// Counts are cleared first so that afterwards operate_inure_num shows only the rules
			// used on this text, which addbingingurl relies on.
			foreach (operate_single s in opreates) s.operate_inure_num = 0;
			ret_stringoperate r = new ret_stringoperate();

			if (gatherstyle == 1)
			{
				// Characters that code page 936 cannot encode are dropped rather than replaced, so
				// the byte offsets the rules return refer to this array, not to str.
				byte[] con = Encoding.GetEncoding(936, new EncoderReplacementFallback(""), new DecoderReplacementFallback("(error)")).GetBytes(str);

				StringBuilder strtmp = new StringBuilder(con.Length);
				int i = 0;
				// At each byte every enabled rule is tried in order. The first one returning 1
				// appends its result and jumps to its offset; one returning 2 first discards all
				// output built so far. Without a match the byte is copied below.
				while (i < con.Length)
				{
					bool hadmatch = false;
					for (int j = 0; j < opreates.Count; j++)
					{
						operate_single s = opreates[j];
						if (s.in_operation != 1) continue;
						ret_byteoperate ret = s.dealwith(con, i, parenturl, ifchangetime);
						if (ret.ret == 1)
						{
							if (ret.result != null) strtmp.Append(Encoding.GetEncoding(936).GetString(ret.result));
							i = ret.con_offset;
							hadmatch = true;
							break;
						}
						else if (ret.ret == 2)
						{
							strtmp.Remove(0, strtmp.Length);
							if (ret.result != null) strtmp.Append(Encoding.GetEncoding(936).GetString(ret.result));
							i = ret.con_offset;
							hadmatch = true;
							break;
						}
					}
					if (hadmatch) continue;


					// A byte above 128 is taken as the lead of a two-byte character and decoded
					// together with the next byte.
					if (con[i] > 128)
					{
						strtmp.Append(Encoding.GetEncoding(936).GetString(con, i, 2));

						i += 2;
					}
					else
					{
						// Only the first of a run of spaces is kept, a space at index 0 is
						// dropped, and bytes below 32 (tabs, line breaks) are dropped. The check
						// looks at the previous input byte, not the output: "a  b\tc" becomes "a
						// bc".
						if (con[i] == 32)
						{
							if (i >= 1)
							{
								if (con[i - 1] != 32)
									strtmp.Append(Encoding.GetEncoding(936).GetString(con, i, 1));
							}
						}
						else if (con[i] > 32) strtmp.Append(Encoding.GetEncoding(936).GetString(con, i, 1));
						i++;
					}
				}
				// The cleaned text is returned with ret 1 and an offset at the end of the byte
				// array.
				r.ret = 1;
				r.con_offset = con.Length;
				r.result = strtmp.ToString();
			}
			else if (gatherstyle == 2)
			{
				// Capture run: the first enabled rule whose catchcon gets at least one section
				// wins; if none does, r holds the last rule's failed result.
				for (int j = 0; j < opreates.Count; j++)
				{
					operate_single s = opreates[j];
					if (s.in_operation != 1) continue;

					r = s.catchcon(str, ben, ifchangetime);
					if (r.ret > 0)
					{

						break;
					}
				}

			}
			return r;
		}

		//转换为 byte
		public byte[] madetobyte()
		{
			belnelix_classsave_function saveclass = new belnelix_classsave_function();

			for (int i = 0; i < opreates.Count; i++)
			{
				// Each rule is written as a nested entry under the same key "rule", in list order,
				// which init reads back in that order.
				saveclass.addsingle("rule", opreates[i].madetobyte());
			}
			return saveclass.makebyte();
		}

		//将 byte 中的信息初始化到当前类中
		//返回 恢复了多少个 rule 实例
		public int init(byte[] con)
		{
			// Replaces the list with the rules stored under "rule". operate_init's result is not
			// checked, so a rule with missing fields is still added with its defaults.
			opreates.Clear();
			belnelix_classsave_function tmpclass = new belnelix_classsave_function();
			tmpclass.initfrombyte(con);
			int next = 0;
			int cur = tmpclass.find("rule", next);
			int num = 0;
			while (cur >= 0)
			{
				operate_single tmp = new operate_single();
				tmp.operate_init(tmpclass.savelist[cur].con);
				opreates.Add(tmp);
				next = cur + 1;
				cur = tmpclass.find("rule", next);
				num++;
			}
			return num;
		}

		//检查前缀后缀是否有相同的
		public bool checksame(string prefix, string prostfix, int position)
		{
			// True when any rule other than the one at index position has the same prefix and
			// postfix; a position outside the list checks all rules.
			int i = 0;
			foreach (operate_single s in opreates)
			{
				if (position == i)
				{
					i++;
					continue;
				}
				else i++;

				if (s.checksame(prefix, prostfix)) return true;
			}

			return false;
		}

		/// <summary>
		/// Records url on each rule used in the latest run unless it already has one, so each rule
		/// keeps the first page it fired on.
		/// </summary>
		public void addbingingurl(string url)
		{
			foreach (operate_single s in opreates)
			{
				if (s.operate_inure_num > 0)
				{
					if (s.bindingurl == "") s.bindingurl = url;
				}

			}
		}
		/// <summary>
		/// Passes every rule's binding URL to lists, empty ones included.
		/// </summary>
		public void showbingurl(bingurllist lists)
		{
			foreach (operate_single s in opreates)
			{
				lists.addurl(s.bindingurl);
			}
		}
	}
	/// <summary>
	/// One named field of a page. catchrule (gather style 2) cuts a section out of the page and
	/// dealwithrule (gather style 1) cleans it. The cleaned text in result is then checked against
	/// minlen and maxlen.
	/// </summary>
	public class catchsinglecon
	{
		public operate_gather catchrule;
		public operate_gather dealwithrule;

		public string sign;//当前获得元素的标示
		/// <summary>
		/// Limits count non-ASCII characters as statisticsgb2312 does; maxlen -1 means no upper
		/// limit.
		/// </summary>
		public int maxlen; //最大长度
		public int minlen; //最小长度
		public string result;	//最终结果

		//清单时应该保存的结果
		public bool checkresult;
		/// <summary>
		/// Backslashes are doubled before quotes are escaped; in the other order, the backslash
		/// added before each quote would itself be doubled. E.g. a'b\ becomes a\'b\\.
		/// </summary>
		public string show_result_tomqsql()
		{
			string result2 = result.Replace("\\", "\\\\");
			return result2.Replace("'", "\\'");
		}
		//初始化
		public catchsinglecon(string s)
		{
			catchrule = new operate_gather(2);
			dealwithrule = new operate_gather(1);


			sign = s;
			result = "";
			maxlen = -1;
			minlen = 0;
		}




		//统计汉字的个数
		static public int statisticsgb2312(string con)
		{
			// Counts every character above 127, so any non-ASCII character counts, not only
			// Chinese ones: "ab中文" gives 2.
			int num = 0;
			char ch;
			for (int i = 0; i < con.Length; i++)
			{
				ch = con[i];
				if (ch > 127) num++;
			}
			return num;
		}
		//捕捉当前页面的当前元素的值，同时应用处理规则
		//成功返回 下一搜索指针，失败返回-1
		public int catchanddealwith(string con, int ben, byte[] parenturl, bool ifchangetime)
		{
			// Clearing first means a failed capture leaves an empty result and checkresult false.
			result = "";
			checkresult = false;



			//截取当前页面的当前元素
			ret_stringoperate tret = catchrule.operaterun(con, ben, parenturl, ifchangetime);
			if (tret.ret != 0)
			{
				ret_stringoperate ret2 = dealwithrule.operaterun(tret.result, 0, parenturl, ifchangetime);
				result = ret2.result;
			}

			//检查当前结果是否符合要求
			int num = statisticsgb2312(result);
			bool containimg = false;

			if (result.IndexOf("<img src=\"") >= 0)
			{
				containimg = true;
			}

			// A result passes with enough non-ASCII characters or with an "<img src=\"" tag, which
			// lifts only the minimum, not the maximum. belnelix_encode.IsChineseLetter must also
			// accept it. E.g. with minlen 10, a result of 5 characters fails unless it has an
			// image tag.
			if (num >= minlen || containimg)
			{
				if (maxlen == -1 || num <= maxlen) checkresult = true;
				if (!belnelix_encode.IsChineseLetter(result)) checkresult = false;
			}

			// Returns the capture's con_offset, which catchcon sets to 0 unless the capture rule's
			// style has bit 8.
			return tret.con_offset;
		}

		//捕捉当前页面的当前元素的值，同时应用处理规则,每次在之前的基础上增加就是了
		//成功返回 下一搜索指针，失败返回-1
		public int catchanddealwith_addresult(string con, int ben, byte[] parenturl, bool ifchangetime)
		{

			// result is not cleared here, so each call appends its cleaned text, and the limits
			// are checked on the whole accumulated text.
			checkresult = false;



			//截取当前页面的当前元素
			ret_stringoperate tret = catchrule.operaterun(con, ben, parenturl, ifchangetime);
			if (tret.ret != 0)
			{
				ret_stringoperate ret2 = dealwithrule.operaterun(tret.result, 0, parenturl, ifchangetime);
				result += ret2.result;
			}
			else
			{
				// A failed capture leaves result as it was and skips the checks.
				checkresult = false;
				return tret.con_offset;
			}

			//检查当前结果是否符合要求
			int num = statisticsgb2312(result);
			bool containimg = false;

			if (result.IndexOf("<img src=\"") >= 0)
			{
				containimg = true;
			}

			if (num >= minlen || containimg)
			{
				if (maxlen == -1 || num <= maxlen) checkresult = true;
				if (!belnelix_encode.IsChineseLetter(result)) checkresult = false;
			}

			return tret.con_offset;
		}

		//转为 byte
		public byte[] madetobyte()
		{
			// Only the two rule gathers, sign and the limits are saved; result and checkresult are
			// not.
			belnelix_classsave_function saveclass = new belnelix_classsave_function();

			saveclass.addsingle("catchrule", catchrule.madetobyte());
			saveclass.addsingle("dealwithrule", dealwithrule.madetobyte());
			saveclass.addsingle("sign", Encoding.GetEncoding(936).GetBytes(sign));
			saveclass.addsingle("maxlen", BitConverter.GetBytes(maxlen));
			saveclass.addsingle("minlen", BitConverter.GetBytes(minlen));

			return saveclass.makebyte();
		}

		//将 byte 中的信息初始化到当前类中
		//如果正确恢复全部信息则返回 true
		public bool init(byte[] con)
		{
			// Each missing part gets a default (empty rule list, maxlen -1, minlen 0, sign "出错")
			// and makes the result false, while the parts present are still restored.
			belnelix_classsave_function tmpclass = new belnelix_classsave_function();
			tmpclass.initfrombyte(con);
			bool ret = true;

			int next = tmpclass.find("catchrule", 0);
			if (next == -1)
			{
				catchrule.clear();
				ret = false;
			}
			else
			{
				catchrule.init(tmpclass.savelist[next].con);
			}

			next = tmpclass.find("dealwithrule", 0);
			if (next == -1)
			{
				dealwithrule.clear();
				ret = false;
			}
			else
			{
				dealwithrule.init(tmpclass.savelist[next].con);
			}


			next = tmpclass.find("maxlen", 0);
			if (next == -1)
			{
				maxlen = -1;
				ret = false;
			}
			else
			{
				maxlen = System.BitConverter.ToInt32(tmpclass.savelist[next].con, 0);
			}

			next = tmpclass.find("minlen", 0);
			if (next == -1)
			{
				minlen = 0;
				ret = false;
			}
			else
			{
				minlen = System.BitConverter.ToInt32(tmpclass.savelist[next].con, 0);
			}

			next = tmpclass.find("sign", 0);
			if (next == -1)
			{
				sign = "出错";
				ret = false;
			}
			else
			{
				sign = Encoding.GetEncoding(936).GetString(tmpclass.savelist[next].con);
			}

			return ret;
		}
		public void addcatchrule()
		{
			// Adds a capture rule of style 0x80 (one section, prefix and postfix excluded, offset
			// 0) with placeholder tags as its prefix and postfix regexes.
			operate_single opsstart = new operate_single(0x80, Encoding.GetEncoding(936).GetBytes("<截取开始>"), Encoding.GetEncoding(936).GetBytes("</截取结束>"));
			catchrule.add_operate(opsstart);
		}
		public void adddealwithrule()
		{
			// Adds a cleaning rule of style 1, which dealwith passes to
			// html_operate.bytes_Delete_Prefix_Postfix, with placeholder tags.
			operate_single opsstart = new operate_single(1, Encoding.GetEncoding(936).GetBytes("<处理开始>"), Encoding.GetEncoding(936).GetBytes("</处理结束>"));
			dealwithrule.add_operate(opsstart);
		}

		/// <summary>
		/// position is the index of the rule being edited, which is left out of the comparison.
		/// </summary>
		public bool check_catchrule(string prefix, string prostfix, int position)
		{
			return catchrule.checksame(prefix, prostfix, position);

		}
		public bool check_dealwithrule(string prefix, string prostfix, int position)
		{
			return dealwithrule.checksame(prefix, prostfix, position);
		}

		/// <summary>
		/// Only rules used in their gather's latest run record url.
		/// </summary>
		public void addbingingurl(string url)
		{
			catchrule.addbingingurl(url);
			dealwithrule.addbingingurl(url);
		}
		public void showbingurl(bingurllist lists)
		{
			catchrule.showbingurl(lists);
			dealwithrule.showbingurl(lists);
		}
	}

	/// <summary>
	/// A list of URLs for telling whether one has been seen. addurl adds without checking, so a URL
	/// can appear more than once unless checkurl is asked first.
	/// </summary>
	public class multicatchsift
	{


		//清除
		public void clear()
		{
			urllist.Clear();
		}

		//检查
		public bool checkurl(string url)
		{
			// Each stored URL is compared by ordinal, case-sensitive string equality, one by one.
			foreach (string s in urllist)
			{
				if (url == s)
				{
					return true;
				}
			}
			return false;
		}

		//增加
		public void addurl(string url)
		{
			urllist.Add(url);
		}
		/// <summary>
		/// Created with the object, so clear, checkurl and addurl work on a new instance.
		/// </summary>
		public List<string> urllist = new List<string>();
	}
}
