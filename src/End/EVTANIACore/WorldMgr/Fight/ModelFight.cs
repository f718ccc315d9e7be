/*
 * Holds one fight's state as plain fields: flags, ids, fight type and mode, map and city, start
 * time, and untyped lists of generals, attack data and attack-unit arrays. The class has no
 * methods, so whatever fills or reads these fields lives elsewhere.
 */
using System.Collections;
using System.Collections.Generic;

using End.EVTANIACore.Model;


namespace End.EVTANIACore.WorldMgr.Fight
{
	public class ModelFight
	{
		public bool isFighting;
		
		public bool isSetZheng;
		
		public long fightId;
		
		public int fightType;
		
		public int fightPlayMode;
		
		public bool isMoni;
		
		public int targeNpcId;
		
		public int fightBack;
		
		public int fightMapId;
		
		public int fightCityId;
		
		public bool isAuto;
		
		public int beginTime;
		
		public bool isNeedMiwu;
		
		public ArrayList fightGenerals;
		
		public ArrayList deathAttackData;
		
		public Dictionary<object, object> buDic;
		
		private  ArrayList list;
		
		public ArrayList zhuZhengAttUnitArr;
		
		public ArrayList zhuZhengDeAttUnitArr;
		
		private int len;
		
		private int count;
		
		private int lastUpdateTime;
	}
}
