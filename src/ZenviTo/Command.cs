/*
 * Builds and reads text command frames for a device by setting the inherited Cmd, DevId and Data
 * properties and then calling GetCmdData, or FromCmdString when parsing a reply. Each builder
 * writes into the same instance state, so a property a builder does not set keeps whatever the
 * previous call left there. Payloads are hex-digit strings: numbers are written as two uppercase
 * hex digits, and text fields go through ToHex after being padded with spaces to a fixed width.
 */
using System;

namespace ZenviTo
{
    class Command:MessageBase
    {

        public string GetNotDHCPSet(string ip, string gateway, string dns)
        {
            Cmd = 0x40;
            string[] aa = ip.Split('.');
            Data = string.Format("{0:X2}{1:X2}{2:X2}{3:X2}", Convert.ToInt16(aa[0]), Convert.ToInt16(aa[1]), Convert.ToInt16(aa[2]), Convert.ToInt16(aa[3]));
            aa = gateway.Split('.');
            Data += string.Format("{0:X2}{1:X2}{2:X2}{3:X2}", Convert.ToInt16(aa[0]), Convert.ToInt16(aa[1]), Convert.ToInt16(aa[2]), Convert.ToInt16(aa[3]));
            aa = dns.Split('.');
            Data += string.Format("{0:X2}{1:X2}{2:X2}{3:X2}", Convert.ToInt16(aa[0]), Convert.ToInt16(aa[1]), Convert.ToInt16(aa[2]), Convert.ToInt16(aa[3]));
            return GetCmdData();

        }

        public string SetTime(DateTime dt)
        {
            Cmd = 0x23;
            // The year is sent as an offset from 2000, and each field is two hex digits, so
            // 14:07:09 contributes "0E0709".
            Data =string.Format( "{0:X2}{1:X2}{2:X2}{3:X2}{4:X2}{5:X2}",dt.Year-2000, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second);
            return GetCmdData();
        }

        public string GetSystimeInfo(int type)
        {
            Cmd = 0x24;
            // The type is written in decimal with a trailing "0", so type 1 gives the payload
            // "10".
            Data = type.ToString()+"0";
            return GetCmdData();
        }

        public string GetWorkTime()
        {

            Cmd = 0x22;
            return GetCmdData();
        }

        public string GetTime()
        {
            Cmd = 0x23;
            Data = "";
            return GetCmdData();
        }
        public string SetPCIndex(int index)
        {
            DevId = 0;
            Cmd = 0xf1;
            // An index of 5 gives "05", so the frame's length field is "02".
            Data = string.Format("{0:X2}",index);
            return GetCmdData();
        }

        public string SetReSetWifi()
        {
            Cmd = 0xfe;
            return GetCmdData();
        }

        public string GetPCIndex()
        {
            DevId = 0;
            Cmd = 0xf1;
            // This builder sends Cmd 0xF1 with "FF", where SetPCIndex sends a real index.
            Data = "FF";
            return GetCmdData();
        }

        public  string GetVer()
        {
            DevId = 0;
            Cmd = 0xf0;
            return GetCmdData();
            
        }

        public string ClrCacheData()
        {
            DevId = 0;
            Cmd = 0x14;
            Data = "11";
            return GetCmdData();
        }

        public string ClrSumData(int id)
        {
            // Cmd 0x12 and 0x13 are half-length commands in MessageBase, so their length field
            // counts bytes, not hex characters.
            DevId = id;
            Cmd = 0x12;
            return GetCmdData();

        }
        public string GetSumData(int id)
        {
            DevId = id;
            Cmd = 0x13;
            return GetCmdData();

        }
        public string ReadCache(int pos)
        {
            Cmd = 0x39;
            Data = string.Format("{0:X2}", pos);
            return GetCmdData();

        }

        public string TestWR()
        {
            Cmd = 0x38;
            Data = ToHex(string.Format("{0:YYYY}{0:MM}{0:DD}{0:HH}{0:mm}{0:ss}11",DateTime.Now));
            Data = ToHex("0123456789012345");
            return GetCmdData();

        }

        public string TestCmd()
        {
            Cmd = 0x37;
            return GetCmdData();
        }
        #region ==============USB操作=======================
        public string OutSetmode()
        {
            DevId = 0;
            Cmd = 0x35;
            Data = "00";
            return GetCmdData();
        }

        public string IntoSetmode()
        {
            DevId = 0;
            Cmd = 0x35;
            Data = "11";
            return GetCmdData();
        }

        public string DownloadResetNetConfig()
        {
            DevId = 0;
            Cmd = 0x34;
            Data = "";
            return GetCmdData();
        }

        public string DownloadSet_HostIp(string val, int index)
        {
            DevId = 0;
            Cmd = 0x25;
            Data = string.Format("{0:X2}",index);

            Data += ToHex(val.PadRight(15, ' '));
            return GetCmdData();
        }
        public string DownloadSet_PagePath(string val, int index)
        {
            DevId = 0;
            Cmd = 0x26;
            Data = string.Format("{0:X2}", index);
            Data += ToHex(val.PadRight(15, ' '));
            return GetCmdData();
        }
        public string DownloadModle_no(string val)
        {
            DevId = 0;
            Cmd = 0x28;
            Data = ToHex(val.PadRight(8, ' '));
            return GetCmdData();
        }
        public string DownloadSet_Userid_Pass(string id,string ps)
        {
            DevId = 0;
            Cmd = 0x29;
            // The id and the password are each padded to 8 characters on their own, so the payload
            // has 32 hex characters when both inputs fit.
            Data = ToHex(id.PadRight(8, ' '))+ToHex(ps.PadRight(8,' '));
            return GetCmdData();
        }

        public string DownloadNetmode_pro(int netmode,int pro,int port,bool dhcp)
        {
            DevId = 0;
            Cmd = 0x31;
            // These are single decimal digits, not hex pairs. netmode 1, pro 0 and dhcp true give
            // "1010".
            Data = string.Format("{0}{1}{2}0",netmode,pro,dhcp?"1":"0");
            // A port of 8080 is padded to "8080  " and becomes "383038302020".
            Data += ToHex(port.ToString().PadRight(6, ' '));
            return GetCmdData();
        }
        public string DownloadWifiName(string val)
        {
            DevId = 0;
            Cmd = 0x32;
            Data = ToHex(val.PadRight(12, ' '));
            return GetCmdData();
        }
        public string DownloadWifiPass(string val)
        {
            DevId = 0;
            Cmd = 0x33;
            Data = ToHex(val.PadRight(12, ' '));
            return GetCmdData();
        }
        private string ToHex(string dat)
        {
            string val = "";
            for (int i = 0; i < dat.Length; i++)
            {
                // The cast keeps only the low 8 bits of each UTF-16 character, so "AB" becomes
                // "4142".
                val += string.Format("{0:X2}",(byte)dat[i]);
            }
            return val;
        }
        public string DoReboot()
        {
            DevId = 1;
            Cmd = 0x40;
            Data = "00";
            return GetCmdData();
        }
        #endregion

        /// <summary>
        /// Returns the parsed payload hex string, or "" when the frame fails its checksum or layout
        /// check.
        /// </summary>
        public string DataFromString(string rData)
        {
           
            if (FromCmdString(rData))
            {
                return Data;
            }
            else
                return "";
        }
    }
}
