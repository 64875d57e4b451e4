/*
 * Holds a poem collection as a three-level tree (era in poemtimelist, author in poemperson, poem
 * in singlepoem) and converts it to and from bytes through belnelix_classsave_function. Each level
 * writes its children as repeated entries under one key, followed by its own fields, with text
 * encoded in code page 936 (GBK). poemlist.init walks the loaded tree to fill the flat templist
 * that name searches use. It also restores maxid, the counter poemlist.add uses to number new
 * poems. add sends a poem to an author already present in any era first, then to an era with the
 * same name, and only otherwise creates a new era.
 */
using System;
using System.Collections.Generic;
using System.Text;
using dalridor;

namespace babygetname
{
    ///<summary> 
    /// 诗词
    ///</summary>
    public class singlepoem
    {
        /// <summary>
        /// Assigned by poemlist.add from its maxid counter; a record whose bytes lack an id entry
        /// makes init return false, and poemperson.init then drops that poem.
        /// </summary>
        public int id = 0;//诗词ID
        public string title = "";//标题
        public string author = "";//作者
        public string poemcontent = "";//正文
        public string poeminfo = "";  //介绍
        public string poemtime = "";//年代 
        /// <summary>
        /// Stored as four bytes and read back as 0 when its entry is absent.
        /// </summary>
        public int personchange = 0;//作者改正后ID
        /// <summary>
        /// Writes each field as a named entry, strings as GBK bytes and integers as the four
        /// BitConverter bytes in the machine's byte order, so init can find them by key whatever
        /// their order.
        /// </summary>
        public byte[] madetobyte()
        {
            belnelix_classsave_function sf = new belnelix_classsave_function();
            sf.addsingle("title", System.Text.Encoding.GetEncoding(936).GetBytes(title));
            sf.addsingle("author", System.Text.Encoding.GetEncoding(936).GetBytes(author));
            sf.addsingle("poemcontent", System.Text.Encoding.GetEncoding(936).GetBytes(poemcontent));
            sf.addsingle("poemtime", System.Text.Encoding.GetEncoding(936).GetBytes(poemtime));
            sf.addsingle("personchange", System.BitConverter.GetBytes(personchange));
            sf.addsingle("id",System.BitConverter.GetBytes(id));
            sf.addsingle("poeminfo", System.Text.Encoding.GetEncoding(936).GetBytes(poeminfo));
            return sf.makebyte();
        }
        /// <summary>
        /// Looks up each field by key and falls back to an empty string or 0 when an entry is
        /// missing; only a missing id makes it return false, and the fields already read stay set
        /// in that case.
        /// </summary>
        public bool init(byte[] con)
        {
            belnelix_classsave_function sf = new belnelix_classsave_function();
            sf.initfrombyte(con);

            bool ret = true;

            int index = sf.find("title", 0);
            if (index == -1)
            {
                title = "";
            }
            else
            {
                title = System.Text.Encoding.GetEncoding(936).GetString(sf.savelist[index].con);
            }

            index = sf.find("poeminfo", 0);
            if (index == -1)
            {
                poeminfo = "";
            }
            else
            {
                poeminfo = System.Text.Encoding.GetEncoding(936).GetString(sf.savelist[index].con);
            }

            index = sf.find("author", 0);
            if (index == -1)
            {
                author = "";
            }
            else
            {
                author = System.Text.Encoding.GetEncoding(936).GetString(sf.savelist[index].con);
            }

            index = sf.find("poemcontent", 0);
            if (index == -1)
            {
                poemcontent = "";
            }
            else
            {
                poemcontent = System.Text.Encoding.GetEncoding(936).GetString(sf.savelist[index].con);
            }
            // Normalizes the text after loading: each <br/> becomes a CRLF line break and every
            // ASCII space and full-width space (U+3000) is removed, so calling madetobyte
            // afterwards writes the cleaned text.
            poemcontent = poemcontent.Replace("<br/>", "\r\n");
            poemcontent = poemcontent.Replace(" ", "");
            poemcontent = poemcontent.Replace("　", "");
            index = sf.find("poemtime", 0);
            if (index == -1)
            {
                poemtime = "";
            }
            else
            {
                poemtime = System.Text.Encoding.GetEncoding(936).GetString(sf.savelist[index].con);
            }
            index = sf.find("personchange", 0);
            if (index == -1)
            {
                personchange = 0;
            }
            else
            {
                personchange = System.BitConverter.ToInt32(sf.savelist[index].con, 0);
            }
            index = sf.find("id", 0);
            if (index == -1)
            {
                ret = false;
            }
            else
            {
                 id = System.BitConverter.ToInt32(sf.savelist[index].con, 0);
            }            
            return ret;
        }
        //获取句子
        public string get_sentence(string name)
        {
            string ret="";
            // Splits on the Chinese full stop, question mark and exclamation mark, which Split
            // drops, and returns the first piece containing name with 。 appended whatever its real
            // ending was; for 白日依山尽，黄河入海流？ and name 黄河 the result is 白日依山尽，黄河入海流。. An empty name
            // matches the first piece, and no match gives an empty string.
            string[] strarr = poemcontent.Split(new char[] { '。', '？', '！' });
            foreach (string allsentence in strarr)
            {
                if (allsentence.IndexOf(name) >= 0)
                {
                    return allsentence + "。";
                }
            }
            return ret;
        }
        //返回HTML格式的诗词
        public string gethtmlshow(string word)
        {
            // Declares the page charset as gbk, adds <br/> after each newline and, when word is
            // non-empty, wraps every occurrence of it in a blue font tag; a null word throws
            // inside the try and the method returns the text program error instead of HTML.
            try
            {
                System.Text.StringBuilder html = new System.Text.StringBuilder(1024);
                html.Append("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html;charset=gbk\"></head><body>\r\n");
                html.Append(string.Format("<h1><B><font size=\"5\">{0}</font></B></h1>\r\n", title));
                html.AppendFormat("{0}·{1}<br/><br/>", poemtime, author);
                if (word.Length > 0)
                {
                    html.AppendFormat("{0}\r\n", poemcontent.Replace("\n", "\n<br/>").Replace(word, string.Format("<font color=\"blue\">{0}</font>", word)));
                }
                else
                {
                    html.AppendFormat("{0}\r\n", poemcontent.Replace("\n", "\n<br/>"));
                }
                html.Append("</body></html>");
                return html.ToString();
            }
            catch
            {
                return "program error";
            }        
        }        
    }
    //打包存储作者下每一首诗
    ///<summary> 
    /// 某个诗人的诗
    ///</summary>
    public class poemperson
    {
        /// <summary>
        /// Must equal the author field of every poem in poemlist, because add refuses any poem
        /// whose author differs.
        /// </summary>
        public string personname = "";//诗人
        public List<singlepoem> poemlist = new List<singlepoem>();//所有的诗
        /// <summary>
        /// Writes every poem's own bytes as a repeated poemlist entry, then the name, so init can
        /// recover the poems in order by searching again from just past the previous hit.
        /// </summary>
        public byte[] madetobyte()
        {
            belnelix_classsave_function sf = new belnelix_classsave_function();
            for (int i = 0; i < poemlist.Count; i++)
            {
                sf.addsingle("poemlist", poemlist[i].madetobyte());
            }
            sf.addsingle("personname",System.Text.Encoding.GetEncoding(936).GetBytes(personname));

            return sf.makebyte();
        }
        /// <summary>
        /// Clears the list before loading, then walks every poemlist entry by restarting find one
        /// past the last index; poems whose init fails for lack of an id are skipped, and the
        /// method returns true regardless.
        /// </summary>
        public bool init(byte[] con)
        {
            bool ret = true;
            belnelix_classsave_function sf = new belnelix_classsave_function();
            sf.initfrombyte(con);

            int startindex = 0;
            poemlist.Clear();
            int index = sf.find("poemlist", startindex);
            while (index >= 0)
            {
                singlepoem ss = new singlepoem();
                if (ss.init(sf.savelist[index].con))
                {
                    poemlist.Add(ss);
                }
                startindex = index + 1;
                index = sf.find("poemlist", startindex);
            }
            index = sf.find("personname", 0);
            if (index == -1)
            {
                personname = "";
            }
            else
            {
                personname = System.Text.Encoding.GetEncoding(936).GetString(sf.savelist[index].con);
            }
            return ret;
        }
        /// <summary>
        /// Rejects a poem by another author and a second poem with the same title, compared as
        /// exact strings, so titles stay unique per author.
        /// </summary>
        public bool add(singlepoem addsingle)
        {//添加到链表
            if (addsingle.author != personname) return false;
            foreach (singlepoem t in poemlist)
            {
                if (t.title == addsingle.title) return false;//已经存在
            }
            poemlist.Add(addsingle);
            return true;
        }
    }
    ///<summary> 
    /// 所有的年代
    ///</summary>
    public class poemtimelist
    {
        public string poemtime = "";
        public List<poemperson> timelist = new List<poemperson>();//时间内所有的诗人
        /// <summary>
        /// Serializes every author as a repeated timelist entry followed by the era name, the same
        /// layout poemperson uses one level down.
        /// </summary>
        public byte[] madetobyte()
        {
            belnelix_classsave_function sf = new belnelix_classsave_function();
            for (int i = 0; i < timelist.Count; i++)
            {
                sf.addsingle("timelist", timelist[i].madetobyte());
            }
            sf.addsingle("poemtime", System.Text.Encoding.GetEncoding(936).GetBytes(poemtime));

            return sf.makebyte();
        }
        /// <summary>
        /// Rebuilds the authors in stored order; none are skipped, since poemperson.init always
        /// returns true, and the result is true even when the era name is missing.
        /// </summary>
        public bool init(byte[] con)
        {
            bool ret = true;
            belnelix_classsave_function sf = new belnelix_classsave_function();
            sf.initfrombyte(con);

            int startindex = 0;
            timelist.Clear();
            int index = sf.find("timelist", startindex);
            while (index >= 0)
            {
                poemperson person = new poemperson();
                if (person.init(sf.savelist[index].con))
                {
                    timelist.Add(person);
                }
                startindex = index + 1;
                index = sf.find("timelist", startindex);
            }
            index = sf.find("poemtime", 0);
            if (index == -1)
            {
                poemtime = "";
            }
            else
            {
                poemtime = System.Text.Encoding.GetEncoding(936).GetString(sf.savelist[index].con);
            }
            return ret;
        }
        /// <summary>
        /// Hands the poem to the first author with a matching name and returns that author's
        /// answer; otherwise it creates an author named after the poem's own author, which cannot
        /// be refused, and returns true. The poem's poemtime is not compared with this era.
        /// </summary>
        public bool add(singlepoem addsingle)
        {
            //先判断诗人存在
            foreach (poemperson t in timelist)
            {
                if (t.personname == addsingle.author)
                {
                    return t.add(addsingle);
                }
            }
            //添加回去
            poemperson newperson = new poemperson();
            newperson.personname = addsingle.author;
            newperson.add(addsingle);
            timelist.Add(newperson);
            return true;
        }
        /// <summary>
        /// Returns the first author with exactly this name, or null; poemlist.add calls it on every
        /// era to find where an author already sits.
        /// </summary>
        public poemperson getpoemperson(string author)
        {
            foreach (poemperson t in timelist)
            {
                if (t.personname == author) return t;
            }
            return null;
        }
    }
    
