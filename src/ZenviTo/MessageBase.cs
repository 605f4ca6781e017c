/*
 * Frames and unframes messages of the form STX, 4 hex digits of DevId, 2 of Cmd, 2 of length, the
 * Data hex string, a 2-digit checksum, and ETX. GetCmdData assembles this frame. FromCmdString
 * validates an incoming frame through CheckOK and GetCheckString, then fills DevId, Cmd and Data
 * from it. The length field counts Data's hex characters, except for the commands listed in
 * IsHalfLength, where it counts bytes.
 */
using System;

namespace ZenviTo
{
    public class MessageBase
    {
        private int _Cmd = 0;

        public int Cmd
        {
            get { return _Cmd; }
            set { _Cmd = value; }
        }

        private int _DevId = 0;

        public int DevId
        {
            get { return _DevId; }
            set { _DevId = value; }
        }
        private string _Data = null;

        public string Data
        {
            get { return _Data; }
            set { _Data = value; }
        }

        /// <summary>
        /// Counts characters of the hex string, not bytes. A null Data yields 0.
        /// </summary>
        public Int16 DataLength
        {
            get 
            {
                if (_Data == null)
                    return 0;
                return (Int16)(_Data.Length);
            }

        }
        private bool IsHalfLength//进行长度数据*2
        {
            get 
            {
                // For these commands the length field holds half the hex character count. Builders
                // divide by 2 and parsers multiply by 2.
                switch (Cmd)
                {
                    case 0x12:
                    case 0x13:
                    case 0x92:
                    case 0x93:
                        return true;

                }
                return false;
            
            }
        }

        public virtual string ToArray()
        {
            return "";
        }

        private string GetDataLengthString()
        {
            if (IsHalfLength)
                return string.Format("{0:X2}", DataLength/2);
            else
                return string.Format("{0:X2}", DataLength);
        }
        public virtual string GetCmdData()
        {            
            string d = "";
            d =((char)0x02).ToString();
            d += string.Format("{0:X4}", _DevId);
            d += string.Format("{0:X2}", _Cmd);
            // Half-length commands write a length of "02" for four hex characters. All other
            // commands would write "04".
            d += GetDataLengthString();
            d += Data;
            // The checksum is computed over the partial frame before the ETX is appended. For
            // GetVer with no Data the frame is STX "0000F000", so the checksum is "F0".
            d += GetCheckString(d);
            d+=((char)0x03);
            return d;
        }
        private string GetCheckString(string ckData)
        {
            try
            {
                // dl ends up as the index just past the payload. The loop sums every header and
                // payload hex pair starting after STX, and the byte wraps modulo 256.
                if (ckData[0] != 0x02) return "";
                Byte ck = 0;
                Int32 dl = Convert.ToInt32(ckData.Substring(7, 2), 16);
                if (this.IsHalfLength) dl *= 2;
                dl += 8;
                if (dl > ckData.Length) return "";

                for (int i = 1; i < dl; i += 2)
                {
                    ck += (byte)Convert.ToInt32(ckData.Substring(i, 2), 16);
                }


                return string.Format("{0:X2}", ck);
            }
            catch (System.Exception)
            {
                // A malformed header, for example non-hex length digits, yields "", which never
                // matches a received checksum.
                return "";
            }

        }

        /// <summary>
        /// 过滤掉非法数据
        /// </summary>
        public bool FromCmdString(string rdata)
        {

            if(!CheckOK(rdata))
                return false;
            _DevId = Convert.ToInt32(rdata.Substring(1, 4),16);
            _Cmd = Convert.ToInt16(rdata.Substring(5, 2),16);
            Int16 dl = Convert.ToInt16(rdata.Substring(7, 2), 16);
            if (IsHalfLength) dl *= 2;
            // This is only reached after CheckOK has confirmed the string is long enough for dl
            // characters starting at index 9.
            Data = rdata.Substring(9, dl);
            return true;
            
        }

        private bool CheckOK(string ckdata)
        {
            try
            {
                // Cmd must be set first because IsHalfLength, which is read by both GetCheckString
                // and the length check below, depends on it.
                _Cmd = Convert.ToInt16(ckdata.Substring(5, 2), 16);
                string checkstr = GetCheckString(ckdata);
                Int32 dl = Convert.ToInt32(ckdata.Substring(7, 2), 16);
                if (IsHalfLength) dl *= 2;
                // The frame needs 9 header characters, dl payload characters, 2 checksum
                // characters and an ETX, which totals dl + 12.
                if ((dl + 8 + 4) > ckdata.Length) return false;
                string check = ckdata.Substring(dl + 8+1, 2);
                if (checkstr == check)
                    return true;
                else
                    return false;
            }
            catch
            {
                return false;
            }

        }
    }
}
