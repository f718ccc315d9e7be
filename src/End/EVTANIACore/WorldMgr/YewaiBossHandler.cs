/*
 * Routes the GC_YEWAIBOSS_STATE and GC_YEWAIBOSS_RANK server messages to their own private
 * handlers and ignores every other message type it receives.
 */
using System.Collections;
using System.Collections.Generic;
using QuaveRen;
using End.EVTANIACore.NetService;
using End.EVTANIACore.Model;
using End.EVTANIACore.ResService;
using End.EVTANIACore.HeroMgr;
using End.DataCore.Log;


namespace End.EVTANIACore.WorldMgr
{
	/// <summary>
	/// Description of YewaiBossHandler.
	/// </summary>
	public class YewaiBossHandler : BaseMgr, IResponseHandler
	{
		public void ProcessData(LoginData loginData, int type, List<object> data)
		{
			if(type ==  MessageType.GC_YEWAIBOSS_STATE)
			{
				YewaiBossStateProcess(loginData, type, data);
				return;
			}
			if(type ==  MessageType.GC_YEWAIBOSS_RANK){
				YewaiBossRankProcess(loginData, type, data);
				return;
			}
		}
		
		private void YewaiBossStateProcess(LoginData loginData, int type, List<object> data)
		{
			int length = data.Count;
			for (int i = -1; ++i < length; )
			{
				// Every element of data must be an ArrayList; any other element type throws
				// InvalidCastException.
				ArrayList arr = (ArrayList)data[i];
			}
		}
		
		private void YewaiBossRankProcess(LoginData loginData, int type, List<object> data)
		{
			
		}
	}
}
