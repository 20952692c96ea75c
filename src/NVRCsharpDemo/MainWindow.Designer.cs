namespace NVRCsharpDemo
{
    partial class MainWindow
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
            this.button_netInfo = new System.Windows.Forms.Button();
            this.button_syncTime = new System.Windows.Forms.Button();
            this.textBox_info = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // button_netInfo
            // 
            this.button_netInfo.Location = new System.Drawing.Point(12, 12);
            this.button_netInfo.Name = "button_netInfo";
            this.button_netInfo.Size = new System.Drawing.Size(75, 23);
            this.button_netInfo.TabIndex = 0;
            this.button_netInfo.Text = "网络设置";
            this.button_netInfo.UseVisualStyleBackColor = true;
            this.button_netInfo.Click += new System.EventHandler(this.button_netInfo_Click);
            // 
            // button_syncTime
            // 
            this.button_syncTime.Location = new System.Drawing.Point(93, 12);
            this.button_syncTime.Name = "button_syncTime";
            this.button_syncTime.Size = new System.Drawing.Size(75, 23);
            this.button_syncTime.TabIndex = 1;
            this.button_syncTime.Text = "平台校时";
            this.button_syncTime.UseVisualStyleBackColor = true;
            this.button_syncTime.Click += new System.EventHandler(this.button_syncTime_Click);
            // 
            // textBox_info
            // 
            this.textBox_info.Location = new System.Drawing.Point(12, 41);
            this.textBox_info.Multiline = true;
            this.textBox_info.Name = "textBox_info";
            this.textBox_info.ReadOnly = true;
            this.textBox_info.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_info.Size = new System.Drawing.Size(400, 196);
            this.textBox_info.TabIndex = 2;
            // 
            // MainWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 249);
            this.Controls.Add(this.textBox_info);
            this.Controls.Add(this.button_syncTime);
            this.Controls.Add(this.button_netInfo);
            this.Name = "MainWindow";
            this.Text = "MainWindow";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button button_netInfo;
        private System.Windows.Forms.Button button_syncTime;
        private System.Windows.Forms.TextBox textBox_info;
    }
}
