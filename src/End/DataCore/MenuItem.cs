/*
 * A menu tree node: each item holds text fields and an optional list of child items of the same
 * type.
 */
using System.Collections.Generic;

namespace End.DataCore
{
    /// <summary>
    /// 菜单节点
    /// </summary>
    public class MenuItem
    {
        public string resid;
        public string text;
        public string param;
        public string alias;
        public List<MenuItem> submenu;
    }
}