    ///<summary> 
    /// 所有诗词
    ///</summary>
    public class poemlist
    {        
        /// <summary>
        /// Next id to hand out, saved and loaded with the tree so numbering continues after a
        /// reload; it advances only when a poem is really added.
        /// </summary>
        int maxid = 0;
          
        public List<poemtimelist> list = new List<poemtimelist>();//时间段
        /// <summary>
        /// Flat view of every poem, filled by init in era, author, poem order; getcontainname
        /// searches only this list, and add does not append to it.
        /// </summary>
        public List<singlepoem> templist = new List<singlepoem>();
        public byte[] madetobyte()
        {
            belnelix_classsave_function sf = new belnelix_classsave_function();
            for (int i = 0; i < list.Count; i++)
            {
                sf.addsingle("list", list[i].madetobyte());
            }
            sf.addsingle("maxid", System.BitConverter.GetBytes(maxid));

            return sf.makebyte();
        }
        /// <summary>
        /// Loads every era, then flattens the tree into templist; it returns false when maxid is
        /// missing, but the eras stay loaded and maxid keeps its previous value.
        /// </summary>
        public bool init(byte[] con)
        {
            bool ret = true;
            belnelix_classsave_function sf = new belnelix_classsave_function();
            sf.initfrombyte(con);

            int startindex = 0;
            list.Clear();
            int index = sf.find("list", startindex);
            while (index >= 0)
            {
                poemtimelist ss = new poemtimelist();
                if (ss.init(sf.savelist[index].con))
                {
                    list.Add(ss);
                }
                startindex = index + 1;
                index = sf.find("list", startindex);
            }
            foreach (poemtimelist timelist in list)
            {
                foreach (poemperson personlist in timelist.timelist)
                {
                    foreach (singlepoem onepoem in personlist.poemlist)
                    {
                        templist.Add(onepoem);
                    }
                }
            }
            index = sf.find("maxid", 0);
            if (index == -1)
            {
                ret = false;
            }
            else
            {
                maxid = System.BitConverter.ToInt32(sf.savelist[index].con, 0);
            }

            return ret;
        }
        /// <summary>
        /// Returns false only when reading the file yields null; init's result is ignored, so a
        /// file without maxid still reports success.
        /// </summary>
        public bool loadfromfile_Compress(string filename)
        {
            byte[] con = belnelix_classsave_function.loadtofile_Compress(filename);
            if (con == null) return false;
            init(con);
            return true;
        }
        public bool savetofile_Compress(string filename)
        {
            // Packs the whole tree with madetobyte and returns whatever savefile_Compress reports.
            bool ret=belnelix_classsave_function.savefile_Compress(filename, madetobyte(),1);
            return ret;
        }
        /// <summary>
        /// The author is looked up in every era first, so a poem joins its author's existing entry
        /// even when its poemtime names another era; next it joins an era with the same poemtime,
        /// and only then creates a new era. Ids come from maxid++: with maxid 7 the poem gets id 7
        /// and maxid becomes 8, while a poem refused for a duplicate title keeps its id and uses up
        /// no number.
        /// </summary>
        public bool add(singlepoem addsingle)
        {
            //先根据作者查找，再根据年代查找，都没有则新建年代
            foreach (poemtimelist t in list)
            {
                poemperson person=t.getpoemperson(addsingle.author);
                if (person != null)
                {
                    if (person.add(addsingle))
                    {
                        addsingle.id = maxid++;
                        return true;
                    }
                    else
                        return false;
                }
            }
            foreach (poemtimelist t in list)
            {
                if (t.poemtime == addsingle.poemtime)
                {
                    // No era holds this author at this point, so this call creates a new author in
                    // the era and succeeds.
                    if (t.add(addsingle))
                    {
                        addsingle.id = maxid++;
                        return true;
                    }
                    else
                        return false;
                }
            }
            //没有找到，需要插入
             poemtimelist newtimeitem = new poemtimelist();
            newtimeitem.poemtime = addsingle.poemtime;
            newtimeitem.add(addsingle);
            // newtimeitem.add cannot fail on a new era, so this path always assigns an id.
            addsingle.id = maxid++;
            list.Add(newtimeitem);


            return true;
        }

