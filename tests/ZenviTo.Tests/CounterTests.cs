using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static ZenviTo.Tests.Driver;

namespace ZenviTo.Tests
{
    /// <summary>
    /// 经CH375替身与样例计数器的各项工作
    /// </summary>
    public class CounterTests
    {
        [Fact]
        public void StatusBarFollowsCounter()
        {
            string counter = NewCounter();
            string saved = File.ReadAllText(counter);
            using (MainForm form = Show())
            {
                Label state = Ctl<Label>(form, "lbState");
                Assert.True(Until(() => state.Text == "USB连接正常"));
                Assert.Equal("当前设备SN:12345678", Ctl<Label>(form, "lbIDs").Text);
                File.Delete(counter);
                Assert.True(Until(() => state.Text == "USB未连接"));
                File.WriteAllText(counter, saved);
                Assert.True(Until(() => state.Text == "USB连接正常"));
            }
        }

        [Fact]
        public void ReadConfigFillsControls()
        {
            string counter = NewCounter();
            File.WriteAllText(counter, File.ReadAllText(counter).Replace("exportcount 0", "exportcount 2"));
            using (MainForm form = Show())
            {
                Click(form, "btUpdate");
                Assert.True(Until(() => Ctl<TextBox>(form, "txtSn").Text == "12345678"));
                Assert.Equal("1.2.3", Ctl<TextBox>(form, "txtVer").Text);
                Assert.Equal(2, Ctl<ComboBox>(form, "cmbSaveSpaceTime").SelectedIndex);
                Assert.Equal(1, Ctl<ComboBox>(form, "cmbSpeed").SelectedIndex);
                Assert.Equal(new[] { "8", "0", "18", "30" }, new[] { "txtWordTimeSH", "txtWordTimeSM", "txtWordTimeEH", "txtWordTimeEM" }.Select(n => Ctl<TextBox>(form, n).Text));
                Assert.True(Ctl<CheckBox>(form, "cbChangeSave").Checked);
                Assert.InRange(Ctl<DateTimePicker>(form, "dtDevDateTime").Value, new DateTime(2024, 1, 5, 10, 20, 30), new DateTime(2024, 1, 5, 10, 20, 33));
                Assert.Equal("6", Ctl<TextBox>(form, "txtCacheLen").Text);
                Assert.Equal("2", Ctl<TextBox>(form, "txtReadCache").Text);
                Assert.Contains("查询成功！\r\n", Ctl<TextBox>(form, "txtMsg").Text);
            }
        }
    }
}
