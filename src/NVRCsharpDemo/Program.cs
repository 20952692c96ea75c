/*
 * Launches the Windows Forms main window and offers a helper that re-encodes a video through an
 * ffmpeg executable shipped beside the application. convert quotes both paths, builds the ffmpeg
 * argument string and hands it to RunMyProcess, which starts ffmpeg without a window and blocks
 * until it exits.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace NVRCsharpDemo
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainWindow());
        }
    }

    public class ProcessStartInfo
    {
        /// <summary>
        /// Resolved against the application base directory, so ffmpeg.exe must sit under ffmpeg\bin
        /// next to the program.
        /// </summary>
        private static string FFmpegPath = AppDomain.CurrentDomain.BaseDirectory + @"ffmpeg\bin\ffmpeg.exe";
        public static void convert(String srcvideo,String desvideo)
        {
            // -r 2 keeps two frames per second and -b:v 100k targets 100 kbit/s, so a 10-second
            // source yields about 20 frames.
            string Parameters = String.Format(" -i {0} -r 2 -vcodec libx264 -b:v 100k {1}", QuoteArgument(srcvideo), QuoteArgument(desvideo));
            RunMyProcess(Parameters);
            
        }
        public static void RunMyProcess(string Parameters)
        {
            var proc = new Process();
            proc.StartInfo.FileName = FFmpegPath;
            proc.StartInfo.Arguments = Parameters;
            proc.StartInfo.UseShellExecute = false;
            proc.StartInfo.CreateNoWindow = true;
            proc.Start();
            Console.WriteLine("开始抽帧...");
            // Blocks the calling thread until ffmpeg finishes; the exit code is not checked.
            proc.WaitForExit();
            proc.Close();
            Console.WriteLine("抽帧完成");
        }
        private static string QuoteArgument(string value)
        {
            // Null becomes an empty quoted argument, so the -i and output positions stay in place.
            if (value == null)
            {
                return "\"\"";
            }
            return "\"" + value.Replace("\"", "\\\"") + "\"";
        }
    }
}