        //提取所有包含这个名字的诗词
        public List<singlepoem> getcontainname(string name)
        {
            List<singlepoem> retlist = new List<singlepoem>();
            // Single-character names give an empty list; an empty name matches every poem in
            // templist, because IndexOf with an empty string returns 0, and a null name throws.
            if (name.Length == 1) return retlist;
            foreach (singlepoem onepoem in templist)
            {
                if (onepoem.poemcontent.IndexOf(name) >= 0)
                {
                    retlist.Add(onepoem);
                }
            }
            return retlist;
        }
        //获取第一级列表
        public List<string> getlevel0list()
        {
            // Era names in list order.
            List<string> retlist = new List<string>();
            foreach (poemtimelist t in list)
            {
                retlist.Add(t.poemtime);
            }
            return retlist;
        }
        //获取第二个级列表
        public List<string> getlevel1list(string level0name)
        {
            // Only the first era with this name is read, because of the break.
            List<string> retlist = new List<string>();
            foreach (poemtimelist timelist in list)
            {
                if (timelist.poemtime == level0name)
                {
                    foreach (poemperson person in timelist.timelist)
                    {
                        retlist.Add(person.personname);
                    }
                    break;
                }
            }
            return retlist;
        }
        //获取第三个级列表
        public List<string> getlevel2list(string level0name, string level1name)
        {
            // Titles of one author's poems, stopping at the first matching era and the first
            // matching author.
            List<string> retlist = new List<string>();
            foreach (poemtimelist timelist in list)
            {
                if (timelist.poemtime == level0name)
                {
                    foreach (poemperson person in timelist.timelist)
                    {
                        if (person.personname == level1name)
                        {
                            foreach (singlepoem single in person.poemlist)
                            {
                                retlist.Add(single.title);
                            }
                            break;
                        }
                    }
                    break;
                }
            }
            return retlist;
        }
        //获取第三个级列表
        public List<singlepoem> getlevel2list_2(string level0name, string level1name)
        {
            // Same lookup as getlevel2list but returns the poem objects themselves, so changes
            // made to them change the stored tree.
            List<singlepoem> retlist = new List<singlepoem>();
            foreach (poemtimelist timelist in list)
            {
                if (timelist.poemtime == level0name)
                {
                    foreach (poemperson person in timelist.timelist)
                    {
                        if (person.personname == level1name)
                        {
                            foreach (singlepoem single in person.poemlist)
                            {
                                retlist.Add(single);
                            }
                            break;
                        }
                    }
                    break;
                }
            }
            return retlist;
        }

