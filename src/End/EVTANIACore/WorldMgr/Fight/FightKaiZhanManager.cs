using System.Collections;
using System.Collections.Generic;


using End.EVTANIACore.NetService;
using End.EVTANIACore.Model;
using End.EVTANIACore.ResService;
using End.DataCore.Log;

namespace End.EVTANIACore.WorldMgr.Fight
{
	public class FightKaiZhanManager
	{
		private static List<int[]> ZhengPosData;
		
		private static List<int[]> ZhengPosTargetData;
		
		static FightKaiZhanManager()
		{
			ZhengPosData = new List<int[]>();
			ZhengPosData.Add(new int[]{ 1705, 1806, 1604, 1605, 1606, 1504, 1505, 1506, 1404, 1405, 1406 });
			ZhengPosData.Add(new int[]{ 1709, 1810, 1608, 1609, 1610, 1508, 1509, 1510, 1408, 1409, 1410 });
			ZhengPosData.Add(new int[]{ 1103, 1204, 1002, 1003, 1004, 902, 903, 904, 802, 803, 804 });
			ZhengPosData.Add(new int[]{ 1107, 1208, 1006, 1007, 1008, 906, 907, 908, 806, 807, 808 });
			ZhengPosData.Add(new int[]{ 1111, 1212, 1010, 1011, 1012, 910, 911, 912, 810, 811, 812 });
			ZhengPosTargetData = new List<int[]>();
			ZhengPosTargetData.Add(new int[]{ 2705, 2706, 2904, 2905, 2906, 3004, 3005, 3006, 3104, 3105, 3106 });
			ZhengPosTargetData.Add(new int[]{ 2709, 2710, 2908, 2909, 2910, 3008, 3009, 3010, 3108, 3109, 3110 });
			ZhengPosTargetData.Add(new int[]{ 3303, 3304, 3502, 3503, 3504, 3602, 3603, 3604, 3702, 3703, 3704 });
			ZhengPosTargetData.Add(new int[]{ 3307, 3308, 3506, 3507, 3508, 3606, 3607, 3608, 3706, 3707, 3708 });
			ZhengPosTargetData.Add(new int[]{ 3311, 3312, 3510, 3511, 3512, 3610, 3611, 3612, 3710, 3711, 3712 });
		}
		
		public static ArrayList ConvertPosToIndex(int pos, int direct)
		{
			ArrayList indexArr = new ArrayList();
			List<int[]> zhengPosData = ((direct == 1) ? ZhengPosData : ZhengPosTargetData);
			for (int i = -1; ++i < zhengPosData.Count; )
			{
				int[] zhengData = zhengPosData[i];
				for (int j = -1; ++j < zhengData.Length; )
				{
					if (zhengData[j] == pos)
					{
						indexArr.Add(i);
						indexArr.Add(j);
						return indexArr;
					}
				}
			}
			return null;
		}
	}
}
