/*
 * Keeps the program settings, at present only the language index, in one shared instance and
 * stores them as XML in Config.xml beside the executing assembly. LoadConfig falls back to
 * defaults when the file is missing, and SaveConfig overwrites the file with this instance.
 */
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

namespace ZenviTo
{
    /// <summary>
    /// 程序配置，保存在程序所在目录的Config.xml
    /// </summary>
    public class Config
    {
        public static Config AppConfig { get; set; } = new Config();

        /// <summary>
        /// 0 简体中文，1 English，与cmbLanguage顺序相同
        /// </summary>
        public int Language { get; set; } = 0;

        private static string FileName
        {
            get { return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Config.xml"); }
        }

        /// <summary>
        /// 读取配置，文件不存在时用默认值
        /// </summary>
        public static Config LoadConfig()
        {
            // LoadConfig returns a new object and does not set AppConfig; the caller has to assign
            // it.
            if (!File.Exists(FileName))
                return new Config();
            using (FileStream fs = File.OpenRead(FileName))
            {
                // A file that exists but does not hold valid Config XML makes Deserialize throw,
                // and nothing here catches it.
                return (Config)new XmlSerializer(typeof(Config)).Deserialize(fs);
            }
        }

        public void SaveConfig()
        {
            using (FileStream fs = File.Create(FileName))
            {
                new XmlSerializer(typeof(Config)).Serialize(fs, this);
            }
        }
    }
}
