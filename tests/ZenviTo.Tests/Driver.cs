/*
 * Drives MainForm on the test thread as a user would. It points CH375_DEVICE at a counter memory
 * file, finds controls by name and clicks them, pumps the message loop while waiting, and answers
 * message boxes through reflection. Test parallelization is off for the assembly because the
 * environment variables, Config.xml and the export folder are shared by every test.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZenviTo.Tests
{
    /// <summary>
    /// 像用户一样驱动主窗口：准备计数器存储文件，点击控件，泵消息，回答消息框
    /// </summary>
    static class Driver
    {
        public static readonly string ExeDir = Path.GetDirectoryName(typeof(MainForm).Assembly.Location);

        /// <summary>
        /// 样例计数器（stubs/counter.txt）的副本接为CH375_DEVICE；给出records时换掉样例的记录
        /// </summary>
        public static string NewCounter(params string[] records)
        {
            // A unique temporary name keeps each test's counter memory separate from the others.
            string path = Path.Combine(Path.GetTempPath(), "counter-" + Guid.NewGuid().ToString("N") + ".txt");
            List<string> lines = File.ReadAllLines(Path.Combine(ExeDir, "counter.txt")).ToList();
            if (records.Length > 0)
            {
                // Only lines that start with "record " are replaced; every other sample line
                // stays, and the new records go at the end.
                lines.RemoveAll(l => l.StartsWith("record "));
                lines.AddRange(records.Select(r => "record " + r));
            }
            File.WriteAllLines(path, lines);
            // The variable is set before Show, so the next form connects to this file.
            Environment.SetEnvironmentVariable("CH375_DEVICE", path);
            return path;
        }

        /// <summary>
        /// 计数器存储文件里名为name的各行的值
        /// </summary>
        public static string[] Memory(string path, string name)
        {
            // Example: for name speed, the line "speed 0" gives "0", while "speedx 1" does not
            // match because of the required space.
            return File.ReadAllLines(path).Where(l => l.StartsWith(name + " ")).Select(l => l.Substring(name.Length + 1)).ToArray();
        }

        /// <summary>
        /// 没有接计数器
        /// </summary>
        public static void NoCounter()
        {
            // Points at a file name that no helper here creates, so no counter is found.
            Environment.SetEnvironmentVariable("CH375_DEVICE", Path.Combine(Path.GetTempPath(), "no-counter.txt"));
        }

        /// <summary>
        /// 去掉Config.xml后打开主窗口，界面为默认的中文
        /// </summary>
        public static MainForm Show()
        {
            // A missing Config.xml makes Config.LoadConfig return defaults, so language 0 applies
            // and the Chinese texts the tests compare against appear.
            File.Delete(Path.Combine(ExeDir, "Config.xml"));
            return Open();
        }

        public static MainForm Open()
        {
            MainForm form = new MainForm();
            form.Show();
            // Pumping for 100 ms lets the form's load and first paint messages run before tests
            // touch its controls.
            Pump(100);
            return form;
        }

        public static T Ctl<T>(Form form, string name) where T : Control
        {
            // Searches nested containers too; a name that is not found throws from the [0] index.
            return (T)form.Controls.Find(name, true)[0];
        }

        public static void Click(Form form, string name)
        {
            // PerformClick runs the handler on this thread, so a modal box it opens blocks until
            // the timer in Answering closes it.
            Ctl<Button>(form, name).PerformClick();
        }

        public static void ClickLabel(Form form, string name)
        {
            // Labels have no PerformClick, so the protected OnClick is called through reflection,
            // which raises Click as a user's click would.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Ctl<Label>(form, name), new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Returns false after ms, ten seconds by default, instead of throwing, which is why
        /// callers wrap it in Assert.True. Each round processes pending messages, so the form's
        /// timers and invokes keep running.
        /// </summary>
        public static bool Until(Func<bool> done, int ms = 10000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!done())
            {
                if (sw.ElapsedMilliseconds > ms)
                    return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        public static void Pump(int ms)
        {
            // A condition that is never true turns Until into a fixed-length message pump.
            Until(() => false, ms);
        }

        /// <summary>
        /// 执行act，期间弹出的消息框依次按replies回答（不够时用最后一个，没有时按确定），返回各消息框的文字
        /// </summary>
        public static List<string> Answering(Action act, params DialogResult[] replies)
        {
            List<string> texts = new List<string>();
            List<Form> seen = new List<Form>();
            // A Windows Forms timer ticks on this thread inside each box's modal loop, so it can
            // answer a box while act is blocked in it.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().ToArray())
                {
                    // Boxes are recognised by the private type name MessageBoxForm and read
                    // through private fields, so this depends on that implementation; seen stops a
                    // box from being answered twice.
                    if (box.GetType().Name != "MessageBoxForm" || !box.Visible || seen.Contains(box))
                        continue;
                    seen.Add(box);
                    texts.Add((string)Field(box, "msgbox_text"));
                    // Example: with replies Yes, No the first box gets Yes and the second and
                    // every later box get No; with no replies each box gets OK.
                    DialogResult reply = replies.Length == 0 ? DialogResult.OK : replies[Math.Min(texts.Count, replies.Length) - 1];
                    ((Button[])Field(box, "buttons")).First(b => b != null && b.Text == reply.ToString()).PerformClick();
                }
            };
            timer.Start();
            try
            {
                act();
            }
            finally
            {
                // Disposing in finally stops the timer even when act throws, so it cannot answer
                // boxes from a later step.
                timer.Dispose();
            }
            return texts;
        }

        private static object Field(object obj, string name)
        {
            return obj.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(obj);
        }
    }
}
