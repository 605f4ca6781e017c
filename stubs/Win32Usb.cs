// 替身：第三方库 UsbLibrary 中 Win32Usb 的最小替代（Windows 的 SetupAPI、HID 和 kernel32 调用），不是原库。
// HID 设备是环境变量 HID_DEVICES 所指目录下的各项（按名排序），完整路径就是设备路径，名字里带 vid_5162&pid_510d。
// CreateFile 用 FileStream 以读写方式打开该路径，直到 CloseHandle 才关闭；目录里的 FIFO（mkfifo）是回环设备，写出的报告原样读回。
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace UsbLibrary
{
    public class Win32Usb
    {
        [StructLayout(LayoutKind.Sequential)]
        protected struct DeviceInterfaceData
        {
            public int Size;
            public Guid InterfaceClassGuid;
            public int Flags;
            public IntPtr Reserved;
        }

        protected struct DeviceInterfaceDetailData
        {
            public int Size;
            public string DevicePath;
        }

        protected struct HidCaps
        {
            public short InputReportByteLength;
            public short OutputReportByteLength;
        }

        /// <summary>
        /// HID 设备类的 GUID
        /// </summary>
        protected static readonly Guid HIDGuid = new Guid("4d1e55b2-f16f-11cf-88cb-001111000030");
        protected static readonly IntPtr InvalidHandleValue = new IntPtr(-1);
        private const int HidpStatusSuccess = 0x00110000;

        private static string[] devices = new string[0];
        private static readonly Dictionary<IntPtr, FileStream> files = new Dictionary<IntPtr, FileStream>();

        /// <summary>
        /// Ignores the class GUID, enumerator and flags, and returns a fixed handle; Windows
        /// filters by these arguments.
        /// </summary>
        protected static IntPtr SetupDiGetClassDevs(ref Guid gClass, string strEnumerator, IntPtr hParent, uint nFlags)
        {
            string dir = Environment.GetEnvironmentVariable("HID_DEVICES");
            devices = Directory.Exists(dir) ? Directory.GetFileSystemEntries(dir) : new string[0];
            Array.Sort(devices, StringComparer.Ordinal);
            return new IntPtr(1);
        }

        protected static bool SetupDiDestroyDeviceInfoList(IntPtr lpInfoSet)
        {
            devices = new string[0];
            return true;
        }

        /// <summary>
        /// Stores the index in Reserved for the detail calls and leaves InterfaceClassGuid and
        /// Flags unset, which Windows fills in.
        /// </summary>
        protected static bool SetupDiEnumDeviceInterfaces(IntPtr lpDeviceInfoSet, uint nDeviceInfoData, ref Guid gClass, uint nIndex, ref DeviceInterfaceData oInterfaceData)
        {
            if (nIndex >= devices.Length)
                return false;
            oInterfaceData.Reserved = new IntPtr(nIndex);
            return true;
        }

        /// <summary>
        /// 不带缓冲区时只给出所需大小并返回false，与Windows相同
        /// </summary>
        protected static bool SetupDiGetDeviceInterfaceDetail(IntPtr lpDeviceInfoSet, ref DeviceInterfaceData oInterfaceData, IntPtr lpDeviceInterfaceDetailData, uint nDeviceInterfaceDetailDataSize, ref uint nRequiredSize, IntPtr lpDeviceInfoData)
        {
            nRequiredSize = (uint)(devices[(int)oInterfaceData.Reserved].Length * 2 + 6);
            return false;
        }

        /// <summary>
        /// 与Windows相同，cbSize须是本进程里 SP_DEVICE_INTERFACE_DETAIL_DATA_A 的大小：64位为8，32位为5
        /// </summary>
        protected static bool SetupDiGetDeviceInterfaceDetail(IntPtr lpDeviceInfoSet, ref DeviceInterfaceData oInterfaceData, ref DeviceInterfaceDetailData oDetailData, uint nDeviceInterfaceDetailDataSize, ref uint nRequiredSize, IntPtr lpDeviceInfoData)
        {
            if (oDetailData.Size != (IntPtr.Size == 8 ? 8 : 5))
                return false;
            oDetailData.DevicePath = devices[(int)oInterfaceData.Reserved];
            return true;
        }

        /// <summary>
        /// Ignores the access, disposition and flag arguments and always opens an existing path for
        /// read/write; any exception gives InvalidHandleValue.
        /// </summary>
        protected static IntPtr CreateFile(string lpFileName, uint dwDesiredAccess, uint dwShareMode, IntPtr lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplateFile)
        {
            try
            {
                FileStream fs = new FileStream(lpFileName, FileMode.Open, FileAccess.ReadWrite, (FileShare)dwShareMode);
                IntPtr handle = fs.SafeFileHandle.DangerousGetHandle();
                files[handle] = fs;
                return handle;
            }
            catch (Exception)
            {
                return InvalidHandleValue;
            }
        }

        /// <summary>
        /// Hands back the file handle itself as the preparsed data; Windows allocates a separate
        /// block.
        /// </summary>
        protected static bool HidD_GetPreparsedData(IntPtr hFile, out IntPtr lpData)
        {
            lpData = hFile;
            return files.ContainsKey(hFile);
        }

        /// <summary>
        /// 输入、输出报告都是65字节：报告ID加64字节数据
        /// </summary>
        protected static int HidP_GetCaps(IntPtr lpData, out HidCaps oCaps)
        {
            oCaps = new HidCaps();
            oCaps.InputReportByteLength = 65;
            oCaps.OutputReportByteLength = 65;
            return HidpStatusSuccess;
        }

        protected static bool HidD_FreePreparsedData(ref IntPtr pData)
        {
            pData = IntPtr.Zero;
            return true;
        }

        /// <summary>
        /// Closes only handles made by this CreateFile and gives false for any other, whereas
        /// Windows closes any valid handle.
        /// </summary>
        protected static bool CloseHandle(IntPtr hFile)
        {
            FileStream fs;
            if (!files.TryGetValue(hFile, out fs))
                return false;
            files.Remove(hFile);
            fs.Dispose();
            return true;
        }
    }
}
