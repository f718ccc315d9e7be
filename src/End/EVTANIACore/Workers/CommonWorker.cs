/*
 * Runs a recurring batch of claim requests for one logged-in account. The constructor sets the
 * task name and the schedule string "p 30s", then builds a QuestMgr and a CommonMgr bound to the
 * same login data. Each Run calls the five claim methods in a fixed order.
 */
using End.DataCore.Log;
using End.EVTANIACore.HeroMgr;
using End.EVTANIACore.NetService;
using QuaveRen;
using System.Windows.Forms;


namespace End.EVTANIACore.Workers{
	/// <summary>
	/// 通用任务处理类
	/// </summary>
	public class CommonWorker : WorkerBase{
		private ILog logger=LogManager.GetLogger();
		
		private LoginData lg;
		
		private QuestMgr qmgr;
		
		private CommonMgr commgr;
		
		public CommonWorker(LoginData loginData)
		{
			TaskName = "通用任务";
			cron = "p 30s";
			lg = loginData;
			
			qmgr = new QuestMgr();
			qmgr.CurrentLoginData = loginData;
			commgr = new CommonMgr(loginData);
		}
		
		
		protected override void Run(){
			//领取日常任务列表奖励
			qmgr.GetListAward();
			
			//领取已达成的每日运势任务
			commgr.GetGongxun();
			
			//国战强化
			commgr.GuozhangQiang();
			
			//每日签到
			commgr.Qiandao();
			
			//日常活动
			commgr.RichangLingqu();
		}
	}
}
