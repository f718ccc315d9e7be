/*
 * Builds the navigation tree from the function table. GetAllMenu loads the rows that are not
 * deleted, ordered by SortID, and collects the codes of menu-type rows plus every code on their
 * dot-separated RecursiveValue paths. BuildOne then walks down from the root id "0", attaching
 * child rows of type menu whose code was collected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using End.DataCore.ModelBase;
using System.Collections;

namespace End.DataCore
{
    /// <summary>
    /// 系统菜单构建器
    /// </summary> 
    public class MenuBuilder
    {
        /// <summary>
        /// 需要出现在菜单中的节点
        /// </summary>
        private ArrayList needParentCode = new ArrayList();
        protected DataTable funcs = new DataTable();

        /// <summary>
        /// 获取菜单功能
        /// </summary>
        /// <returns></returns>
        protected virtual DataTable GetFunctions()
        {
             DataTable dt=  new DataTable();
             // A separate session is created and disposed, so the query neither uses nor keeps
             // open the cached MainServer session.
             using (IDbAction action = DbSessionFactory.CreateDbSession())
             {
                dt = action.ExecuteQuery("Select * from base_function where IsDeleted=0 order by SortID",null);
             }
            return dt;
        }

        /// <summary>
        /// 构建菜单
        /// </summary>
        /// <returns>菜单</returns>
        public MenuItem GetAllMenu()
        {
            MenuItem menu = new MenuItem();
            menu.resid = "0";
            menu.text = "根节点";

            funcs = GetFunctions();
            if (funcs == null)
            {
                return menu;
            }

            foreach (DataRow row in funcs.Rows)
            {
                if (String.Compare(row["FType"].ToString(), "menu", true) == 0)
                {
                    // Example: a menu row with Code C3 and RecursiveValue "C1.C2" adds C3, C1 and
                    // C2, so its ancestors are kept in the tree.
                    needParentCode.Add(row["Code"].ToString());
                    //更新需要处理的Parent
                    if (!String.IsNullOrEmpty(row["RecursiveValue"].ToString()))
                    {
                        string[] pList = row["RecursiveValue"].ToString().Split(new char[] {'.'});
                        for (int i = 0; i < pList.Length; i++)
                        {
                            needParentCode.Add(pList[i]);
                        }

                    }
                }
            }

            BuildOne(funcs, menu);
            return menu;
        }


        /// <summary>
        /// 构建系统菜单，户托将数据库中所有菜单信息都生成到菜单中
        /// 子菜单按照排序号进行排序。
        /// </summary>
        /// <param name="source">数据源</param>
        /// <param name="menu">构建的菜单信息</param>
        public void BuildOne(DataTable source, MenuItem menu)
        {
            //如果父项为空，什么也不做
            if (menu == null || String.IsNullOrEmpty(menu.resid)) return;

            // Children keep table order, which is SortID order from the query.
            DataRow[] children = source.Select("ParentID = '" + menu.resid + "'");

            foreach (DataRow child in children)
            {
                // The "as string" cast yields null for DBNull, which never equals "menu", so such
                // rows are skipped.
                if (String.Compare(child["FType"] as string, "menu", true) != 0) continue;

                MenuItem cmenu = new MenuItem();
                if (needParentCode.Contains(child["Code"].ToString()))
                {
                    cmenu.text = child["Title"] as string;
                    cmenu.resid = child["ID"].ToString();
                    cmenu.param = child["Url"] as string;
                    cmenu.alias = child["Title"] as string;

                    if (menu.submenu == null){menu.submenu = new List<MenuItem>();}
                    menu.submenu.Add(cmenu);
                }

                // A child whose code was not collected is not attached and its resid stays empty,
                // so this call returns at once and drops that child's whole subtree.
                BuildOne(source, cmenu);
            }
        }
    }
}
