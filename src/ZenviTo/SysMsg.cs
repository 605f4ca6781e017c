/*
 * Collects message lines from any thread in one shared buffer and appends each line, with a time
 * stamp, to a per-day log file in a Log folder beside the assembly. GetMsg drains the buffer for
 * display. A single lock covers both the buffer and the file write, so the log keeps the same
 * order as the buffer.
 */
using System.IO;
using System.Reflection;
using System.Text;

namespace System
{
    /// <summary>
    /// 系统消息：任何线程用AddMsg排队一行，timer1用GetMsg取出追加到消息框；每行同时写入当天的日志文件
    /// </summary>
    public static class SysMsg
    {
        private static readonly object locker = new object();
        private static readonly StringBuilder msgs = new StringBuilder();

        /// <summary>
        /// 日志目录，在程序所在目录下
        /// </summary>
        public static string CurrLogDirectory
        {
            get { return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Log"); }
        }

        /// <summary>
        /// 当天的日志文件名
        /// </summary>
        public static string CurrLogFileName
        {
            // The name is rebuilt from the clock on each call, so lines written after midnight go
            // to the next day's file.
            get { return string.Format("{0:yyyyMMdd}.log", DateTime.Now); }
        }

        public static void AddMsg(string msg)
        {
            string line = msg + "\r\n";
            lock (locker)
            {
                msgs.Append(line);
                // Creating the folder on every message brings back a deleted Log folder; it does
                // nothing when the folder exists.
                Directory.CreateDirectory(CurrLogDirectory);
                File.AppendAllText(Path.Combine(CurrLogDirectory, CurrLogFileName), string.Format("{0:HH:mm:ss} {1}", DateTime.Now, line));
            }
        }

        /// <summary>
        /// 取出排队的全部消息，没有时为空串
        /// </summary>
        public static string GetMsg()
        {
            lock (locker)
            {
                string msg = msgs.ToString();
                msgs.Clear();
                return msg;
            }
        }
    }
}
