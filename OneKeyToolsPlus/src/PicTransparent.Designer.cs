namespace OneKeyToolsPlus
{
    partial class PicTransparent
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PicTransparent));
            this.vradioButtonPlus = new OneKeyToolsPlus.RadioButtonPlus(this.components);
            this.hradioButtonPlus = new OneKeyToolsPlus.RadioButtonPlus(this.components);
            this.TtrackBarPlus = new OneKeyToolsPlus.TrackBarPlus(this.components);
            this.buttonLight1 = new OneKeyToolsPlus.ButtonLight(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.buttonDark1 = new OneKeyToolsPlus.ButtonDark(this.components);
            this.checkBoxPlus1 = new OneKeyToolsPlus.CheckBoxPlus(this.components);
            this.allradioButtonPlus = new OneKeyToolsPlus.RadioButtonPlus(this.components);
            this.TtextBoxPlus = new OneKeyToolsPlus.TextBoxPlus(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // vradioButtonPlus
            // 
            this.vradioButtonPlus.AutoSize = true;
            this.vradioButtonPlus.FlatAppearance.BorderSize = 0;
            this.vradioButtonPlus.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.vradioButtonPlus.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.vradioButtonPlus.Location = new System.Drawing.Point(100, 234);
            this.vradioButtonPlus.Name = "vradioButtonPlus";
            this.vradioButtonPlus.Size = new System.Drawing.Size(74, 21);
            this.vradioButtonPlus.TabIndex = 21;
            this.vradioButtonPlus.Text = "垂直方向";
            this.vradioButtonPlus.UseVisualStyleBackColor = true;
            this.vradioButtonPlus.Click += new System.EventHandler(this.OrientationModeChange);
            // 
            // hradioButtonPlus
            // 
            this.hradioButtonPlus.AutoSize = true;
            this.hradioButtonPlus.Checked = true;
            this.hradioButtonPlus.FlatAppearance.BorderSize = 0;
            this.hradioButtonPlus.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.hradioButtonPlus.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.hradioButtonPlus.Location = new System.Drawing.Point(18, 234);
            this.hradioButtonPlus.Name = "hradioButtonPlus";
            this.hradioButtonPlus.Size = new System.Drawing.Size(74, 21);
            this.hradioButtonPlus.TabIndex = 20;
            this.hradioButtonPlus.TabStop = true;
            this.hradioButtonPlus.Text = "水平方向";
            this.hradioButtonPlus.UseVisualStyleBackColor = true;
            this.hradioButtonPlus.Click += new System.EventHandler(this.OrientationModeChange);
            // 
            // TtrackBarPlus
            // 
            this.TtrackBarPlus.BordFillStartColor = System.Drawing.Color.FromArgb(227, 115, 3);
            this.TtrackBarPlus.Cursor = System.Windows.Forms.Cursors.Default;
            this.TtrackBarPlus.HotBorderThumbColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.TtrackBarPlus.Location = new System.Drawing.Point(60, 269);
            this.TtrackBarPlus.MaxNum = 100;
            this.TtrackBarPlus.MinNum = 0;
            this.TtrackBarPlus.Name = "TtrackBarPlus";
            this.TtrackBarPlus.Size = new System.Drawing.Size(125, 20);
            this.TtrackBarPlus.TabIndex = 23;
            this.TtrackBarPlus.Text = "trackBarPlus1";
            this.TtrackBarPlus.TickBorderColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.TtrackBarPlus.TickVisible = false;
            this.TtrackBarPlus.Value = 0;
            this.TtrackBarPlus.Click += new System.EventHandler(this.TrackbarChange);
            // 
            // buttonLight1
            // 
            this.buttonLight1.BackColor = System.Drawing.Color.Transparent;
            this.buttonLight1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonLight1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLight1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonLight1.ForeColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight1.Location = new System.Drawing.Point(139, 303);
            this.buttonLight1.Name = "buttonLight1";
            this.buttonLight1.Size = new System.Drawing.Size(109, 32);
            this.buttonLight1.TabIndex = 26;
            this.buttonLight1.Text = "导出到幻灯片";
            this.buttonLight1.UseVisualStyleBackColor = false;
            this.buttonLight1.Click += new System.EventHandler(this.ButtonLight1_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Location = new System.Drawing.Point(12, 46);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(244, 175);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 22;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PictureBox1_MouseClick);
            // 
            // buttonDark1
            // 
            this.buttonDark1.BackColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonDark1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonDark1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonDark1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDark1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonDark1.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.buttonDark1.Location = new System.Drawing.Point(18, 303);
            this.buttonDark1.Name = "buttonDark1";
            this.buttonDark1.Size = new System.Drawing.Size(109, 32);
            this.buttonDark1.TabIndex = 25;
            this.buttonDark1.Text = "所选导入";
            this.buttonDark1.UseVisualStyleBackColor = false;
            this.buttonDark1.Click += new System.EventHandler(this.ButtonDark1_Click);
            // 
            // checkBoxPlus1
            // 
            this.checkBoxPlus1.AutoSize = true;
            this.checkBoxPlus1.BoxBorderColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.checkBoxPlus1.BoxFillColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.checkBoxPlus1.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.checkBoxPlus1.ForeColor = System.Drawing.Color.FromArgb(38, 38, 38);
            this.checkBoxPlus1.Location = new System.Drawing.Point(197, 268);
            this.checkBoxPlus1.Name = "checkBoxPlus1";
            this.checkBoxPlus1.Size = new System.Drawing.Size(51, 21);
            this.checkBoxPlus1.TabIndex = 30;
            this.checkBoxPlus1.Text = "翻转";
            this.checkBoxPlus1.UseVisualStyleBackColor = true;
            this.checkBoxPlus1.CheckedChanged += new System.EventHandler(this.CheckBoxPlus1_CheckedChanged);
            // 
            // allradioButtonPlus
            // 
            this.allradioButtonPlus.AutoSize = true;
            this.allradioButtonPlus.FlatAppearance.BorderSize = 0;
            this.allradioButtonPlus.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.allradioButtonPlus.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.allradioButtonPlus.Location = new System.Drawing.Point(182, 234);
            this.allradioButtonPlus.Name = "allradioButtonPlus";
            this.allradioButtonPlus.Size = new System.Drawing.Size(74, 21);
            this.allradioButtonPlus.TabIndex = 21;
            this.allradioButtonPlus.Text = "整体透明";
            this.allradioButtonPlus.UseVisualStyleBackColor = true;
            this.allradioButtonPlus.Click += new System.EventHandler(this.OrientationModeChange);
            // 
            // TtextBoxPlus
            // 
            this.TtextBoxPlus.AllowReturn = false;
            this.TtextBoxPlus.BackColor = System.Drawing.Color.FromArgb(252, 252, 252);
            this.TtextBoxPlus.BorderColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.TtextBoxPlus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TtextBoxPlus.EmptyText = "0";
            this.TtextBoxPlus.EmptyTextColor = System.Drawing.Color.DarkGray;
            this.TtextBoxPlus.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TtextBoxPlus.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.TtextBoxPlus.HotBorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.TtextBoxPlus.Location = new System.Drawing.Point(18, 266);
            this.TtextBoxPlus.Multiline = true;
            this.TtextBoxPlus.Name = "TtextBoxPlus";
            this.TtextBoxPlus.Size = new System.Drawing.Size(36, 24);
            this.TtextBoxPlus.TabIndex = 31;
            this.TtextBoxPlus.TextMargin = new System.Windows.Forms.Padding(2);
            this.TtextBoxPlus.WordWrap = false;
            this.TtextBoxPlus.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TtextBoxPlus_KeyPress);
            // 
            // PicTransparent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(268, 356);
            this.Controls.Add(this.TtextBoxPlus);
            this.Controls.Add(this.checkBoxPlus1);
            this.Controls.Add(this.allradioButtonPlus);
            this.Controls.Add(this.vradioButtonPlus);
            this.Controls.Add(this.hradioButtonPlus);
            this.Controls.Add(this.TtrackBarPlus);
            this.Controls.Add(this.buttonLight1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.buttonDark1);
            this.Name = "PicTransparent";
            this.Text = "PicTransparent";
            this.Load += new System.EventHandler(this.PicTransparent_Load);
            this.Controls.SetChildIndex(this.buttonDark1, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.buttonLight1, 0);
            this.Controls.SetChildIndex(this.TtrackBarPlus, 0);
            this.Controls.SetChildIndex(this.hradioButtonPlus, 0);
            this.Controls.SetChildIndex(this.vradioButtonPlus, 0);
            this.Controls.SetChildIndex(this.allradioButtonPlus, 0);
            this.Controls.SetChildIndex(this.checkBoxPlus1, 0);
            this.Controls.SetChildIndex(this.TtextBoxPlus, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private RadioButtonPlus vradioButtonPlus;
        private RadioButtonPlus hradioButtonPlus;
        private TrackBarPlus TtrackBarPlus;
        private ButtonLight buttonLight1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private ButtonDark buttonDark1;
        private CheckBoxPlus checkBoxPlus1;
        private RadioButtonPlus allradioButtonPlus;
        private TextBoxPlus TtextBoxPlus;
    }
}
