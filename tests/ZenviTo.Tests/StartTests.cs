/*
 * Drives the main form with the Driver helpers and no counter attached, after calling NoCounter at
 * the start of each test. The tests cover the startup language taken from Config.xml, language
 * switching and its saving, messages reaching both the text box and the day log, and the device
 * clock picker. Each form sits in a using block, so it is disposed before the next test.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static ZenviTo.Tests.Driver;

namespace ZenviTo.Tests
{
    /// <summary>
    /// 启动、界面语言、消息与日志、设备时间辅助
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void StartShowsWindowInConfiguredLanguage()
        {
            NoCounter();
            // Written before Open, so the form starts with language 1 and English texts.
            File.WriteAllText(Path.Combine(ExeDir, "Config.xml"), "<Config><Language>1</Language></Config>");
            using (MainForm form = Open())
            {
                Assert.True(form.Visible);
                Assert.StartsWith("Counter Client--Ver ", form.Text);
                Assert.Equal("Read Config", Ctl<Button>(form, "btUpdate").Text);
            }
        }

        [Fact]
        public void LanguageSwitchChangesTextsAndMessagesAndIsSaved()
        {
            NoCounter();
            using (MainForm form = Show())
            {
                Assert.Equal("读取配置", Ctl<Button>(form, "btUpdate").Text);
                Ctl<ComboBox>(form, "cmbLanguage").SelectedIndex = 1;
                Assert.Equal("Read Config", Ctl<Button>(form, "btUpdate").Text);
                Assert.Equal(new object[] { "Low", "Hi" }, Ctl<ComboBox>(form, "cmbSpeed").Items.Cast<object>());
                // With no counter, a config read ends in a search-failed message. Until polls
                // because the text can show up later.
                Click(form, "btUpdate");
                Assert.True(Until(() => Ctl<TextBox>(form, "txtMsg").Text.Contains("Search failed！\r\n")));
                Assert.True(Until(() => Ctl<Label>(form, "lbState").Text == "USB not connection"));
            }
            // Checked after the form is disposed, so the new language must already be saved to
            // config by then.
            Assert.Equal(1, Config.LoadConfig().Language);
        }

        [Fact]
        public void MessagesReachBoxAndDayLogAndClrClearsBox()
        {
            NoCounter();
            using (MainForm form = Show())
            {
                TextBox msg = Ctl<TextBox>(form, "txtMsg");
                Click(form, "btUpdate");
                Assert.True(Until(() => msg.Text.EndsWith("查询失败！\r\n")));
                string[] log = File.ReadAllLines(Path.Combine(SysMsg.CurrLogDirectory, SysMsg.CurrLogFileName));
                // The log line carries a leading space and no CRLF, unlike the box text.
                Assert.EndsWith(" 查询失败！", log[log.Length - 1]);
                // label19 is the clear control for the message box.
                ClickLabel(form, "label19");
                Assert.Equal("", msg.Text);
            }
        }

        [Fact]
        public void CurrentTimeButtonAndDeviceClockRunOn()
        {
            NoCounter();
            using (MainForm form = Show())
            {
                DateTimePicker picker = Ctl<DateTimePicker>(form, "dtDevDateTime");
                picker.Value = new DateTime(2024, 1, 5, 10, 20, 30);
                // The picker keeps running, so within 4000 ms it must pass the set value by two
                // seconds.
                Assert.True(Until(() => picker.Value >= new DateTime(2024, 1, 5, 10, 20, 32), 4000));
                Click(form, "btGetCurrDateTime");
                Assert.InRange((picker.Value - DateTime.Now).TotalSeconds, -2, 2);
            }
        }
    }
}
