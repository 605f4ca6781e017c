/*
 * Finds HID device interfaces through the SetupDi API, keeps those whose device path contains a
 * fixed vid/pid pattern, and exchanges reports with one of them through a FileStream. GetHidDevs
 * and OpenHid1 walk the present HID interfaces by index and resolve each path with GetDevicePath.
 * OpenDeviece keeps the raw handle in m_hHandle, reads report lengths from the HID capabilities
 * and wraps the handle in m_oFile. SendData and bSendData each do one 65-byte write followed by
 * one read on that stream, so a device must be opened first, and CloseHid releases the stream and
 * then the handle.
 */
using Microsoft.Win32.SafeHandles;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;

namespace UsbLibrary
{
    public class UsbHID : Win32Usb
    {
        private const uint DigcfPresent = 0x00000002;
        private const uint DigcfDeviceInterface = 0x00000010;
        private const uint GenericRead = 0x80000000;
        private const uint GenericWrite = 0x40000000;
        private const uint OpenExisting = 3;
        private const uint FileFlagOverlapped = 0x40000000;

        /// <summary>
        /// Raw handle from CreateFile, reset to IntPtr.Zero when CreateFile fails; m_oFile wraps it
        /// without owning it.
        /// </summary>
        private IntPtr m_hHandle = IntPtr.Zero;
        int m_nInputReportLength;
        int m_nOutputReportLength;
        FileStream m_oFile;
        /// <summary>
        /// Set to true only by OpenHid(string) and OpenHid1 after a successful open, and to false
        /// by CloseHid.
        /// </summary>
        public bool IsOpen { get; set; }
        public UsbHID()
        { }

       /// <summary>
       /// 测试HID连接情况
       /// </summary>
       /// <returns></returns>
        public bool HidFined()
        {
            if (GetHidDevs().Count > 0)
            {
                return true;
            }
            else
                return false;
        }

        //获取设备列表
        public List<string> GetHidDevs()
        {
            List<string> Devs = new List<string>();
            // The hex strings are parsed and written back as four lowercase hex digits, giving the
            // vid_xxxx&pid_xxxx pattern a device path must contain; IndexOf is case-sensitive.
            int vid = Convert.ToInt16("5162", 16);
            int pid = Convert.ToInt16("510D", 16);
            string cs = string.Format("vid_{0:x4}&pid_{1:x4}", vid, pid);

            Guid gHid = HIDGuid;
            // Only present devices exposing the HID interface class are listed; the info set must
            // be released with SetupDiDestroyDeviceInfoList.
            IntPtr hInfoSet = Win32Usb.SetupDiGetClassDevs(ref gHid, null, IntPtr.Zero, DigcfPresent | DigcfDeviceInterface);
            DeviceInterfaceData oInterface = new DeviceInterfaceData();
            oInterface.Size = Marshal.SizeOf(oInterface);
            int nIndex = 0;
            // Indexes run from 0 upward until the enumeration call returns false, which ends the
            // list; oInterface is overwritten on each pass.
            while (Win32Usb.SetupDiEnumDeviceInterfaces(hInfoSet, 0, ref gHid, (uint)nIndex, ref oInterface))
            {
                string strDevicePath = GetDevicePath(hInfoSet, ref oInterface);
                if ((strDevicePath.IndexOf(cs) >= 0))
                {
                    Devs.Add(strDevicePath);
                }
                nIndex++;
            }
            Win32Usb.SetupDiDestroyDeviceInfoList(hInfoSet);
            return Devs;
        }
        //打开设备  默认打开第一个设备
        public bool OpenHid()
        {
            List<string> Devs = GetHidDevs();
            if (Devs == null || Devs.Count <= 0)
                return false;
            return OpenHid(Devs[0]);
        }
        public bool OpenHid(int index)
        {
            // Each overload enumerates again, so index refers to the order of that fresh list; an
            // index past the end returns false.
            List<string> Devs = GetHidDevs();
            if (Devs == null || Devs.Count <= 0)
                return false;
            if (index >= Devs.Count)
                return false;
            return OpenHid(Devs[index]);
        }

