/*
 * Edits the program's connection and storage settings in a borderless dialog. The constructor
 * copies the shared static values held on MainWindow into the text boxes. The save button writes
 * the boxes back to those statics and then into a ConfigFile. The folder button fills the
 * read-only video path box, and cancel closes the dialog without writing anything.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace NVRCsharpDemo
{
    public partial class FrmNetInfo : Form
    {
        /// <summary>
        /// These are the controls that InitializeComponent creates and places. The port box and its
        /// label start hidden, but the port is still loaded and parsed.
        /// </summary>
        private System.Windows.Forms.Button button_saveNetInfo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox_jkdz;
        private System.Windows.Forms.TextBox textBox_StationNo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox_TestLineNo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox_authCode;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button button_exitNetConfig;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tb_video_path;
        private System.Windows.Forms.Button bt_get_path;
        private System.Windows.Forms.TextBox textBox_Port;
        private System.Windows.Forms.Label label6;



        public FrmNetInfo()
        {
            InitializeComponent();

            // This must come after InitializeComponent, since the boxes do not exist before it
            // runs.
            textBox_jkdz.Text = MainWindow.NET_jkdz;
            textBox_StationNo.Text = MainWindow.NET_stationNo;
            textBox_TestLineNo.Text = MainWindow.NET_testlineNo;
            textBox_authCode.Text = MainWindow.NET_authCode;
            tb_video_path.Text = MainWindow.video_path;
            // The integer port is shown as decimal text, so 8080 appears as "8080".
            textBox_Port.Text = MainWindow.NET_port.ToString();
        }
        private void button_saveNetInfo_Click(object sender, EventArgs e)
        {
            // The statics are assigned in order. If int.Parse throws on an empty or non-numeric
            // port, the four text settings and the video path have already changed, the config
            // file is never opened, and the form stays open after the message.
            try
            {
                MainWindow.NET_jkdz = textBox_jkdz.Text;
                MainWindow.NET_stationNo = textBox_StationNo.Text;
                MainWindow.NET_testlineNo = textBox_TestLineNo.Text;
                MainWindow.NET_authCode = textBox_authCode.Text;
                MainWindow.video_path = tb_video_path.Text;
                MainWindow.NET_port = int.Parse(textBox_Port.Text);
                // Each setting is stored under the key given here, and the port is stored as its
                // decimal string.
                ConfigFile configFile = ConfigFile.LoadOrCreateFile("config.test");

                configFile["jkdz"] = MainWindow.NET_jkdz;
                configFile["authCode"] = MainWindow.NET_authCode;
                configFile["stationNo"] = MainWindow.NET_stationNo;
                configFile["testlineNo"] = MainWindow.NET_testlineNo;
                configFile["VideoPath"] = MainWindow.video_path;
                configFile["Port"] = MainWindow.NET_port.ToString();
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("保存配置出错，请检查后重试！\r\n错误信息:" + ex.Message);
            }
        }


        private void button_exitNetConfig_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        private void bt_get_path_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog file = new FolderBrowserDialog())
            {
                file.Description = "请选择路径";
                DialogResult result = file.ShowDialog();
                // Cancel keeps the previous path. The box is read-only, so this dialog is how the
                // user changes it.
                if (result == DialogResult.Cancel)
                    return;
                tb_video_path.Text = file.SelectedPath.Trim();
            }
        }


    }
}
