/*
 * Appends timestamped lines to SocketLog.txt in the application base directory through one static
 * method. A single lock serialises the appends, so calls from several threads never write to the
 * file at the same time.
 */
using System;
using System.IO;
using System.Text;

namespace ini
{
    public class INIIO
    {
        private static readonly object logLock = new object();

        /// <summary>
        /// 保存通讯日志：把发送、接收及异常信息连同当前时间追加到程序目录下的 SocketLog.txt。
        /// 写日志失败只输出到控制台，不会把异常抛给调用者。
        /// </summary>
        /// <param name="info">日志内容</param>
        public static void saveSocketLogInf(string info)
        {
            try
            {
                lock (logLock)
                {
                    // Each entry starts with the time to the millisecond and ends with CRLF, so a
                    // multi-line info still begins with one timestamp.
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SocketLog.txt"),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + info + "\r\n", Encoding.UTF8);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("saveSocketLogInf函数执行异常" + ex.Message);
            }
        }
    }
}
