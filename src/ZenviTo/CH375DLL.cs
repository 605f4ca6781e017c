/*
 * Wraps the native CH375DLL.dll USB functions: opening and closing a device by index, timeouts, a
 * combined write-then-read, and reading its vendor and product ID. CH375GetTestCurrIndex opens
 * each index 0 to 15 in turn, reads its ID and closes it again. A caller must therefore open the
 * index it gets back before calling CH375WriteRead.
 */
using System;
using System.Runtime.InteropServices;

namespace ZenviTo
{
    /// <summary>
    /// 沁恒CH375驱动CH375DLL.dll的接口
    /// </summary>
    class CH375DLL
    {
        private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);

        [DllImport("CH375DLL.dll", EntryPoint = "CH375OpenDevice")]
        private static extern IntPtr OpenDevice(int iIndex);

        /// <summary>
        /// 打开设备，成功返回true
        /// </summary>
        public static bool CH375OpenDevice(int iIndex)
        {
            // Only the handle value -1 counts as failure; any other returned handle, zero
            // included, counts as opened.
            return OpenDevice(iIndex) != INVALID_HANDLE_VALUE;
        }

        [DllImport("CH375DLL.dll")]
        public static extern void CH375CloseDevice(int iIndex);

        /// <summary>
        /// 先写出ioLength字节再读回，ioLength返回读到的字节数
        /// </summary>
        [DllImport("CH375DLL.dll")]
        public static extern bool CH375WriteRead(int iIndex, ref byte iWriteBuffer, ref byte oReadBuffer, ref int ioLength);

        [DllImport("CH375DLL.dll")]
        public static extern bool CH375SetTimeout(int iIndex, uint iWriteTimeout, uint iReadTimeout);

        /// <summary>
        /// 低16位为厂商ID，高16位为产品ID，错误时返回0
        /// </summary>
        [DllImport("CH375DLL.dll")]
        public static extern uint CH375GetUsbID(int iIndex);

        /// <summary>
        /// 在设备序号0..15中查找厂商ID和产品ID相符的第一个设备，找不到返回-1
        /// </summary>
        public static int CH375GetTestCurrIndex(int vid, int pid)
        {
            for (int i = 0; i < 16; i++)
            {
                if (!CH375OpenDevice(i))
                    continue;
                uint id = CH375GetUsbID(i);
                // The device is closed before the ID test, so no index stays open, whether or not
                // it matches.
                CH375CloseDevice(i);
                // Example: id 0x56781234 splits into vendor 0x1234 (the low half) and product
                // 0x5678 (the high half).
                if ((id & 0xFFFF) == vid && (id >> 16) == pid)
                    return i;
            }
            return -1;
        }
    }
}
