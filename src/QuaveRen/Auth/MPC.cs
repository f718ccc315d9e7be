/*
 * Pairs a PC name with a machine code, both starting as empty strings; MUser keeps a list of them.
 */
namespace QuaveRen.Auth
{
    public class MPC
    {
        //PC 名称
        private string pcName = "";
        //机器码
        private string pcCode = "";

        public string PcName
        {
            get { return pcName; }
            set { pcName = value; }
        }
        public string PcCode
        {
            get { return pcCode; }
            set { pcCode = value; }
        }
    }
}
