namespace ExcelAddIn1
{
    partial class Preferences
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.CheckBox check_split;
        private System.Windows.Forms.Button btn_cancel;
        private System.Windows.Forms.Button btn_ok;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox comboBox_detail;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TrackBar trackBar_scaling;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox checkBox_thumbnail;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox checkBox_frames;
        private System.Windows.Forms.CheckBox checkBox_formatting;
        private System.Windows.Forms.CheckBox checkBox_autowidth;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox textBox_password;
        private System.Windows.Forms.TextBox textBox_username;
        private System.Windows.Forms.TextBox textBox_port;
        private System.Windows.Forms.TextBox textBox_host;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox checkBox_startserver;
        private System.Windows.Forms.CheckBox checkBox_usegraphics;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.CheckBox checkBox_showprogress;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.ComboBox comboBoxLanguage;
        private System.Windows.Forms.RadioButton rbtnLanguage2;
        private System.Windows.Forms.RadioButton rbtnLanguage1;
        private System.Windows.Forms.CheckBox checkBox_ckl;
        private System.Windows.Forms.RadioButton rbtnInsertGraphics2;
        private System.Windows.Forms.RadioButton rbtnInsertGraphics1;
        private System.Windows.Forms.Label label9;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Preferences));
            this.check_split = new System.Windows.Forms.CheckBox();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.btn_ok = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkBox_thumbnail = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.trackBar_scaling = new System.Windows.Forms.TrackBar();
            this.comboBox_detail = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbtnInsertGraphics2 = new System.Windows.Forms.RadioButton();
            this.rbtnInsertGraphics1 = new System.Windows.Forms.RadioButton();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.checkBox_autowidth = new System.Windows.Forms.CheckBox();
            this.checkBox_frames = new System.Windows.Forms.CheckBox();
            this.checkBox_formatting = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.checkBox_ckl = new System.Windows.Forms.CheckBox();
            this.checkBox_usegraphics = new System.Windows.Forms.CheckBox();
            this.checkBox_startserver = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textBox_password = new System.Windows.Forms.TextBox();
            this.textBox_username = new System.Windows.Forms.TextBox();
            this.textBox_port = new System.Windows.Forms.TextBox();
            this.textBox_host = new System.Windows.Forms.TextBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.checkBox_showprogress = new System.Windows.Forms.CheckBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.comboBoxLanguage = new System.Windows.Forms.ComboBox();
            this.rbtnLanguage2 = new System.Windows.Forms.RadioButton();
            this.rbtnLanguage1 = new System.Windows.Forms.RadioButton();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_scaling)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.SuspendLayout();
            // 
            // check_split
            // 
            this.check_split.Location = new System.Drawing.Point(6, 19);
            this.check_split.Name = "check_split";
            this.check_split.Size = new System.Drawing.Size(285, 17);
            this.check_split.TabIndex = 2;
            this.check_split.Text = "Split value from unit when loading parameters";
            this.check_split.UseVisualStyleBackColor = true;
            // 
            // btn_cancel
            // 
            this.btn_cancel.AutoSize = true;
            this.btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_cancel.Location = new System.Drawing.Point(247, 698);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_cancel.TabIndex = 4;
            this.btn_cancel.Text = "Cancel";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // btn_ok
            // 
            this.btn_ok.AutoSize = true;
            this.btn_ok.Location = new System.Drawing.Point(165, 698);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(75, 23);
            this.btn_ok.TabIndex = 3;
            this.btn_ok.Text = "OK";
            this.btn_ok.UseVisualStyleBackColor = true;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.check_split);
            this.groupBox2.Location = new System.Drawing.Point(13, 113);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(326, 50);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Parameters";
            // 
            // checkBox_thumbnail
            // 
            this.checkBox_thumbnail.AutoSize = true;
            this.checkBox_thumbnail.Location = new System.Drawing.Point(6, 19);
            this.checkBox_thumbnail.Name = "checkBox_thumbnail";
            this.checkBox_thumbnail.Size = new System.Drawing.Size(132, 17);
            this.checkBox_thumbnail.TabIndex = 0;
            this.checkBox_thumbnail.Text = "Show model thumbnail";
            this.checkBox_thumbnail.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(256, 142);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(30, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "large";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(93, 142);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(30, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "small";
            // 
            // trackBar_scaling
            // 
            this.trackBar_scaling.LargeChange = 10;
            this.trackBar_scaling.Location = new System.Drawing.Point(129, 124);
            this.trackBar_scaling.Maximum = 100;
            this.trackBar_scaling.Minimum = 25;
            this.trackBar_scaling.Name = "trackBar_scaling";
            this.trackBar_scaling.Size = new System.Drawing.Size(121, 45);
            this.trackBar_scaling.SmallChange = 5;
            this.trackBar_scaling.TabIndex = 6;
            this.trackBar_scaling.Value = 65;
            // 
            // comboBox_detail
            // 
            this.comboBox_detail.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_detail.FormattingEnabled = true;
            this.comboBox_detail.Items.AddRange(new object[] {
            "Coarse",
            "Normal",
            "Fine"});
            this.comboBox_detail.Location = new System.Drawing.Point(188, 45);
            this.comboBox_detail.Name = "comboBox_detail";
            this.comboBox_detail.Size = new System.Drawing.Size(121, 21);
            this.comboBox_detail.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 124);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Graphics scale:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Geometry detail:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbtnInsertGraphics2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.rbtnInsertGraphics1);
            this.groupBox1.Controls.Add(this.checkBox_thumbnail);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.comboBox_detail);
            this.groupBox1.Controls.Add(this.trackBar_scaling);
            this.groupBox1.Location = new System.Drawing.Point(13, 169);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(326, 175);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Graphics";
            // 
            // rbtnInsertGraphics2
            // 
            this.rbtnInsertGraphics2.AutoSize = true;
            this.rbtnInsertGraphics2.Location = new System.Drawing.Point(188, 76);
            this.rbtnInsertGraphics2.Name = "rbtnInsertGraphics2";
            this.rbtnInsertGraphics2.Size = new System.Drawing.Size(70, 17);
            this.rbtnInsertGraphics2.TabIndex = 11;
            this.rbtnInsertGraphics2.TabStop = true;
            this.rbtnInsertGraphics2.Text = "Snapshot";
            this.rbtnInsertGraphics2.UseVisualStyleBackColor = true;
            this.rbtnInsertGraphics2.CheckedChanged += new System.EventHandler(this.rbtnInsertGraphics2_CheckedChanged);
            // 
            // rbtnInsertGraphics1
            // 
            this.rbtnInsertGraphics1.AutoSize = true;
            this.rbtnInsertGraphics1.Location = new System.Drawing.Point(188, 99);
            this.rbtnInsertGraphics1.Name = "rbtnInsertGraphics1";
            this.rbtnInsertGraphics1.Size = new System.Drawing.Size(55, 17);
            this.rbtnInsertGraphics1.TabIndex = 10;
            this.rbtnInsertGraphics1.TabStop = true;
            this.rbtnInsertGraphics1.Text = "Export";
            this.rbtnInsertGraphics1.UseVisualStyleBackColor = true;
            this.rbtnInsertGraphics1.CheckedChanged += new System.EventHandler(this.rbtnInsertGraphics1_CheckedChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 78);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(109, 13);
            this.label9.TabIndex = 9;
            this.label9.Text = "Insert Graphics using:";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.checkBox_autowidth);
            this.groupBox3.Controls.Add(this.checkBox_frames);
            this.groupBox3.Controls.Add(this.checkBox_formatting);
            this.groupBox3.Location = new System.Drawing.Point(13, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(326, 95);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Data formatting";
            // 
            // checkBox_autowidth
            // 
            this.checkBox_autowidth.AutoSize = true;
            this.checkBox_autowidth.Location = new System.Drawing.Point(6, 65);
            this.checkBox_autowidth.Name = "checkBox_autowidth";
            this.checkBox_autowidth.Size = new System.Drawing.Size(144, 17);
            this.checkBox_autowidth.TabIndex = 3;
            this.checkBox_autowidth.Text = "Auto adjust column width";
            this.checkBox_autowidth.UseVisualStyleBackColor = true;
            // 
            // checkBox_frames
            // 
            this.checkBox_frames.AutoSize = true;
            this.checkBox_frames.Location = new System.Drawing.Point(6, 42);
            this.checkBox_frames.Name = "checkBox_frames";
            this.checkBox_frames.Size = new System.Drawing.Size(92, 17);
            this.checkBox_frames.TabIndex = 2;
            this.checkBox_frames.Text = "Frame regions";
            this.checkBox_frames.UseVisualStyleBackColor = true;
            // 
            // checkBox_formatting
            // 
            this.checkBox_formatting.AutoSize = true;
            this.checkBox_formatting.Location = new System.Drawing.Point(6, 19);
            this.checkBox_formatting.Name = "checkBox_formatting";
            this.checkBox_formatting.Size = new System.Drawing.Size(99, 17);
            this.checkBox_formatting.TabIndex = 1;
            this.checkBox_formatting.Text = "Format headers";
            this.checkBox_formatting.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.checkBox_ckl);
            this.groupBox4.Controls.Add(this.checkBox_usegraphics);
            this.groupBox4.Controls.Add(this.checkBox_startserver);
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.textBox_password);
            this.groupBox4.Controls.Add(this.textBox_username);
            this.groupBox4.Controls.Add(this.textBox_port);
            this.groupBox4.Controls.Add(this.textBox_host);
            this.groupBox4.Location = new System.Drawing.Point(12, 487);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(327, 205);
            this.groupBox4.TabIndex = 5;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Server";
            // 
            // checkBox_ckl
            // 
            this.checkBox_ckl.AutoSize = true;
            this.checkBox_ckl.Location = new System.Drawing.Point(25, 65);
            this.checkBox_ckl.Name = "checkBox_ckl";
            this.checkBox_ckl.Size = new System.Drawing.Size(101, 17);
            this.checkBox_ckl.TabIndex = 10;
            this.checkBox_ckl.Text = "Class kit license";
            this.checkBox_ckl.UseVisualStyleBackColor = true;
            // 
            // checkBox_usegraphics
            // 
            this.checkBox_usegraphics.AutoSize = true;
            this.checkBox_usegraphics.Checked = true;
            this.checkBox_usegraphics.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_usegraphics.Location = new System.Drawing.Point(25, 42);
            this.checkBox_usegraphics.Name = "checkBox_usegraphics";
            this.checkBox_usegraphics.Size = new System.Drawing.Size(120, 17);
            this.checkBox_usegraphics.TabIndex = 9;
            this.checkBox_usegraphics.Text = "Use graphics server";
            this.checkBox_usegraphics.UseVisualStyleBackColor = true;
            // 
            // checkBox_startserver
            // 
            this.checkBox_startserver.AutoSize = true;
            this.checkBox_startserver.Location = new System.Drawing.Point(9, 19);
            this.checkBox_startserver.Name = "checkBox_startserver";
            this.checkBox_startserver.Size = new System.Drawing.Size(103, 17);
            this.checkBox_startserver.TabIndex = 8;
            this.checkBox_startserver.Text = "Start new server";
            this.checkBox_startserver.UseVisualStyleBackColor = true;
            this.checkBox_startserver.CheckedChanged += new System.EventHandler(this.checkBox_startserver_CheckedChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(7, 148);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(58, 13);
            this.label8.TabIndex = 7;
            this.label8.Text = "Username:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(7, 174);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "Password:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(7, 122);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "Port:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 96);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Server:";
            // 
            // textBox_password
            // 
            this.textBox_password.Location = new System.Drawing.Point(104, 171);
            this.textBox_password.Name = "textBox_password";
            this.textBox_password.PasswordChar = '*';
            this.textBox_password.Size = new System.Drawing.Size(146, 20);
            this.textBox_password.TabIndex = 3;
            this.textBox_password.TextChanged += new System.EventHandler(this.textBox_password_TextChanged);
            // 
            // textBox_username
            // 
            this.textBox_username.Location = new System.Drawing.Point(104, 145);
            this.textBox_username.Name = "textBox_username";
            this.textBox_username.Size = new System.Drawing.Size(146, 20);
            this.textBox_username.TabIndex = 2;
            this.textBox_username.TextChanged += new System.EventHandler(this.textBox_username_TextChanged);
            // 
            // textBox_port
            // 
            this.textBox_port.Location = new System.Drawing.Point(104, 119);
            this.textBox_port.Name = "textBox_port";
            this.textBox_port.Size = new System.Drawing.Size(146, 20);
            this.textBox_port.TabIndex = 1;
            this.textBox_port.Text = "2036";
            // 
            // textBox_host
            // 
            this.textBox_host.Location = new System.Drawing.Point(104, 93);
            this.textBox_host.Name = "textBox_host";
            this.textBox_host.Size = new System.Drawing.Size(146, 20);
            this.textBox_host.TabIndex = 0;
            this.textBox_host.Text = "localhost";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.checkBox_showprogress);
            this.groupBox5.Location = new System.Drawing.Point(12, 350);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(327, 50);
            this.groupBox5.TabIndex = 6;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Progress bar";
            // 
            // checkBox_showprogress
            // 
            this.checkBox_showprogress.AutoSize = true;
            this.checkBox_showprogress.Location = new System.Drawing.Point(6, 19);
            this.checkBox_showprogress.Name = "checkBox_showprogress";
            this.checkBox_showprogress.Size = new System.Drawing.Size(96, 17);
            this.checkBox_showprogress.TabIndex = 10;
            this.checkBox_showprogress.Text = "Show progress";
            this.checkBox_showprogress.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.comboBoxLanguage);
            this.groupBox6.Controls.Add(this.rbtnLanguage2);
            this.groupBox6.Controls.Add(this.rbtnLanguage1);
            this.groupBox6.Location = new System.Drawing.Point(12, 406);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(327, 75);
            this.groupBox6.TabIndex = 7;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Language";
            // 
            // comboBoxLanguage
            // 
            this.comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLanguage.FormattingEnabled = true;
            this.comboBoxLanguage.Location = new System.Drawing.Point(189, 44);
            this.comboBoxLanguage.Name = "comboBoxLanguage";
            this.comboBoxLanguage.Size = new System.Drawing.Size(121, 21);
            this.comboBoxLanguage.TabIndex = 2;
            this.comboBoxLanguage.DropDown += new System.EventHandler(this.comboBoxLanguage_DropDown);
            // 
            // rbtnLanguage2
            // 
            this.rbtnLanguage2.AutoSize = true;
            this.rbtnLanguage2.Location = new System.Drawing.Point(6, 44);
            this.rbtnLanguage2.Name = "rbtnLanguage2";
            this.rbtnLanguage2.Size = new System.Drawing.Size(131, 17);
            this.rbtnLanguage2.TabIndex = 1;
            this.rbtnLanguage2.TabStop = true;
            this.rbtnLanguage2.Text = "Manually set language";
            this.rbtnLanguage2.UseVisualStyleBackColor = true;
            this.rbtnLanguage2.CheckedChanged += new System.EventHandler(this.rbtnLanguage2_CheckedChanged);
            // 
            // rbtnLanguage1
            // 
            this.rbtnLanguage1.AutoSize = true;
            this.rbtnLanguage1.Location = new System.Drawing.Point(6, 20);
            this.rbtnLanguage1.Name = "rbtnLanguage1";
            this.rbtnLanguage1.Size = new System.Drawing.Size(136, 17);
            this.rbtnLanguage1.TabIndex = 0;
            this.rbtnLanguage1.TabStop = true;
            this.rbtnLanguage1.Text = "Use detected language";
            this.rbtnLanguage1.UseVisualStyleBackColor = true;
            this.rbtnLanguage1.CheckedChanged += new System.EventHandler(this.rbtnLanguage1_CheckedChanged);
            // 
            // Preferences
            // 
            this.AcceptButton = this.btn_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new System.Drawing.Size(351, 733);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.btn_cancel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Preferences";
            this.Text = "Preferences";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Sweep_FormClosing);
            this.Load += new System.EventHandler(this.Sweep_Load);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_scaling)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
