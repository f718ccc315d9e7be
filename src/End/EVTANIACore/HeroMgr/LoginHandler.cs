/*
 * Accepts any message routed to it and does nothing, since ProcessData has an empty body.
 */
using System.Collections.Generic;
using End.EVTANIACore.NetService;
using End.DataCore.Log;
using End.EVTANIACore.ResService;
using End.EVTANIACore.Model;

namespace End.EVTANIACore.HeroMgr
{
    public class LoginHandler : BaseMgr, IResponseHandler
    {

        #region IResponseHandler 成员

        public void ProcessData(LoginData loginData, int type, List<object> data)
        {
            
        }

        #endregion
    }
}
