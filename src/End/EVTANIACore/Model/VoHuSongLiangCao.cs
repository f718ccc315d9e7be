/*
 * An escort entry built from a four-field ArrayList whose fields are read by position.
 */
using System;
using System.Collections;

namespace End.EVTANIACore.Model
{
    /// <summary>
    /// 护送粮草：[0] 护送者ID，[1] 名字，[2] 类型，[3] 剩余时间
    /// </summary>
    public class VoHuSongLiangCao
    {
        public long id;
        public string name;
        public int type;
        public int leftTime;

        public VoHuSongLiangCao(ArrayList data)
        {
            id = Convert.ToInt64(data[0]);
            // data[1] must be non-null because ToString is called on it directly.
            name = data[1].ToString();
            type = Convert.ToInt32(data[2]);
            leftTime = Convert.ToInt32(data[3]);
        }
    }
}
