/*
 * Drives the WinForms program directly. Each test runs in a new temp folder that is made the
 * current directory, so config.test lands there, and Dispose restores the directory and deletes
 * the folder. Two tests click real buttons on shown forms and read back the static settings or the
 * info box. The others check SetLocalTimeByStr on bad input and check the ffmpeg-based convert,
 * which runs inside a separate AppDomain.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using NVRCsharpDemo;
using Xunit;

namespace Backend.Tests
{
    public class ProgramTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly string startFolder = Environment.CurrentDirectory;

        public ProgramTests()
        {
            Directory.CreateDirectory(folder);
            // config.test is resolved against the current directory, as the program does.
            Environment.CurrentDirectory = folder;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = startFolder;
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// PerformClick raises Click only when the button can be selected, which is why each test
        /// shows its form before clicking.
        /// </summary>
        private static void Click(Form form, string button)
        {
            ((Button)form.Controls[button]).PerformClick();
        }

        [Fact]
        public void SaveButtonStoresSettingsThatTheNextStartLoads()
        {
            // Building and dropping a MainWindow runs LoadOrCreateFile, so config.test already
            // exists, empty, before the dialog saves into it.
            new MainWindow().Dispose();
            FrmNetInfo form = new FrmNetInfo();
            form.Show();
            form.Controls["textBox_jkdz"].Text = "http://127.0.0.1:5080/";
            form.Controls["textBox_StationNo"].Text = "4401001";
            form.Controls["textBox_TestLineNo"].Text = "line1";
            form.Controls["textBox_authCode"].Text = "secret";
            form.Controls["tb_video_path"].Text = "/srv/video";
            form.Controls["textBox_Port"].Text = "8081";
            Click(form, "button_saveNetInfo");

            Assert.True(form.IsDisposed);
            Assert.Contains("stationNo=4401001", File.ReadAllLines("config.test"));
            // Clearing the statics proves that the second MainWindow fills them from the file.
            // Port comes back parsed as the int 8081.
            MainWindow.NET_jkdz = MainWindow.NET_stationNo = MainWindow.NET_testlineNo = MainWindow.NET_authCode = MainWindow.video_path = "";
            MainWindow.NET_port = 0;
            new MainWindow().Dispose();
            Assert.Equal(new object[] { "http://127.0.0.1:5080/", "4401001", "line1", "secret", "/srv/video", 8081 },
                new object[] { MainWindow.NET_jkdz, MainWindow.NET_stationNo, MainWindow.NET_testlineNo, MainWindow.NET_authCode, MainWindow.video_path, MainWindow.NET_port });
        }

        [Fact]
        public void SyncTimeButtonSetsTheClockToThePlatformTime()
        {
            string url = ScriptedPlatform.FreeUrl();
            ScriptedPlatform platform = new ScriptedPlatform(url);
            platform.Start();
            // Written before MainWindow is built, because the constructor is where the settings
            // are read.
            File.WriteAllLines("config.test", new[] { "jkdz=" + url, "stationNo=4401001", "testlineNo=line1", "authCode=secret" });
            try
            {
                using (MainWindow window = new MainWindow())
                {
                    window.Show();
                    Click(window, "button_syncTime");
                    string shown = window.Controls["textBox_info"].Text;
                    // The info box is expected to show the platform's current-time text for today
                    // and to end with the success suffix that the click handler adds.
                    Assert.Contains("当前时间：" + DateTime.Now.ToString("yyyy-MM-dd"), shown);
                    Assert.EndsWith("本机时间已设置为平台时间", shown);
                }
                // The station number passed last to GarriVia2018 is expected in the first
                // request's body as inspstationcode.
                Assert.Equal("4401001", (string)platform.Requests[0]["body"][0]["inspstationcode"]);
            }
            finally
            {
                platform.Stop();
            }
        }

        [Fact]
        public void SetLocalTimeByStrThrowsOnTextThatIsNoDate()
        {
            Assert.Throws<FormatException>(() => SetSystemDateTime.SetLocalTimeByStr("not a date"));
        }

        [Fact]
        public void ConvertWritesH264AtTwoFramesASecond()
        {
            // The destination name holds a space, so the test also covers a path with a space.
            string source = Path.Combine(folder, "source.mp4");
            string destination = Path.Combine(folder, "out put.mp4");
            // A two-second 160x120 test pattern at 25 fps. ffmpeg and ffprobe must be on the PATH.
            Run("ffmpeg", "-v error -f lavfi -i testsrc=duration=2:size=160x120:rate=25 \"" + source + "\"");

            ConvertAsTheProgram(source, destination);

            // ffprobe prints the codec name and the frame rate on separate lines, so the output
            // reads "h264" then "2/1".
            Assert.Equal("h264\n2/1", Run("ffprobe", "-v error -select_streams v:0 -show_entries stream=codec_name,r_frame_rate -of default=nw=1:nk=1 \"" + destination + "\"").Trim());
            // A missing source is expected to leave no output file, and convert must not throw.
            ConvertAsTheProgram(Path.Combine(folder, "missing.mp4"), Path.Combine(folder, "none.mp4"));
            Assert.False(File.Exists(Path.Combine(folder, "none.mp4")));
        }

        /// <summary>
        /// convert looks for ffmpeg right after the base directory, which ends with a separator in
        /// the program but not in the test host's domain: so it runs in one set up as the program's.
        /// </summary>
        private static void ConvertAsTheProgram(string source, string destination)
        {
            AppDomain program = AppDomain.CreateDomain("program", null,
                new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/" });
            // DoCallBack takes a delegate with no arguments, so the paths travel as domain data,
            // and ConvertInDomain reads them back inside the new domain.
            program.SetData("source", source);
            program.SetData("destination", destination);
            program.DoCallBack(ConvertInDomain);
            AppDomain.Unload(program);
        }

        private static void ConvertInDomain()
        {
            AppDomain domain = AppDomain.CurrentDomain;
            NVRCsharpDemo.ProcessStartInfo.convert((string)domain.GetData("source"), (string)domain.GetData("destination"));
        }

        private static string Run(string program, string arguments)
        {
            // Reading all of standard output before WaitForExit keeps a full pipe buffer from
            // blocking the child process indefinitely.
            using (Process process = Process.Start(new System.Diagnostics.ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }
    }
}
