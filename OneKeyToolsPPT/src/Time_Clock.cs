/*
 * Shows the time of day as HH:mm:ss in a large label. The constructor fills the label at once, so
 * it is not blank before the first tick, and then starts the one-second timer that rewrites it.
 * The timer belongs to components and is disposed with it. Closing the form enables ribbon
 * button25 again.
 */
using System;
using System.Windows.Forms;

namespace OneKeyTools_PPT
{
    // 时钟窗体：显示当前时间，每秒更新
    public class Time_Clock : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer timer1;

        public Time_Clock()
        {
            InitializeComponent();
            label1.Text = DateTime.Now.ToString("HH:mm:ss");
            timer1.Start();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            label1.Text = DateTime.Now.ToString("HH:mm:ss");
        }

        private void Time_Clock_FormClosed(object sender, FormClosedEventArgs e)
        {
            Globals.Ribbons.Ribbon1.button25.Enabled = true;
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
            this.label1 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 28F);
            this.label1.Name = "label1";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Time_Clock
            // 
            this.ClientSize = new System.Drawing.Size(220, 80);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Time_Clock";
            this.Text = "时钟";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Time_Clock_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
