using System.Collections;

namespace End.EVTANIACore.ResService
{
    public static class GMUtil
    {
        /// <summary>
        /// 按分隔符依次拆分并嵌套：",_" 得到列表的列表，"_" 得到一层列表
        /// </summary>
        public static ArrayList SplicObj(string text, string separators)
        {
            ArrayList list = new ArrayList();
            foreach (string s in text.Split(separators[0]))
            {
                list.Add(separators.Length > 1 ? (object)SplicObj(s, separators.Substring(1)) : s);
            }
            return list;
        }
    }
}
