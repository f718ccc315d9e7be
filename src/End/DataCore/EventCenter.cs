/*
 * Static events through which the data layer announces that a model row was added, modified or
 * deleted, or that a session committed or rolled back. Each ON_ method raises its event only when
 * it has a subscriber.
 */
using System;
using End.DataCore.ModelBase;

namespace End.DataCore
{
    public static class EventCenter
    {
        #region 添加、修改、删除数据库某个表的某条数据时触发的事件
        public static event EventHandler<EventModel> MODIFY_MODEL;

        public static void ON_MODIFY_MODEL(ModifyType modifyType, ObjBase obj)
        {
            if (MODIFY_MODEL != null)
            {
                EventModel em = new EventModel();
                em.ModelInfo = obj;
                em.Modify = modifyType;
                // The EventModel is passed both as the sender and as the event arguments.
                MODIFY_MODEL(em, em);
            }
        }
        #endregion
        #region 提交事件
        public static event EventHandler COMMIT;

        public static void ON_COMMIT(IDbBaseAction dbBase)
        {
            if (COMMIT != null)
            {
                // Subscribers get the session as sender and null arguments.
                COMMIT(dbBase, null);
            }
        }

        public static event EventHandler ROLLBACK;

        public static void ON_ROLLBACK(IDbBaseAction dbbase)
        {
            if (ROLLBACK != null)
            {
                ROLLBACK(dbbase, null);
            }
        }
        #endregion
    }
}