        //获取诗词
        public singlepoem getsingle(string level0name, string level1name, string poemtitle)
        {
            // Unlike the getlevel methods, this scans every era and author with the given names
            // without breaking, and returns the first poem whose title matches, or null.
            foreach (poemtimelist timelist in list)
            {
                if (timelist.poemtime == level0name)
                {
                    foreach (poemperson person in timelist.timelist)
                    {
                        if (person.personname == level1name)
                        {
                            foreach (singlepoem single in person.poemlist)
                            {
                                if (single.title == poemtitle)
                                {
                                    return single;
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Adds an era with no authors, or returns false when an era with that name already exists.
        /// </summary>
        public bool addpoemtime(string poemtime)
        {
            foreach (poemtimelist timelist in list)
            {
                if (timelist.poemtime == poemtime) return false;
            }
            poemtimelist newtimeitem = new poemtimelist();
            newtimeitem.poemtime = poemtime;
            list.Add(newtimeitem);
            return true;
        }
        //添加新作者（不能有跟随的诗词）
        public bool addpoemauthor(string poemtime,string author)
        {
            // Only the first era with the given name is used; the result is false when no such era
            // exists or it already has this author, and a new author starts with no poems.
            foreach (poemtimelist timelist in list)
            {
                if (timelist.poemtime == poemtime)
                {
                    foreach (poemperson person in timelist.timelist)
                    {
                        if (person.personname == author)
                        {
                            return false;//已经存在
                        }
                    }
                    poemperson newperson = new poemperson();
                    newperson.personname = author;
                    timelist.timelist.Add(newperson);
                    return true;
                }
            }
            return false;
        }
        //删除作者
        public bool delpoemauthor(string poemtime, string author)
        {
            // Removing an author also removes all of that author's poems from the tree, and maxid
            // is left unchanged.
            foreach (poemtimelist timelist in list)
            {
                if (timelist.poemtime == poemtime)
                {
                    foreach (poemperson person in timelist.timelist)
                    {
                        if (person.personname == author)
                        {
                            // Returning right after Remove matters, because continuing the foreach
                            // over the list just changed would throw InvalidOperationException.
                            timelist.timelist.Remove(person);
                            return true;
                        }
                    }
                }
            }
            return false;
        }
    }
}
