/*
 * Gives each manager a logger named after the current user, which subclasses may override.
 */
using End.DataCore.Log;

namespace QuaveRen
{
    public class BaseMgr
    {
        public virtual ILog GetLogger()
        {
            return LogManager.GetTinyLogger(Sys.CURRENT_USER.UserName);
        }
    }
}
