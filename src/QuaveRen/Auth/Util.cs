/*
 * Builds a machine fingerprint from WMI hardware data through System.Management. Each getter reads
 * the first instance of one WMI class and returns one identifier, or an empty string when the
 * query or property fails, because every exception is swallowed. GetMachineUnique concatenates the
 * CPU, board and BIOS values and hashes the result.
 */
using System;
using System.Management;

namespace QuaveRen.Auth
{
    public class Util
    {
        public static string getCpu()
        {
            string strCpu = "";
            try
            {
                ManagementClass mc = new ManagementClass("win32_Processor");
                if(mc == null)
                {
                    return "";
                }
                ManagementObjectCollection moc = mc.GetInstances();
                if (moc != null)
                {
                    // Skips instances whose Processorid is missing and takes the first one that
                    // has it.
                    foreach (ManagementObject mo in moc)
                    {
                        if (mo != null && mo.Properties["Processorid"] != null && mo.Properties["Processorid"].Value != null)
                        {
                            strCpu = mo.Properties["Processorid"].Value.ToString();
                            break;
                        }
                    }
                }
            }
            catch (Exception ) { }
            return strCpu;
        }

        public static string getBoard()
        {
            string strBaseBoard = "";
            try
            {
                ManagementClass mc = new ManagementClass("Win32_BaseBoard");
                if(mc == null)
                {
                    return "";
                }
                ManagementObjectCollection moc = mc.GetInstances();
                // Only the first instance is read; a null serial throws, and the catch turns that
                // into an empty result.
                foreach (ManagementObject mo in moc)
                {
                    strBaseBoard = mo.Properties["SerialNumber"].Value.ToString();
                    break;
                }
            }
            catch (Exception ) { }
            return strBaseBoard;
        }

        /// <summary>
        /// Reads the serial of the first physical media instance, with the same empty fallback.
        /// </summary>
        public static string getDriver()
        {
            string strDriver = "";
            try
            {
                ManagementClass mc = new ManagementClass("Win32_PhysicalMedia");
                if(mc == null)
                {
                    return "";
                }
                ManagementObjectCollection moc = mc.GetInstances();
                if(moc == null)
                {
                    return "";
                }
                foreach(ManagementObject mo in moc)
                {
                    strDriver = mo.Properties["SerialNumber"].Value.ToString();
                    break;
                        
                    
                }
               
            }
            catch (Exception ) { }
            return strDriver;
        }

        public static string getBios()
        {
            string strBios = "";
            try
            {
                ManagementClass mc = new ManagementClass("Win32_BIOS");
                if(mc == null)
                {
                    return "";
                }
                ManagementObjectCollection moc = mc.GetInstances();
                if(moc == null)
                {
                    return "";
                }
                // The BIOS serial comes from the first instance only; an empty collection leaves
                // the result empty.
                foreach(ManagementObject mo in moc)
                {
                    strBios = mo.Properties["SerialNumber"].Value.ToString();
                    break;

                }
                
            }
            catch (Exception ) {}
            return strBios;
        }

        public static string GetMachineUnique()
        {
            // The parts are joined with no separator in CPU, board, BIOS order; changing the order
            // or the set of parts changes the resulting hash for every machine.
            String y = getCpu() + getBoard() + getBios();
            return   End.HttpHelper.Util.GetMd5Str(y); 

        }
    }
}
