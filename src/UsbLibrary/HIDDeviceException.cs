/*
 * Exception type for the USB HID code, with factory methods that build a message either alone or
 * with the calling thread's last Win32 error code.
 */
using System;
using System.Runtime.InteropServices;

namespace UsbLibrary
{
    public class HIDDeviceException : ApplicationException
    {
        public HIDDeviceException(string strMessage)
            : base(strMessage)
        { }
        /// <summary>
        /// 用途:产生一个带信息的异常
        /// </summary>
        /// <param name="strMessage">错误信息</param>
        /// <returns>异常</returns>
        public static HIDDeviceException GenerateWithWinError(string strMessage)
        {
            // The error code is written as eight uppercase hex digits, so an error code of 5
            // appears as WinEr:00000005.
            return new HIDDeviceException(string.Format("Msg:{0} WinEr:{1:X8}",
                strMessage,
                Marshal.GetLastWin32Error()));
        }
        public static HIDDeviceException GenerateError(string strMessage)
        {
            return new HIDDeviceException(string.Format("Msg:{0}",
                strMessage));
        }
    }
}
