using System.Text;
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
            Assert.Equal(0x31C3, CRC.CRC16(Encoding.ASCII.GetBytes("123456789"), 9));
        }
    }
}
