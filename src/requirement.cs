/*
 * Holds one filter rule for candidate names. style picks what is tested (0 the whole name, 1 its
 * first character, 2 its second character), operatestyle picks the test, and require_info1 and
 * require_info2 are the test's parameters. selectname applies the rule to a selectname record and
 * returns whether the name passes. Any style or operatestyle value without a branch lets the name
 * pass. madetobyte stores the six fields as named entries through belnelix_classsave_function,
 * with text encoded in code page 936, and init reads them back from such bytes. userequire is
 * saved and restored, but selectname does not read it.
 */
using System;using dalridor;using System.Collections.Generic;using System.Text;using System.IO;using System.Text.RegularExpressions;using System.Threading;namespace babygetname{public class requirement{public bool userequire=true;public string requirename="";public int style=0;public int operatestyle=0;public string require_info1="";public string require_info2="";public byte[] madetobyte(){belnelix_classsave_function getbyte = new belnelix_classsave_function();getbyte.addsingle("userequire", BitConverter.GetBytes(userequire));getbyte.addsingle("requirename", System.Text.Encoding.GetEncoding(936).GetBytes(requirename));getbyte.addsingle("style", BitConverter.GetBytes(style));getbyte.addsingle("operatestyle", BitConverter.GetBytes(operatestyle));getbyte.addsingle("require_info1", System.Text.Encoding.GetEncoding(936).GetBytes(require_info1));getbyte.addsingle("require_info2", System.Text.Encoding.GetEncoding(936).GetBytes(require_info2));return getbyte.makebyte();}

        /// <summary>
        /// Every entry found overwrites its field. A missing userequire, requirename, style or
        /// operatestyle leaves that field as it was and makes the result false, yet loading goes
        /// on; a missing require_info1 or require_info2 resets that field to "" without affecting
        /// the result.
        /// </summary>
        public bool init(byte[] con){belnelix_classsave_function save = new belnelix_classsave_function();save.initfrombyte(con);bool ret = true;int pos = save.find("userequire", 0);if (pos == -1){ret = false;}else{userequire = BitConverter.ToBoolean(save.savelist[pos].con, 0);}pos = save.find("requirename", 0);if (pos == -1){ret = false;}else{requirename = System.Text.Encoding.GetEncoding(936).GetString(save.savelist[pos].con);}pos = save.find("style", 0);if (pos == -1){ret = false;}else{style = BitConverter.ToInt32(save.savelist[pos].con, 0);}pos = save.find("operatestyle", 0);if (pos == -1){ret = false;}else{operatestyle = BitConverter.ToInt32(save.savelist[pos].con, 0);}pos = save.find("require_info1", 0);if (pos == -1){require_info1 = "";}else{require_info1 = System.Text.Encoding.GetEncoding(936).GetString(save.savelist[pos].con);}pos = save.find("require_info2", 0);if (pos == -1){require_info2 = "";}else{require_info2 = System.Text.Encoding.GetEncoding(936).GetString(save.savelist[pos].con);}return ret;}

        /// <summary>
        /// Several branches only reject: they return false when the check fails and otherwise fall
        /// through to the final return true. Others return their verdict directly. changesound is
        /// used only by operatestyle 15 and 24.
        /// </summary>
        public bool selectname(selectname singlename, dictlist localdict, soundlist changesound)
        {
            if (style == 0)
            {
                if (operatestyle <= 3)
                {
                    // Codes 0 to 3, and any negative code, require namestyle to equal the code
                    // itself.
                    if (operatestyle != singlename.namestyle) return false;
                }
                else if (operatestyle == 4)
                {
                    if (singlename.havebless != 5) return false;
                }
                else if (operatestyle == 5)
                {
                    // An empty require_info1 accepts any nonzero havepoem. The one-character
                    // marker tested next accepts havepoem 1 or 2, and any other text accepts 3 or
                    // more.
                    if (require_info1 == "")
                    {
                        if (singlename.havepoem == 0) return false;
                    }
                    else if (require_info1 == "古")
                    {
                        if (singlename.havepoem != 1 && singlename.havepoem != 2) return false;
                    }
                    else
                    {
                        if (singlename.havepoem < 3) return false;
                    }
                }
                else if (operatestyle == 6)
                {
                    if (singlename.badinfluenceinfo != 0) return false;
                }
                else if (operatestyle >= 7 && operatestyle <= 12)
                {
                    // Codes 7 to 12 map to checkpublicity arguments 1 to 6; for example, 9 checks
                    // 3.
                    if (!singlename.checkpublicity(operatestyle - 6)) return false;
                }
                else if (operatestyle == 13)
                {
                    // Passes if any character of the name appears in require_info1; code 22 is the
                    // reverse of this check.
                    foreach(char v in singlename.name)
                    {
                        if (require_info1.IndexOf(v) >= 0)
                        {
                            return true;
                        }
                    }
                    return false;
                }
                else if (operatestyle == 14 || operatestyle == 15)
                {
                    // namesound is a comma-separated list. Code 14 compares each sound as stored
                    // with the list in require_info1; code 15 first converts it with
                    // outwithoutshendaio and compares with require_info2. One match in either case
                    // is enough.
                    string[] sounds = singlename.namesound.Split(',');
                    string[] require_sounds = null;
                    if (operatestyle == 14)
                    {
                        require_sounds=require_info1.Split(',');
                    }
                    else
                    {
                        require_sounds = require_info2.Split(',');
                    }
                    foreach (string v in sounds)
                    {
                        // Empty items, such as the one after a trailing comma, are skipped so they
                        // cannot match an empty requirement entry.
                        if (v == "") continue;
                        string sound = v;
                        if (operatestyle == 15) sound = changesound.outwithoutshendaio(v);
                        foreach (string rv in require_sounds)
                        {
                            if (sound == rv)
                            {
                                return true;
                            }
                        }
                    }
                    return false;
                }
                else if (operatestyle == 16)
                {
                    // Passes if any character of require_info1 appears in namebusou. Codes 17 and
                    // 25 reject on the same condition and are identical to each other.
                    foreach (char v in require_info1)
                    {
                        if (singlename.namebusou.IndexOf(v) >= 0)
                        {
                            return true;
                        }
                    }
                    return false;
                }
                else if (operatestyle == 17)
                {
                    foreach (char v in require_info1)
                    {
                        if (singlename.namebusou.IndexOf(v) >= 0)
                        {
                            return false;
                        }
                    }
                    return true;
                }
                else if (operatestyle == 18)
                {
                    // Codes 18 to 21 each reject one group of namelevel values: 1–2, 3–4, 5–7 and
                    // 8–10 in turn. Any other level passes.
                    if (singlename.namelevel == 1 || singlename.namelevel == 2)
                    {
                        return false;
                    }
                    return true;
                }
                else if (operatestyle == 19)
                {
                    if (singlename.namelevel == 3 || singlename.namelevel == 4)
                    {
                        return false;
                    }
                    return true;
                }
                else if (operatestyle == 20)
                {
                    if (singlename.namelevel == 5 || singlename.namelevel == 6 || singlename.namelevel == 7)
                    {
                        return false;
                    }
                    return true;
                }
                else if (operatestyle == 21)
                {
                    if (singlename.namelevel == 8 || singlename.namelevel == 9 || singlename.namelevel == 10)
                    {
                        return false;
                    }
                    return true;
                }
                else if (operatestyle == 22)
                {
                    foreach (char v in singlename.name)
                    {
                        if (require_info1.IndexOf(v) >= 0)
                        {
                            return false;
                        }
                    }
                    return true;
                }
                else if (operatestyle == 23 || operatestyle == 24)
                {
                    // The reverse of codes 14 and 15: a single matching sound rejects the name.
                    string[] sounds = singlename.namesound.Split(',');
                    string[] require_sounds = null;
                    if (operatestyle == 23)
                    {
                        require_sounds = require_info1.Split(',');
                    }
                    else
                    {
                        require_sounds = require_info2.Split(',');
                    }
                    foreach (string v in sounds)
                    {
                        if (v == "") continue;
                        string sound = v;
                        if (operatestyle == 24) sound = changesound.outwithoutshendaio(v);
                        foreach (string rv in require_sounds)
                        {
                            if (sound == rv)
                            {
                                return false;
                            }
                        }
                    }
                    return true;
                }
                else if (operatestyle == 25)
                {
                    foreach (char v in require_info1)
                    {
                        if (singlename.namebusou.IndexOf(v) >= 0)
                        {
                            return false;
                        }
                    }
                    return true;
                }
                else if (operatestyle == 26)
                {
                    // Code 26 passes only namesex 0, while codes 29, 30 and 31 each reject a
                    // single value: 0, 1 and 2 respectively.
                    if (singlename.namesex == 0)
                    {
                        return true;
                    }
                    return false;
                }
                else if (operatestyle == 27)
                {
                    if (singlename.haveweakness == 1)
                    {
                        return false;
                    }
                    return true;
                }
                else if (operatestyle == 28)
                {
                    // An empty name makes the index -1, which throws; the catch turns that into a
                    // rejection.
                    try
                    {
                        char lastchar = singlename.name[singlename.name.Length - 1];
                        if (require_info1.IndexOf(lastchar) >= 0)
                        {
                            return true;
                        }
                        return false;
                    }
                    catch
                    {
                        return false;
                    }
                }
                else if (operatestyle == 29)
                {
                    if (singlename.namesex == 0)
                    {
                        return false;
                    }
                    return true;
                }
                else if (operatestyle == 30)
                {
                    if (singlename.namesex == 1)
                    {
                        return false;
                    }
                    return true;
                }
                else if (operatestyle == 31)
                {
                    if (singlename.namesex == 2)
                    {
                        return false;
                    }
                    return true;
                }
                else if (operatestyle == 32)
                {
                    // A threshold that is empty or not a number falls back to 95. For example,
                    // with require_info1 "" a FractionalNumber of 90 fails and 95 passes.
                    int fraction = 95;
                    try
                    {
                        fraction = System.Convert.ToInt32(require_info1);
                    }
                    catch { fraction = 95; }

                    if (singlename.FractionalNumber < fraction)
                    {
                        return false;
                    }
                    return true;
                }
                else if (operatestyle == 33 || operatestyle == 34)
                {
                    // Code 33 sums the strokes in bihuastr and code 34 those in bihuakangxi; the
                    // lists are separated by semicolons. For example, "3;5;" sums to 8, and with
                    // require_info1 ">" and require_info2 "7" the name passes.
                    string[] bihualist = null;
                    if (operatestyle == 33)
                    {
                        bihualist = singlename.bihuastr.Split(';');
                    }
                    else
                    {
                        bihualist = singlename.bihuakangxi.Split(';');
                    }
                    int value = 0;
                    foreach (string v in bihualist)
                    {
                        try
                        {
                            // Empty or non-numeric parts add nothing; a total of 0 is rejected
                            // before comparing.
                            if (v.Length > 0) value += System.Convert.ToInt32(v);
                        }
                        catch { }
                    }
                    if (value == 0)
                    {
                        return false;
                    }
                    // Convert.ToInt32 is not guarded here, so a non-numeric require_info2 throws
                    // out of selectname.
                    int requirevalue = System.Convert.ToInt32(require_info2);
                    if (require_info1 == "=")
                    {
                        if (value == requirevalue) return true;
                        return false;
                    }
                    else if (require_info1 == ">")
                    {
                        if (value > requirevalue) return true;
                        return false;
                    }

                    // Any require_info1 other than "=" or ">" is treated as "<".
                    if (value < requirevalue) return true;
                    return false;
                }
            }
            else if (style == 1)
            {
                if (operatestyle == 0)
                {
                    // Compares the first character as a one-character string; an empty name throws
                    // here.
                    if (singlename.name[0].ToString() == require_info1)
                    {
                        return true;
                    }
                    return false;
                }
                else if (operatestyle == 1 || operatestyle == 2)
                {
                    string[] bihualist = null;
                    if (operatestyle == 1)
                    {
                        bihualist = singlename.bihuastr.Split(';');
                    }
                    else
                    {
                        bihualist = singlename.bihuakangxi.Split(';');
                    }
                    if (bihualist.Length <= 0) return false;
                    // Uses only the first stroke count, with the same "=", ">", otherwise "<" rule
                    // as codes 33 and 34.
                    int value = Convert.ToInt32(bihualist[0]);
                    if (value == 0)
                    {
                        return false;
                    }
                    int requirevalue = System.Convert.ToInt32(require_info2);
                    if (require_info1 == "=")
                    {
                        if (value == requirevalue) return true;
                        return false;
                    }
                    else if (require_info1 == ">")
                    {
                        if (value > requirevalue) return true;
                        return false;
                    }

                    if (value < requirevalue) return true;
                    return false;
                }
                else if (operatestyle == 3)
                {
                    if (singlename.namebusou.Length == 0)
                    {
                        return false;
                    }

                    // namebusou is read by position: index 0 for the first character, index 1 for
                    // the second. The name passes if that entry is one of the characters in
                    // require_info1.
                    char busou = singlename.namebusou[0];
                    foreach (char v in require_info1)
                    {
                        if (busou == v)
                        {
                            return true;
                        }
                    }
                    return false;
                }
            }
            else if (style == 2)
            {
                if (operatestyle == 0)
                {
                    // A one-character name has no second character, so it is rejected before
                    // indexing.
                    if (singlename.name.Length == 1)
                    {
                        return false;
                    }
                    
                    if (singlename.name[1].ToString() == require_info1)
                    {
                        return true;
                    }
                    return false;
                }
                else if (operatestyle == 1 || operatestyle == 2)
                {
                    string[] bihualist = null;
                    if (operatestyle == 1)
                    {
                        bihualist = singlename.bihuastr.Split(';');
                    }
                    else
                    {
                        bihualist = singlename.bihuakangxi.Split(';');
                    }
                    // At least two stroke entries are needed to read the second character's count.
                    if (bihualist.Length <= 1) return false;
                    int value = Convert.ToInt32(bihualist[1]);
                    if (value == 0)
                    {
                        return false;
                    }
                    int requirevalue = System.Convert.ToInt32(require_info2);
                    if (require_info1 == "=")
                    {
                        if (value == requirevalue) return true;
                        return false;
                    }
                    else if (require_info1 == ">")
                    {
                        if (value > requirevalue) return true;
                        return false;
                    }

                    if (value < requirevalue) return true;
                    return false;
                }
                else if (operatestyle == 3)
                {
                    if (singlename.namebusou.Length <= 1)
                    {
                        return false;
                    }

                    char busou = singlename.namebusou[1];
                    foreach (char v in require_info1)
                    {
                        if (busou == v)
                        {
                            return true;
                        }
                    }
                    return false;
                }
            }
            // Reached by style or operatestyle values with no branch and by reject-only checks
            // that found nothing wrong, so the name passes.
            return true;
        }
	}
}
