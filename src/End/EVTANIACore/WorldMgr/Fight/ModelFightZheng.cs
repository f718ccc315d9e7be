/*
 * Keeps per-general fight positions keyed by general id, plus the attacking and defending member
 * lists. InitData builds entries from nested ArrayList rows. InitDataPV resets everything and
 * rebuilds from string-array rows. ChangeZhengHeadInfo flattens the dictionary back into
 * string-array rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using End.EVTANIACore.Model;

namespace End.EVTANIACore.WorldMgr.Fight
{

	public class ModelFightZheng
	{
		
		public Dictionary<long, VoFightZheng> dic = new Dictionary<long, VoFightZheng>();
		
		public List<VoFightMember> attackList = new List<VoFightMember>();
		
		public List<VoFightMember> deAttackList = new List<VoFightMember>();
		
		/// <summary>
		/// Each element of list must be an ArrayList row that VoFightZheng.InitDataNormal can read;
		/// anything else throws InvalidCastException.
		/// </summary>
		public void InitData(ArrayList list)
		{
			for (int i = -1; ++i < list.Count; )
			{
				ArrayList arr = (ArrayList)list[i];
				VoFightZheng vo = new VoFightZheng();
				vo.InitDataNormal(arr);
				// A repeated generalId replaces the earlier entry, so the last row for an id wins
				// and Add never throws on duplicates.
				if (dic.ContainsKey(vo.generalId))
					dic.Remove(vo.generalId);
				dic.Add(vo.generalId, vo);
				InitZheng(vo);
			}
		}
		
		public void InitZheng(VoFightZheng vo)
		{
			
		}
		
		public ArrayList ChangeZhengHeadInfo()
		{
			ArrayList arr = new ArrayList();
			foreach(KeyValuePair<long, VoFightZheng> dicObj in dic)
			{
				// Row layout: direct, name (the system id for NPC_ZHU_JIANG generals, otherwise
				// userName), type, id, system id, country, max hp, level, hp, and a fixed "0" as
				// the last field.
				var head = new string[]{dicObj.Value.direct.ToString(), dicObj.Value.generalType== EnumFightObjType.NPC_ZHU_JIANG ? (dicObj.Value.generalSysId.ToString()): dicObj.Value.userName, 
					dicObj.Value.generalType.ToString(), dicObj.Value.generalId.ToString(), dicObj.Value.generalSysId.ToString(), dicObj.Value.country.ToString(), 
					dicObj.Value.hpMax.ToString(), dicObj.Value.level.ToString(), dicObj.Value.hp.ToString(), "0"};
				arr.Add(head);				
			}
			return arr;
		}
		
		/// <summary>
		/// A null or empty data leaves three fresh, empty containers, so callers never see the
		/// previous fight's members.
		/// </summary>
		public void InitDataPV(ArrayList data)
		{
			dic = new Dictionary<long, VoFightZheng>();
			attackList = new List<VoFightMember>();
			deAttackList = new List<VoFightMember>();
			if (data == null || data.Count == 0)
			{
				dic = new Dictionary<long, VoFightZheng>();
				attackList = new List<VoFightMember>();
				deAttackList = new List<VoFightMember>();
				return;
			}
			bool isFirstInit = false;
			// dic was replaced with an empty dictionary a few lines up, so this is true on every
			// call that gets here.
			if (dic == null || dic.Count == 0)
				isFirstInit = true;
			for (int i = -1; ++i < data.Count; )
			{
				string[] arr = (string[])data[i];
				string direct = arr[0];
				// A row goes to attackList only when its direct text equals
				// EnumFightDirect.ATTACK's text; every other value goes to deAttackList.
				List<VoFightMember> list = ((direct == EnumFightDirect.ATTACK.ToString()) ? attackList : deAttackList);
				
				VoFightMember bo = new VoFightMember(arr);
				list.Add(bo);
				if (isFirstInit)
				{
					VoFightZheng vo = new VoFightZheng();
					vo.generalId = bo.generalGUId;
					vo.direct = Convert.ToInt32(direct);
					vo.generalType = bo.type;
					// zheng is the row's index across the whole data list, not its index within
					// its own side; the third row is 2 whichever side it is on.
					vo.zheng = i;
					if (dic.ContainsKey(vo.generalId))
						dic.Remove(vo.generalId);
					dic.Add(vo.generalId, vo);
				}
			}
		}
	}
}
