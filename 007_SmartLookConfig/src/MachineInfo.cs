using System;
using System.Management;

namespace SmartLookConfig
{
    class MachineInfo
    {
        //returns the HDD serial number
        public static string GetVolumeSerial(string strDriveLetter)
        {
            string strSerialNo = "";
            try
            {
                if (strDriveLetter == "" || strDriveLetter == null)
                {
                    strDriveLetter = "C";
                }
                //declare localdisk object with c drive default
                ManagementObject disk =
                                    new ManagementObject(
                                        "win32_logicaldisk.deviceid=\""
                                        + strDriveLetter + ":\"");
                // Fetches the instance and throws if the drive does not exist. The catch below
                // handles that.
                disk.Get();

                //retrieve hdd serial number
                strSerialNo = disk["VolumeSerialNumber"].ToString();
            }
            catch
            {
                //return standard hard code serial number
                strSerialNo = "74C47710";
            }

            return strSerialNo;
        }

        //returns the Network interface MAC
        public static string GetMACAddress()
        {
            //create out management class object using the
            //Win32_NetworkAdapterConfiguration class to get the attributes
            //of the network adapter
            ManagementClass mgmt = new ManagementClass(
                                        "Win32_NetworkAdapterConfiguration");

            //create our ManagementObjectCollection to get the attributes with
            ManagementObjectCollection objCol = mgmt.GetInstances();
            string info = string.Empty;

            //loop through all the objects we find
            foreach (ManagementObject obj in objCol)
            {
                if (info == string.Empty)
                {   // only return MAC Address from first card			
                    if ((bool)obj["IPEnabled"] == true) info = obj["MacAddress"].ToString();
                }

                // The loop continues past the match so that every returned object gets disposed.
                obj.Dispose();
            }
            info = info.Replace(":", "");

            return info;
        }

        //returns the first CPU Processor ID found    
        public static string GetCPUId()
        {
            string cpuInfo = string.Empty;
            string temp = string.Empty;

            //create a ManagementClass object and get the collection 
            //of ManagementObject objects (one per processor on the machine)
            ManagementClass mgmt = new ManagementClass("Win32_Processor");
            ManagementObjectCollection objCol = mgmt.GetInstances();
            try
            {
                //loop through the collection of ManagementObjects
                foreach (ManagementObject obj in objCol)
                {
                    if (cpuInfo == string.Empty)
                    {
                        // only return cpuInfo from first CPU
                        cpuInfo = obj.Properties["ProcessorId"].Value.ToString();
                    }
                }
            }
            catch
            {
                cpuInfo = "BFBFBFBFBFBFBFFF";
            }
            return cpuInfo;
        }
    }
}
