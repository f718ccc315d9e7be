/*
 * Plain state holders for three game features: merit chests, mine battles and grain escort. Each
 * one is a set of public fields that other code fills in.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace End.EVTANIACore.Model
{
    /// <summary>
    /// 功勋宝箱
    /// </summary>
    public class GongxunInfo
    {
        public int value;
        public int shengYu_num;
        public ArrayList addBaoXiang;
        public int zhanchengNum;
        public int shadiNum;
        public int zhugongNum;
    }

    /// <summary>
    /// 矿战
    /// </summary>
    public class KuangzhanInfo
    {
        public int tili;
        public bool isHaveKuang;
        public long idSerchedKuangqu;
        public int costSerch;
    }

    /// <summary>
    /// 护送粮草
    /// </summary>
    public class HusongInfo
    {
        public DateTime getTime;
        public List<object> data;
        public List<VoHuSongLiangCao> list;
        /// <summary>
        /// The player's own escort entry, kept apart from the full list in the list field.
        /// </summary>
        public VoHuSongLiangCao MyHusong;
        public int leftCount;
    }
}
