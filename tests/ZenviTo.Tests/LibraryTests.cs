/*
 * Unit-tests the helpers beneath the form: the CRC-16 routine, frame building and parsing in
 * Command, UsbHID over devices listed from the folder named in HID_DEVICES, and the integer
 * TextBoxEx. The HID tests need mkfifo, because a FIFO in that folder returns each written report
 * as the reply.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Lorbelor;
using UsbLibrary;
using Xunit;

namespace ZenviTo.Tests
{
    /// <summary>
    /// 帧校验、帧协议、HID 设备、数字文本框
    /// </summary>
    public class LibraryTests
    {
        [Fact]
        public void Crc16IsXmodem()
        {
            // The ASCII digits 1 to 9 are the usual check input for CRC variants, and 0x31C3 is
            // the XMODEM check value.
            Assert.Equal(0x31C3, CRC.CRC16(Encoding.ASCII.GetBytes("123456789"), 9));
        }

        [Fact]
        public void CommandBuildsFramesWithLengthAndChecksum()
        {
            // A frame is STX, device 0000, command 23, then length 0C, which counts the twelve hex
            // characters of data 1801050A141E (24, 1, 5, 10, 20, 30 as hex bytes). Next comes
            // checksum 89, the low byte of 00+00+23+0C+18+01+05+0A+14+1E, and then ETX.
            Assert.Equal("\u0002" + "0000230C1801050A141E" + "89" + "\u0003", new Command().SetTime(new DateTime(2024, 1, 5, 10, 20, 30)));
            // With no data the length is 00, so the checksum is simply F0.
            Assert.Equal("\u0002" + "0000F000" + "F0" + "\u0003", new Command().GetVer());
            // 设置时间之后读时间，不带上次的时间数据
            Command cmd = new Command();
            cmd.SetTime(new DateTime(2024, 1, 5, 10, 20, 30));
            Assert.Equal("\u0002" + "00002300" + "23" + "\u0003", cmd.GetTime());
        }

        [Fact]
        public void DataFromStringChecksFrames()
        {
            Command cmd = new Command();
            string frame = cmd.SetTime(new DateTime(2024, 1, 5, 10, 20, 30));
            // Parsing a good frame returns only the data characters.
            Assert.Equal("1801050A141E", new Command().DataFromString(frame));
            // A wrong checksum gives an empty string rather than an exception.
            Assert.Equal("", new Command().DataFromString(frame.Replace("89\u0003", "88\u0003")));
            // 0x93 的长度按字节计；cmd 上次构造的是 0x23 帧
            Assert.Equal("0A0B", cmd.DataFromString("\u0002" + "000193020A0B" + "AB" + "\u0003"));
            // 设备号 0x8000 以上原样发回
            cmd.DataFromString("\u0002" + "8001F000" + "71" + "\u0003");
            // Checksum 71 is the low byte of 80+01+F0+00 = 0x171.
            Assert.Equal("\u0002" + "8001F000" + "71" + "\u0003", cmd.GetCmdData());
        }

        private static string HidDevices(bool withDevice)
        {
            string dir = Path.Combine(Path.GetTempPath(), "hid-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // A plain file with other vendor and product IDs must be passed over by the search.
            File.WriteAllText(Path.Combine(dir, "hid#vid_1234&pid_5678#1"), "");
            string fifo = Path.Combine(dir, "hid#vid_5162&pid_510d#1");
            if (withDevice)
                Process.Start("mkfifo", "\"" + fifo + "\"").WaitForExit();
            Environment.SetEnvironmentVariable("HID_DEVICES", dir);
            return fifo;
        }

        [Fact]
        public void UsbHidOpensSendsReceivesAndCloses()
        {
            string fifo = HidDevices(true);
            UsbHID hid = new UsbHID();
            Assert.True(hid.HidFined());
            // Only the matching entry is listed, as its full path.
            Assert.Equal(new[] { fifo }, hid.GetHidDevs());

            Assert.True(hid.OpenHid());
            string reply = null;
            // The FIFO returns the written report, so the reply equals what was sent.
            Assert.True(hid.SendData("0123ABCD", ref reply));
            Assert.Equal("0123ABCD", reply);
            hid.CloseHid();
            Assert.False(hid.IsOpen);

            Assert.True(hid.OpenHid(0));
            byte[] frame = hid.bSendData("XYZ");
            // bSendData pads the text with zero bytes to 64 bytes, one less than the 65-byte
            // report.
            Assert.Equal(64, frame.Length);
            Assert.Equal("XYZ", Encoding.ASCII.GetString(frame, 0, 3));
            Assert.All(frame.Skip(3), b => Assert.Equal(0, b));
            hid.CloseHid();

            // OpenHid also accepts a device path directly.
            Assert.True(hid.OpenHid(fifo));
            hid.CloseHid();
        }

        [Fact]
        public void UsbHidWithoutDeviceFindsAndOpensNothing()
        {
            UsbHID hid = new UsbHID();
            // With HID_DEVICES unset, no folder and so no device is found.
            Environment.SetEnvironmentVariable("HID_DEVICES", null);
            Assert.False(hid.HidFined());
            HidDevices(false);
            Assert.Empty(hid.GetHidDevs());
            Assert.False(hid.OpenHid());
            HidDevices(true);
            // Indices count only matching devices. Index 0 opened the FIFO earlier even though it
            // sorts second in the folder, and index 1 is past the end.
            Assert.False(hid.OpenHid(1));
        }

        [Fact]
        public void TextBoxExStoresIntegerValue()
        {
            TextBoxEx box = new TextBoxEx();
            box.Text = "007";
            // Text is parsed as an integer and written back, so leading zeros are dropped and text
            // that is not a number becomes 0.
            Assert.Equal("7", box.Text);
            box.Text = "x1";
            Assert.Equal("0", box.Text);
        }
    }
}
