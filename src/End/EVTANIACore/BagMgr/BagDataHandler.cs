/*
 * Maintains the local bag from server messages. The init message builds a new list with one grid
 * per slot, turning non-equipment slots into VoDaoju objects built from a template id. Update
 * messages then change item counts in that list by server id. Updates never add or remove grids,
 * so new items only appear after the next init message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using End.EVTANIACore.NetService;
using End.DataCore.Log;
using End.EVTANIACore.Model;
using System.Collections;

namespace End.EVTANIACore.BagMgr
{
    public class BagDataHandler : BaseMgr,IResponseHandler
    {
        #region IResponseHandler 成员

        public void ProcessData(LoginData loginData, int type, List<object> data)
        {
            if (type == MessageType.GC_BEIBAO_INIT)
            {
                this.InitBag(loginData, type, data);
                return;
            }
            if (type == MessageType.GC_BEIBAO_UPDATE)
            {
                this.BagUpdate(loginData, type, data);
                return;
            }
        }
        /// <summary>
        /// 背包数据更新
        /// </summary>
        /// <param name="loginData"></param>
        /// <param name="type"></param>
        /// <param name="data"></param>
        private void BagUpdate(LoginData loginData, int type, List<object> data)
        {
            // data[0] is a flag, and it is removed so that the remaining elements are the item
            // entries; this modifies the caller's list. Only flag 1 is handled, and any other
            // value leaves the bag untouched.
            int updateAll = Convert.ToInt32(data[0]);
            data.RemoveAt(0);
            if (updateAll == 1)
            {
                List<VoGrid> bagList = this.GetDC().CurrentBag;
                int index = -1;
                while (++index < data.Count)
                {
                    // Each entry's first element is [server id, new count]. For example, [[5001,
                    // 3]] sets every grid with idServer 5001 to count 3. Ids that are not in the
                    // bag are skipped.
                    ArrayList newData = (ArrayList)data[index];
                    ArrayList newItemData = (ArrayList)newData[0];
                    long idServer = Convert.ToInt64(newItemData[0]);
                    foreach (VoGrid g in bagList)
                    {
                        if (g.idServer == idServer)
                        {
                            g.count = Convert.ToInt32(newItemData[1]);
                        }
                    }
                }
            }
        }
        private void InitBag(LoginData loginData, int type, List<object> data)
        {
            int index = -1;
            /**
             * 类型  int
             * 背包数据ARRay
             */
            int init = Convert.ToInt32(data[0]);
            // data[1] lists the grids, each as [server id, template id, count, attribute].
            ArrayList gdList = (ArrayList)data[1];
            List<VoGrid> bagList = new List<VoGrid>();
            while (++index < gdList.Count)
            {
                ArrayList gridData = (ArrayList)gdList[index];
                VoGrid g = new VoGrid();
                // Equipment keeps a plain VoGrid; anything else becomes a VoDaoju built from the
                // template id.
                if (Convert.ToInt32(gridData[3]) == Enum_Attribute.ZHUANGBEI)
                {
                    Console.WriteLine("装备.."+gridData[0]+":"+gridData[2]);
                }
                else
                {
                    g = new VoDaoju(Convert.ToInt32(gridData[1]));
                    Console.WriteLine("道具.."+gridData[0]+":"+gridData[2]+" "+g.strName+":"+g.id);
                }
                g.idServer = Convert.ToInt64(gridData[0]);
                g.count = Convert.ToInt32(gridData[2]);
                bagList.Add(g);
            }
            // Replaces the bag wholesale.
            this.GetDC().CurrentBag = bagList;
        }

        #endregion
    }
}
