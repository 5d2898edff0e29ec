namespace xlTap {
    public partial class Form1 {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.btnAudio = new System.Windows.Forms.Button();
            this.lblAudioPath = new System.Windows.Forms.Label();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnTap = new System.Windows.Forms.Button();
            this.ofdAudio = new System.Windows.Forms.OpenFileDialog();
            this.sfdExport = new System.Windows.Forms.SaveFileDialog();
            this.btnPlay = new System.Windows.Forms.Button();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.lblTime = new System.Windows.Forms.Label();
            this.lblNumTaps = new System.Windows.Forms.Label();
            this.lblHumanTime = new System.Windows.Forms.Label();
            this.focusHolder = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btnAudio
            // 
            this.btnAudio.Location = new System.Drawing.Point(12, 12);
            this.btnAudio.Name = "btnAudio";
            this.btnAudio.Size = new System.Drawing.Size(34, 26);
            this.btnAudio.TabIndex = 0;
            this.btnAudio.TabStop = false;
            this.btnAudio.Text = "...";
            this.btnAudio.UseVisualStyleBackColor = true;
            this.btnAudio.Click += new System.EventHandler(this.btnAudio_Click);
            // 
            // lblAudioPath
            // 
            this.lblAudioPath.AutoSize = true;
            this.lblAudioPath.Location = new System.Drawing.Point(52, 19);
            this.lblAudioPath.Name = "lblAudioPath";
            this.lblAudioPath.Size = new System.Drawing.Size(86, 13);
            this.lblAudioPath.TabIndex = 1;
            this.lblAudioPath.Text = "Select Audio File";
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(510, 14);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.TabIndex = 2;
            this.btnExport.TabStop = false;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnTap
            // 
            this.btnTap.Location = new System.Drawing.Point(73, 101);
            this.btnTap.Name = "btnTap";
            this.btnTap.Size = new System.Drawing.Size(424, 247);
            this.btnTap.TabIndex = 3;
            this.btnTap.TabStop = false;
            this.btnTap.Text = "Tap Here!";
            this.btnTap.UseVisualStyleBackColor = true;
            this.btnTap.Click += new System.EventHandler(this.btnTap_Click);
            // 
            // ofdAudio
            // 
            this.ofdAudio.FileName = "openFileDialog1";
            // 
            // btnPlay
            // 
            this.btnPlay.Location = new System.Drawing.Point(73, 54);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new System.Drawing.Size(118, 41);
            this.btnPlay.TabIndex = 4;
            this.btnPlay.TabStop = false;
            this.btnPlay.Text = "Play";
            this.btnPlay.UseVisualStyleBackColor = true;
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            // 
            // timer
            // 
            this.timer.Enabled = true;
            this.timer.Interval = 1;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.Location = new System.Drawing.Point(462, 68);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(35, 13);
            this.lblTime.TabIndex = 5;
            this.lblTime.Text = "label1";
            // 
            // lblNumTaps
            // 
            this.lblNumTaps.AutoSize = true;
            this.lblNumTaps.Location = new System.Drawing.Point(70, 360);
            this.lblNumTaps.Name = "lblNumTaps";
            this.lblNumTaps.Size = new System.Drawing.Size(35, 13);
            this.lblNumTaps.TabIndex = 6;
            this.lblNumTaps.Text = "label1";
            // 
            // lblHumanTime
            // 
            this.lblHumanTime.AutoSize = true;
            this.lblHumanTime.Location = new System.Drawing.Point(462, 360);
            this.lblHumanTime.Name = "lblHumanTime";
            this.lblHumanTime.Size = new System.Drawing.Size(35, 13);
            this.lblHumanTime.TabIndex = 7;
            this.lblHumanTime.Text = "label1";
            // 
            // focusHolder
            // 
            this.focusHolder.Location = new System.Drawing.Point(362, 283);
            this.focusHolder.Name = "focusHolder";
            this.focusHolder.Size = new System.Drawing.Size(100, 20);
            this.focusHolder.TabIndex = 8;
            this.focusHolder.KeyDown += new System.Windows.Forms.KeyEventHandler(this.focusHolder_KeyDown_1);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(597, 429);
            this.Controls.Add(this.lblHumanTime);
            this.Controls.Add(this.lblNumTaps);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.btnPlay);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.lblAudioPath);
            this.Controls.Add(this.btnAudio);
            this.Controls.Add(this.btnTap);
            this.Controls.Add(this.focusHolder);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(613, 467);
            this.MinimumSize = new System.Drawing.Size(613, 467);
            this.Name = "Form1";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "XLTap";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Button btnAudio;
        private System.Windows.Forms.Label lblAudioPath;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnTap;
        private System.Windows.Forms.OpenFileDialog ofdAudio;
        private System.Windows.Forms.SaveFileDialog sfdExport;
        private System.Windows.Forms.Button btnPlay;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Label lblNumTaps;
        private System.Windows.Forms.Label lblHumanTime;
        private System.Windows.Forms.TextBox focusHolder;
    }
}