        //打开固定设备
        public bool OpenHid(string strDevicePath)
        {
            
            if (OpenDeviece(strDevicePath) == true)
            {
                IsOpen = true;
                return true;
            }
            else
                return false;
        }

        //打开第一个设备
        public bool OpenHid1()
        {
            int vid = Convert.ToInt16("5162", 16);
            // This pattern uses a different product id string than GetHidDevs, so OpenHid1 can
            // open devices that GetHidDevs does not list.
            int pid = Convert.ToInt16("5107", 16);
            string cs = string.Format("vid_{0:x4}&pid_{1:x4}", vid, pid);

            Guid gHid = HIDGuid;
            IntPtr hInfoSet = Win32Usb.SetupDiGetClassDevs(ref gHid, null, IntPtr.Zero, DigcfPresent | DigcfDeviceInterface);
            DeviceInterfaceData oInterface = new DeviceInterfaceData();
            oInterface.Size = Marshal.SizeOf(oInterface);
            int nIndex = 0;
            while (Win32Usb.SetupDiEnumDeviceInterfaces(hInfoSet, 0, ref gHid, (uint)nIndex, ref oInterface))
            {
                string strDevicePath = GetDevicePath(hInfoSet, ref oInterface);
                if ((strDevicePath.IndexOf(cs) >= 0))
                {
                    // A path that fails to open is skipped and the search goes on; on the first
                    // success the info set is destroyed before returning.
                    if (OpenDeviece(strDevicePath) == true)
                    {
                        IsOpen = true;
                        Win32Usb.SetupDiDestroyDeviceInfoList(hInfoSet);
                        return true;
                    }
                }
                nIndex++;
            }

            Win32Usb.SetupDiDestroyDeviceInfoList(hInfoSet);
            return false;

        }

        //通用打开模块
        bool OpenDeviece(string strPath)
        {
            bool result = false;
            // Share mode 0 asks for exclusive access, so a device already opened elsewhere fails
            // here and the method returns false without throwing.
            m_hHandle = Win32Usb.CreateFile(strPath, GenericRead | GenericWrite, 0, IntPtr.Zero, OpenExisting, FileFlagOverlapped, IntPtr.Zero);
            if (m_hHandle != InvalidHandleValue && m_hHandle != null)
            {
                IntPtr lpData;
                // The preparsed data is needed only to read the report lengths and is freed in the
                // finally block whether or not that succeeds.
                if (Win32Usb.HidD_GetPreparsedData(m_hHandle, out lpData) == true)
                {
                    try
                    {
                        HidCaps oCaps;

                        Win32Usb.HidP_GetCaps(lpData, out oCaps);
                        m_nInputReportLength = oCaps.InputReportByteLength;
                        m_nOutputReportLength = oCaps.OutputReportByteLength;
                        // ownsHandle is false, so closing the stream leaves m_hHandle open; the
                        // buffer size is the input report length and isAsync matches the
                        // overlapped flag used in CreateFile.
                        m_oFile = new FileStream(new SafeFileHandle(m_hHandle, false), FileAccess.ReadWrite, m_nInputReportLength, true);
                        result = true;
                    }
                    catch (Exception)
                    {
                        throw HIDDeviceException.GenerateWithWinError("Failed to get the detailed data from the hid.");
                    }
                    finally
                    {
                        Win32Usb.HidD_FreePreparsedData(ref lpData);
                    }
                }
                else
                {
                    // The handle is closed before throwing so a failed open does not keep it held.
                    Win32Usb.CloseHandle(m_hHandle);
                    throw HIDDeviceException.GenerateWithWinError("GetPreparsedData failed");
                }
            }
            else
            {
                m_hHandle = IntPtr.Zero;
            }
            return result;
        }

