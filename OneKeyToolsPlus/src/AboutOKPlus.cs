using System;
using System.Reflection;

namespace OneKeyToolsPlus
{
    /// <summary>
    /// 关于窗口：显示程序集的标题、版本和版权（取自 AssemblyInfo）
    /// </summary>
    public class AboutOKPlus : FormPlus
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelN1;
        private System.Windows.Forms.Label labelN2;
        private System.Windows.Forms.Label labelN3;

        public AboutOKPlus()
        {
            InitializeComponent();
            Assembly asm = Assembly.GetExecutingAssembly();
            labelN1.Text = asm.GetCustomAttribute<AssemblyTitleAttribute>().Title;
            labelN2.Text = "版本：" + asm.GetName().Version.ToString();
            labelN3.Text = asm.GetCustomAttribute<AssemblyCopyrightAttribute>().Copyright;
        }

        private void AboutOKPlus_Load(object sender, EventArgs e)
        {
            DarkModeChange dk = new DarkModeChange();
            dk.DarkThemeForm(this, Properties.Settings.Default.DarkMode);
            dk.DarkTheme(this, Properties.Settings.Default.DarkMode);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelN1 = new System.Windows.Forms.Label();
            this.labelN2 = new System.Windows.Forms.Label();
            this.labelN3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelN1
            // 
            this.labelN1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.labelN1.Location = new System.Drawing.Point(12, 40);
            this.labelN1.Name = "labelN1";
            this.labelN1.Size = new System.Drawing.Size(233, 28);
            this.labelN1.TabIndex = 0;
            this.labelN1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelN2
            // 
            this.labelN2.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.labelN2.Location = new System.Drawing.Point(12, 72);
            this.labelN2.Name = "labelN2";
            this.labelN2.Size = new System.Drawing.Size(233, 22);
            this.labelN2.TabIndex = 1;
            this.labelN2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelN3
            // 
            this.labelN3.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.labelN3.Location = new System.Drawing.Point(12, 98);
            this.labelN3.Name = "labelN3";
            this.labelN3.Size = new System.Drawing.Size(233, 22);
            this.labelN3.TabIndex = 2;
            this.labelN3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // AboutOKPlus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(257, 136);
            this.Controls.Add(this.labelN1);
            this.Controls.Add(this.labelN2);
            this.Controls.Add(this.labelN3);
            this.Name = "AboutOKPlus";
            this.Text = "关于";
            this.Load += new System.EventHandler(this.AboutOKPlus_Load);
            this.ResumeLayout(false);
        }
    }
}
