/*
 * Keeps key=value settings in a dictionary and mirrors them to one UTF-8 file. LoadOrCreateFile
 * fills the dictionary from the file, or writes an empty file when none exists. The indexer reads
 * from the dictionary, and every set rewrites the whole file from it.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace NVRCsharpDemo
{
    /// <summary>
    /// 配置文件：每行一项 key=value。每次设置一项都立即写回文件，无需另行保存。
    /// </summary>
    public class ConfigFile
    {
        private readonly string path;
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        private ConfigFile(string path)
        {
            this.path = path;
        }

        /// <summary>
        /// 读取配置文件，文件不存在时创建一个空文件。
        /// </summary>
        public static ConfigFile LoadOrCreateFile(string path)
        {
            ConfigFile configFile = new ConfigFile(path);
            if (!File.Exists(path))
            {
                configFile.Save();
                return configFile;
            }
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                int index = line.IndexOf('=');
                // index > 0 skips lines with no '=' and lines that start with '=', so an empty key
                // never enters. The value keeps everything after the first '=': "a=b=c" gives key
                // "a" and value "b=c". A later duplicate key overwrites an earlier one.
                if (index > 0)
                    configFile.values[line.Substring(0, index)] = line.Substring(index + 1);
            }
            return configFile;
        }

        /// <summary>
        /// 取不存在的项返回 null。
        /// </summary>
        public string this[string key]
        {
            get
            {
                string value;
                return values.TryGetValue(key, out value) ? value : null;
            }
            set
            {
                values[key] = value;
                Save();
            }
        }

        private void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> item in values)
                lines.Add(item.Key + "=" + item.Value);
            // Lines the loader skipped are not in values, so they disappear from the file on the
            // first set.
            File.WriteAllLines(path, lines, Encoding.UTF8);
        }
    }
}