        public bool SendData(string strSend, ref string rtData)
        {
            return SendData(ASCIIEncoding.ASCII.GetBytes(strSend), ref rtData);
        }

        public bool SendData(byte[] btSend, ref string rtData)
        {
            // Byte 0 stays zero as the report ID and the payload is copied from byte 1, so at most
            // 64 payload bytes fit; the whole 65-byte buffer is always written.
            byte[] btBuf = new byte[65];
            for (int i = 0; i < btSend.Length; i++)
            {
                btBuf[i + 1] = btSend[i];
            }
            try
            {
                m_oFile.Write(btBuf, 0, btBuf.Length);
                int nReadBytes = m_oFile.Read(btBuf, 0, btBuf.Length);
                // Null characters, including the zero report ID byte and any padding, are
                // stripped, so a reply of 0x00 'O' 'K' 0x00 becomes "OK".
                rtData = ASCIIEncoding.ASCII.GetString(btBuf, 0, nReadBytes ).Replace("\0","");
                return true;
            }
            catch(Exception ex)
            {
                // Any failure, including a call before a device is opened while m_oFile is still
                // null, is passed to SysMsg.AddMsg and reported as false.
                SysMsg.AddMsg(ex.Message);
                return false;
            }
        }

        //重载函数
        public byte[] bSendData(string strSend)
        {
            byte[] btSend = ASCIIEncoding.ASCII.GetBytes(strSend);
            byte[] btBuf = new byte[65];
            for (int i = 0; i < btSend.Length; i++)
            {
                btBuf[i + 1] = btSend[i];
            }
            try
            {
                m_oFile.Write(btBuf, 0, btBuf.Length);
                int nReadBytes = m_oFile.Read(btBuf, 0, btBuf.Length);
                // The frame is bytes 1 to 64 of the buffer, so the report ID byte is dropped;
                // nReadBytes is not used to trim it.
                byte[] frame = new byte[64];
                for (int i = 0; i < frame.Length; i++)
                {
                    frame[i]=btBuf[i+1];
                }
                return frame;
            }
            catch (Exception)
            {
                return null;
            }
        }

        //外部调用函数
        public byte[] bSendData(byte[] btSend)
        { 
            byte[] btBuf = new byte[65];
            for (int i = 0; i < btSend.Length; i++)
            {
                btBuf[i + 1] = btSend[i];
            }
            try
            {
                m_oFile.Write(btBuf, 0, btBuf.Length);
                int nReadBytes = m_oFile.Read(btBuf, 0, btBuf.Length);
                byte[] frame = new byte[64];
                for (int i = 0; i < frame.Length;i++)
                {
                 frame[i]=btBuf[i+1];
                }
                return frame;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public void CloseHid()
        {
            // The stream is closed first; since it does not own the handle, the handle must then
            // be closed separately.
            m_oFile.Close();
            Win32Usb.CloseHandle(m_hHandle);
            IsOpen = false;
        }

        string GetDevicePath(IntPtr hInfoSet, ref DeviceInterfaceData oInterface)
        {
            UInt32 nRequiredSize = 0;

            // The first call passes no buffer only to learn nRequiredSize and is expected to
            // return false; a true result here, or a failed second call, gives null.
            if (Win32Usb.SetupDiGetDeviceInterfaceDetail(hInfoSet, ref oInterface, IntPtr.Zero, 0, ref nRequiredSize, IntPtr.Zero) == false)
            {
                DeviceInterfaceDetailData oDetail = new DeviceInterfaceDetailData();
                // cbSize 是结构头的大小：64 位进程为 8，32 位为 5
                oDetail.Size = IntPtr.Size == 8 ? 8 : 5;
                if (Win32Usb.SetupDiGetDeviceInterfaceDetail(hInfoSet, ref oInterface, ref oDetail, nRequiredSize, ref nRequiredSize, IntPtr.Zero))
                {
                    return oDetail.DevicePath;
                }
            }
            return null;
        }

    }
}
