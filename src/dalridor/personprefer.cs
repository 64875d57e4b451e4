using System;

namespace dalridor
{
    /// <summary>
    /// 个性化偏好 数据结构
    /// </summary>
    class personprefer
    {
        /// <summary>
        /// 是否使用
        /// </summary>
        public bool use = false;

        /// <summary>
        /// 偏好名（UI显示）
        /// </summary>
        public string prefername = "";

        /// <summary>
        /// 偏好类型，会决定给哪些成员变量赋值
        /// 1:单个名字 字数限定
        /// 2:汉字限定
        /// 3:是否包含诗句限定
        /// </summary>
        public int style = 0;

        /// <summary>
        /// 操作类型
        /// 可以有必须、包含、排除、不包含等对应有哪些不完全属性
        /// 等限定方式，具体值有不同的涵义
        /// </summary>
        public int operatestyle = 0;

        /// <summary>
        /// 附加信息 常规限定汉字
        /// </summary>
        public string info1 = "";

        /// <summary>
        /// 附加信息 代表性限定汉字 比如三才汉字等
        /// </summary>
        public string info2 = "";

        /// <summary>
        /// 判断指定名字是否符合 单个偏好
        /// </summary>
        /// <param name="singlename">单个名字 名字+评价</param>
        /// <param name="localdict">字典</param>
        /// <returns></returns>
        public bool personlike(babygetname.selectname singlename,babygetname.dictlist localdict)
        {
            // A disabled preference never matches. getlike also skips disabled entries, so they
            // add nothing to the count either way.
            if (use == false) return false;//没启用的
            //判断是否隐藏 不符合条件 隐藏 IsShow=false;
            if (style == 1)
                #region 可用的
            {
                //个性化取名的主要是用来 简单的过滤，主要还是用在手动取名中，自动化取名
                //还不放开使用了 可能用的不多，或者根本没用,为以后扩充做准备
                if (operatestyle == 1)
                {
                    // Operatestyle 1 accepts only names of exactly one character.
                    if (singlename.name.Length == 1)
                        return true;
                }
                else if (operatestyle == 2)
                {
                    if (singlename.name.Length ==2)
                    {
                        // Operatestyle 2 accepts two-character names whose two characters are the
                        // same, such as "AA". "AB" fails.
                        if (singlename.name[0] == singlename.name[1])
                            return true;
                    }
                }
                else
                {
                    // Every other operatestyle value, including 0 and 3, falls here. It accepts
                    // two-character names whose two characters differ.
                    if (singlename.name.Length ==2)
                    {
                        if (singlename.name[0] != singlename.name[1])
                            return true;
                    }
                }
            }
            #endregion
            #region 可用的
            else if (style == 2)
            {
                if (operatestyle == 1)
                {
                    // Info1 is a set of single characters. One shared character is enough to
                    // match, and an empty info1 never matches.
                    foreach (char ch in info1)
                    {
                        if (singlename.name.IndexOf(ch) >= 0)
                        {
                            return true;
                        }
                    }
                }
            }
            #endregion
            #region m不开放的
            else if (style == 3)
            {
                if (operatestyle == 1)
                {
                    if(singlename.havepoem!=0)
                    {
                        return true;
                    }
                }
            }
            #endregion
            // An unknown style, or an operatestyle with no branch, gives false.
            return false;
        }
    }
}
