/*
 * Runs MainForm end to end against a sample counter whose memory lives in a text file. The tests
 * cover the connection status, reading and writing settings, exporting cached records to daily CSV
 * files, clearing and rewinding the cache, and opening the export folder. Each test creates a
 * fresh counter file with NewCounter before Show. Results are checked both in the form's controls
 * and in the counter file through Memory. Tests that export first clear the 导出 folder, so CSV line
 * counts start from nothing.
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
    /// 经CH375替身与样例计数器的各项工作
    /// </summary>
    public class CounterTests
    {
        [Fact]
        public void StatusBarFollowsCounter()
        {
            string counter = NewCounter();
            // The text is saved so the same counter can be reconnected after its file is deleted.
            string saved = File.ReadAllText(counter);
            using (MainForm form = Show())
            {
                Label state = Ctl<Label>(form, "lbState");
                // No click is made, so the form has to update the label on its own while Until
                // pumps messages.
                Assert.True(Until(() => state.Text == "USB连接正常"));
                Assert.Equal("当前设备SN:12345678", Ctl<Label>(form, "lbIDs").Text);
                // Deleting the counter file acts as unplugging the device.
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
            // Raising the export count to 2 makes txtReadCache show a value that can be told apart
            // from 0.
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
                // A margin of three seconds after 10:20:30 is allowed, so the read-back time does
                // not have to match exactly.
                Assert.InRange(Ctl<DateTimePicker>(form, "dtDevDateTime").Value, new DateTime(2024, 1, 5, 10, 20, 30), new DateTime(2024, 1, 5, 10, 20, 33));
                Assert.Equal("6", Ctl<TextBox>(form, "txtCacheLen").Text);
                Assert.Equal("2", Ctl<TextBox>(form, "txtReadCache").Text);
                Assert.Contains("查询成功！\r\n", Ctl<TextBox>(form, "txtMsg").Text);

                // 计数器时钟是2月30日：日改为1
                File.WriteAllText(counter, File.ReadAllText(counter).Replace("clock 24 1 5", "clock 24 2 30"));
                // A second read on the same form must refresh the date picker.
                Click(form, "btUpdate");
                Assert.True(Until(() => Ctl<DateTimePicker>(form, "dtDevDateTime").Value.Date == new DateTime(2024, 2, 1)));
            }
        }
    
        /// <summary>
        /// The export folder sits beside the executable, so files from earlier tests remain unless
        /// ClearExports deletes them.
        /// </summary>
        private static readonly string ExportDir = Path.Combine(ExeDir, "导出");

        private static void ClearExports()
        {
            if (Directory.Exists(ExportDir))
                Directory.Delete(ExportDir, true);
        }

        /// <summary>
        /// File names join the serial number and the day as yyyyMMdd, for example 12345678_
        /// followed by the eight date digits.
        /// </summary>
        private static string[] Csv(string day)
        {
            return File.ReadAllLines(Path.Combine(ExportDir, "12345678_" + day + ".csv"));
        }

        /// <summary>
        /// 等到连上计数器后点“导出缓存”，等到导出完成
        /// </summary>
        private static void Export(MainForm form)
        {
            Assert.True(Until(() => Ctl<Label>(form, "lbState").Text == "USB连接正常"));
            // Counting the existing completion lines first lets a second export wait for a new
            // line instead of matching the earlier one.
            int done = CountOf(form, "【导出完成！】");
            Click(form, "DownloadData");
            // Also waits until the button is enabled again, so the next click is not made too
            // early.
            Assert.True(Until(() => CountOf(form, "【导出完成！】") > done && Ctl<Button>(form, "DownloadData").Enabled));
        }

        private static int CountOf(MainForm form, string text)
        {
            // Counts lines, not occurrences. After the split on newline, each line keeps its
            // trailing \r, which does not affect Contains.
            return Ctl<TextBox>(form, "txtMsg").Text.Split('\n').Count(l => l.Contains(text));
        }

        [Fact]
        public void WriteConfigChecksInputsThenStoresSettingsAndClock()
        {
            string counter = NewCounter();
            using (MainForm form = Show())
            {
                ComboBox interval = Ctl<ComboBox>(form, "cmbSaveSpaceTime");
                ComboBox speed = Ctl<ComboBox>(form, "cmbSpeed");
                // Each click shows one box naming the first missing item, in a fixed order:
                // interval, then speed, then the work time.
                Assert.Equal(new[] { "保存间隔未选择" }, Answering(() => Click(form, "btOK")));
                interval.SelectedIndex = 5;
                Assert.Equal(new[] { "检测速度未选择" }, Answering(() => Click(form, "btOK")));
                speed.SelectedIndex = 0;
                Ctl<TextBox>(form, "txtWordTimeSH").Text = "7";
                Ctl<TextBox>(form, "txtWordTimeSM").Text = "15";
                Ctl<TextBox>(form, "txtWordTimeEH").Text = "19";
                // With only three of the four work-time boxes filled, the form still refuses.
                Assert.Equal(new[] { "工作时间未填写" }, Answering(() => Click(form, "btOK")));
                Ctl<TextBox>(form, "txtWordTimeEM").Text = "45";
                Ctl<CheckBox>(form, "cbChangeSave").Checked = false;
                Ctl<DateTimePicker>(form, "dtDevDateTime").Value = new DateTime(2025, 3, 4, 5, 6, 7);
                Click(form, "btOK");
                // Waiting for btOK to be enabled as well ensures the write has ended before the
                // form is disposed.
                Assert.True(Until(() => Ctl<TextBox>(form, "txtMsg").Text.Contains("【完成设置！】************\r\n") && Ctl<Button>(form, "btOK").Enabled));
                Assert.Equal(100, Ctl<ProgressBar>(form, "progressBar1").Value);
            }
            // These reads come after the using block, when the form is closed and all writes are
            // in the counter file.
            Assert.Equal(new[] { "0" }, Memory(counter, "speed"));
            // Combo indices are stored as they are: index 5 gives interval 5 and index 0 gives
            // speed 0.
            Assert.Equal(new[] { "5" }, Memory(counter, "interval"));
            Assert.Equal(new[] { "7 15 19 45" }, Memory(counter, "worktime"));
            // Unchecking cbChangeSave stores dynamic 0.
            Assert.Equal(new[] { "0" }, Memory(counter, "dynamic"));
            // The clock is stored as two-digit year, month, day, hour, minute and second, so the
            // picker's value becomes 25 3 4 5 6 7.
            Assert.Equal(new[] { "25 3 4 5 6 7" }, Memory(counter, "clock"));
        }

        [Fact]
        public void ExportWritesDailyCsvOnceAndSkipsBadDates()
        {
            ClearExports();
            string counter = NewCounter();
            using (MainForm form = Show())
            {
                Export(form);
                // The sample's six records split into one file per day, each with a header line
                // and rows in record order.
                Assert.Equal(new[] { "datetime,In,Out", "2024-01-05 09:00:00,12,7", "2024-01-05 09:30:15,20,11", "2024-01-05 10:00:45,31,18" }, Csv("20240105"));
                Assert.Equal(new[] { "datetime,In,Out", "2024-01-06 08:15:05,3,1", "2024-01-06 09:45:59,17,9", "2024-01-06 12:00:30,260,255" }, Csv("20240106"));
                // After the export, both the export position and the export count equal the record
                // count, 6.
                Assert.Equal(new[] { "6" }, Memory(counter, "exportpos"));
                Assert.Equal(new[] { "6" }, Memory(counter, "exportcount"));
                Assert.Contains("已经到缓存结尾\r\n【导出完成！】  合格数据:6 条 不合格数据:0 条\r\n", Ctl<TextBox>(form, "txtMsg").Text);

                // A second export finds nothing new, so no third file appears and each file keeps
                // its four lines.
                Export(form);
                Assert.Equal(2, Directory.GetFiles(ExportDir).Length);
                Assert.Equal(4, Csv("20240105").Length);
                Assert.Equal(4, Csv("20240106").Length);
            }

            ClearExports();
            // Records read year month day hour minute second In Out; 24 2 1 8 0 1 1 2 becomes the
            // row 2024-02-01 08:00:01,1,2. The second record has month 13.
            counter = NewCounter("24 2 1 8 0 1 1 2", "24 13 1 8 0 2 3 4", "24 2 1 8 0 3 5 6", "24 2 1 8 0 4 7 8", "24 2 1 8 0 5 9 10", "24 2 1 8 0 6 11 12");
            using (MainForm form = Show())
            {
                Export(form);
                Assert.Equal(new[] { "datetime,In,Out", "2024-02-01 08:00:01,1,2", "2024-02-01 08:00:03,5,6", "2024-02-01 08:00:04,7,8", "2024-02-01 08:00:05,9,10", "2024-02-01 08:00:06,11,12" }, Csv("20240201"));
                // The bad record is skipped but still passed over, so the export position still
                // reaches 6.
                Assert.Equal(new[] { "6" }, Memory(counter, "exportpos"));
                string msg = Ctl<TextBox>(form, "txtMsg").Text;
                // The message prints the bad time without zero padding.
                Assert.Contains("日期错误:2024-13-01 8:0:2\r\n", msg);
                Assert.Contains("合格数据:5 条 不合格数据:1 条", msg);
            }
        }

        [Fact]
        public void ClearCacheNeedsTwoConfirmationsAndARead()
        {
            string counter = NewCounter();
            using (MainForm form = Show())
            {
                // Before any read, confirming both prompts still ends in a box asking for a read
                // first, and Last picks that final box.
                Assert.Equal("清除缓存前需要先读取配置", Answering(() => Click(form, "btClrCache"), DialogResult.Yes, DialogResult.Yes, DialogResult.OK).Last());
                Click(form, "btUpdate");
                // Answering No to the first prompt stops after one box.
                Assert.Single(Answering(() => Click(form, "btClrCache"), DialogResult.No));
                // Yes and then No stops at the second prompt, and all six records stay.
                Assert.Equal(2, Answering(() => Click(form, "btClrCache"), DialogResult.Yes, DialogResult.No).Count);
                Assert.Equal(6, Memory(counter, "record").Length);

                // A single reply is reused, so both prompts get Yes.
                Assert.Equal(2, Answering(() => Click(form, "btClrCache"), DialogResult.Yes).Count);
                Assert.True(Until(() => Ctl<TextBox>(form, "txtMsg").Text.Contains("清除成功！\r\n")));
            }
            // A cleared cache has no records, read and export positions at the old count 6, and
            // export count 0.
            Assert.Empty(Memory(counter, "record"));
            Assert.Equal(new[] { "6" }, Memory(counter, "readpos"));
            Assert.Equal(new[] { "6" }, Memory(counter, "exportpos"));
            Assert.Equal(new[] { "0" }, Memory(counter, "exportcount"));
        }

        [Fact]
        public void AgainExportRewindsSoNextExportRepeatsRows()
        {
            ClearExports();
            string counter = NewCounter();
            using (MainForm form = Show())
            {
                Export(form);
                // The counter file is checked right after the click without waiting, so btAgin
                // must rewind both values before it returns.
                Click(form, "btAgin");
                Assert.Equal(new[] { "0" }, Memory(counter, "exportpos"));
                Assert.Equal(new[] { "0" }, Memory(counter, "exportcount"));
                Assert.True(Until(() => Ctl<TextBox>(form, "txtReadCache").Text == "0"));
                Export(form);
            }
            // The second export adds the same day's three rows to the existing file: 1 header + 3
            // + 3 gives 7 lines, and row 4 repeats row 1.
            Assert.Equal(7, Csv("20240105").Length);
            Assert.Equal(Csv("20240105")[1], Csv("20240105")[4]);
        }

        [Fact]
        public void CacheDirectoryIsCreatedAndHandedToDesktop()
        {
            ClearExports();
            // No counter is connected, so the folder must be created without a device.
            NoCounter();
            using (MainForm form = Show())
            {
                // Record.Exception lets the folder check run even when handing the folder to the
                // desktop throws.
                Exception opened = Record.Exception(() => Click(form, "btOpenExport"));
                Assert.True(Directory.Exists(ExportDir));
                // Debian 的 Mono 6.8 不为目录启动 xdg-open，Process.Start 报 Win32Exception（见 README）
                Assert.True(opened == null || opened is System.ComponentModel.Win32Exception, opened?.ToString());
            }
        }
}
}
