/*
 * Main form that loads the network settings from config.test into public static fields when it is
 * built, opens the settings dialog, and sets the local clock to the platform time. The static
 * fields are the shared state: the constructor fills them, and the sync button builds its platform
 * client from them at click time, so a later change to the fields takes effect on the next click.
 */
using System;
using System.Windows.Forms;
using MiraVio;

namespace NVRCsharpDemo
{
    public partial class MainWindow : Form
    {
        /// <summary>
        /// 平台地址，查询与上传共用
        /// </summary>
        public static string NET_jkdz = "";
        /// <summary>
        /// 检验站编号
        /// </summary>
        public static string NET_stationNo = "";
        /// <summary>
        /// jkuser
        /// </summary>
        public static string NET_testlineNo = "";
        /// <summary>
        /// jkpasswd
        /// </summary>
        public static string NET_authCode = "";
        /// <summary>
        /// 视频存放路径
        /// </summary>
        public static string video_path = "";
        public static int NET_port = 0;

        /// <summary>
        /// 启动时从 config.test 读取网络设置，键名与 FrmNetInfo 保存时相同。
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            ConfigFile configFile = ConfigFile.LoadOrCreateFile("config.test");
            NET_jkdz = configFile["jkdz"] ?? "";
            NET_authCode = configFile["authCode"] ?? "";
            NET_stationNo = configFile["stationNo"] ?? "";
            NET_testlineNo = configFile["testlineNo"] ?? "";
            video_path = configFile["VideoPath"] ?? "";
            // A missing key gives null from the indexer, which ?? turns into an empty string
            // above. TryParse leaves NET_port at 0 when Port is missing or is not a number.
            int.TryParse(configFile["Port"], out NET_port);
        }

        private void button_netInfo_Click(object sender, EventArgs e)
        {
            using (FrmNetInfo frmNetInfo = new FrmNetInfo())
            {
                frmNetInfo.ShowDialog(this);
            }
        }

        /// <summary>
        /// 平台校时：取平台时间，成功后设置本机时间，界面显示平台返回信息及设置结果。
        /// </summary>
        private void button_syncTime_Click(object sender, EventArgs e)
        {
            // NET_jkdz is passed for both address arguments, so queries and uploads go to the same
            // address.
            GarriVia2018 platform = new GarriVia2018(NET_testlineNo, NET_authCode, NET_jkdz, NET_jkdz, NET_stationNo);
            DateTime sysTime;
            string receiveMsg;
            if (platform.getSystemTime(out sysTime, out receiveMsg))
            {
                // The time goes back to text for SetLocalTimeByStr. When the query fails,
                // receiveMsg is shown as returned, with no suffix.
                if (SetSystemDateTime.SetLocalTimeByStr(sysTime.ToString("yyyy-MM-dd HH:mm:ss")))
                    receiveMsg += "\r\n本机时间已设置为平台时间";
                else
                    receiveMsg += "\r\n本机时间设置失败";
            }
            textBox_info.Text = receiveMsg;
        }
    }
}
