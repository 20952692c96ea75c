namespace NVRCsharpDemo
{
    partial class FrmNetInfo
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.button_saveNetInfo = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_jkdz = new System.Windows.Forms.TextBox();
            this.textBox_StationNo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_TestLineNo = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_authCode = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.button_exitNetConfig = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.tb_video_path = new System.Windows.Forms.TextBox();
            this.bt_get_path = new System.Windows.Forms.Button();
            this.textBox_Port = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // button_saveNetInfo
            // 
            this.button_saveNetInfo.Location = new System.Drawing.Point(251, 205);
            this.button_saveNetInfo.Name = "button_saveNetInfo";
            this.button_saveNetInfo.Size = new System.Drawing.Size(75, 23);
            this.button_saveNetInfo.TabIndex = 0;
            this.button_saveNetInfo.Text = "保  存";
            this.button_saveNetInfo.UseVisualStyleBackColor = true;
            this.button_saveNetInfo.Click += new System.EventHandler(this.button_saveNetInfo_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(85, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(23, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "url";
            // 
            // textBox_jkdz
            // 
            this.textBox_jkdz.Location = new System.Drawing.Point(114, 22);
            this.textBox_jkdz.Name = "textBox_jkdz";
            this.textBox_jkdz.Size = new System.Drawing.Size(269, 21);
            this.textBox_jkdz.TabIndex = 2;
            // 
            // textBox_StationNo
            // 
            this.textBox_StationNo.Location = new System.Drawing.Point(114, 80);
            this.textBox_StationNo.Name = "textBox_StationNo";
            this.textBox_StationNo.Size = new System.Drawing.Size(269, 21);
            this.textBox_StationNo.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(43, 83);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "检验站编号";
            // 
            // textBox_TestLineNo
            // 
            this.textBox_TestLineNo.Location = new System.Drawing.Point(114, 109);
            this.textBox_TestLineNo.Name = "textBox_TestLineNo";
            this.textBox_TestLineNo.Size = new System.Drawing.Size(269, 21);
            this.textBox_TestLineNo.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(67, 112);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "jkuser";
            // 
            // textBox_authCode
            // 
            this.textBox_authCode.Location = new System.Drawing.Point(114, 138);
            this.textBox_authCode.Name = "textBox_authCode";
            this.textBox_authCode.Size = new System.Drawing.Size(269, 21);
            this.textBox_authCode.TabIndex = 8;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(55, 141);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "jkpasswd";
            // 
            // button_exitNetConfig
            // 
            this.button_exitNetConfig.Location = new System.Drawing.Point(114, 205);
            this.button_exitNetConfig.Name = "button_exitNetConfig";
            this.button_exitNetConfig.Size = new System.Drawing.Size(75, 23);
            this.button_exitNetConfig.TabIndex = 9;
            this.button_exitNetConfig.Text = "取  消";
            this.button_exitNetConfig.UseVisualStyleBackColor = true;
            this.button_exitNetConfig.Click += new System.EventHandler(this.button_exitNetConfig_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(31, 170);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 12);
            this.label5.TabIndex = 10;
            this.label5.Text = "视频存放路径";
            // 
            // tb_video_path
            // 
            this.tb_video_path.Location = new System.Drawing.Point(114, 167);
            this.tb_video_path.Name = "tb_video_path";
            this.tb_video_path.ReadOnly = true;
            this.tb_video_path.Size = new System.Drawing.Size(188, 21);
            this.tb_video_path.TabIndex = 11;
            // 
            // bt_get_path
            // 
            this.bt_get_path.Location = new System.Drawing.Point(308, 170);
            this.bt_get_path.Name = "bt_get_path";
            this.bt_get_path.Size = new System.Drawing.Size(75, 23);
            this.bt_get_path.TabIndex = 12;
            this.bt_get_path.Text = "选择路径";
            this.bt_get_path.UseVisualStyleBackColor = true;
            this.bt_get_path.Click += new System.EventHandler(this.bt_get_path_Click);
            // 
            // textBox_Port
            // 
            this.textBox_Port.Location = new System.Drawing.Point(114, 51);
            this.textBox_Port.Name = "textBox_Port";
            this.textBox_Port.Size = new System.Drawing.Size(269, 21);
            this.textBox_Port.TabIndex = 14;
            this.textBox_Port.Visible = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(79, 54);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 12);
            this.label6.TabIndex = 13;
            this.label6.Text = "Port";
            this.label6.Visible = false;
            // 
            // FrmNetInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 249);
            this.Controls.Add(this.textBox_Port);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.bt_get_path);
            this.Controls.Add(this.tb_video_path);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.button_exitNetConfig);
            this.Controls.Add(this.textBox_authCode);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBox_TestLineNo);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBox_StationNo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox_jkdz);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button_saveNetInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmNetInfo";
            this.Text = "FrmNetInfo";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
