/*
 * Event arguments that pair a changed model object with the kind of change made to it.
 */
using System;

namespace End.DataCore.ModelBase
{
    /// <summary>
    /// 数据修改事件参数
    /// </summary>
    public class EventModel : EventArgs
    {
        public ObjBase ModelInfo { get; set; }
        public ModifyType Modify { get; set; }
    }
}
