/*
 * Plays the active presentation's slides in a random order by storing shuffled slide IDs as a
 * named slide show called OKPlus and pointing the show settings at it. The button builds that show
 * and runs it, while slide shows started any other way are caught in the begin handler, rebuilt
 * and switched to OKPlus. The frombutton flag, shared by the click, begin and end handlers,
 * records which path started the show so the end handler restores the right windows. Closing
 * deletes OKPlus, resets the range to all slides and re-enables the ribbon button that Load
 * disabled.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Microsoft.Office.Interop.PowerPoint;

namespace OneKeyToolsPlus
{
    public partial class RandShow : FormPlus
    {
        // Application
        private readonly Microsoft.Office.Interop.PowerPoint.Application app = Globals.ThisAddIn.Application;
        /// <summary>
        /// Slide count taken when the random show was last built.
        /// </summary>
        private int sn;
        /// <summary>
        /// True only between a button-started Run and the matching SlideShowEnd, so the begin
        /// handler leaves that show alone.
        /// </summary>
        private bool frombutton = false;

        private System.ComponentModel.IContainer components;
        private ButtonDark buttonDark1;
        private System.Windows.Forms.Label labelN1;

        // Constructor initializing the UI
        public RandShow()
        {
            InitializeComponent();
        }

        // Load settings and apply themes, follow the slide shows, and disable the ribbon button
        // while the window is open
        private void RandShow_Load(object sender, EventArgs e)
        {
            DarkModeChange dk = new DarkModeChange();
            dk.DarkThemeForm(this, Properties.Settings.Default.DarkMode);
            dk.DarkTheme(this, Properties.Settings.Default.DarkMode);
            app.SlideShowBegin += App_SlideShowBegin;
            app.SlideShowEnd += App_SlideShowEnd;
            // Re-enabled in RandShow_FormClosing.
            Globals.Ribbons.Ribbon1.button11.Enabled = false;
        }

        // Event handler for the button click to start random show
        private void ButtonDark1_Click(object sender, EventArgs e)
        {
            if (app.ActivePresentation.Slides.Count > 0)
            {
                DelNamedSlideShows();
                AddNamedSlideShow();
                WindowState = FormWindowState.Minimized;
                // Set before Run so that App_SlideShowBegin, raised for this show, sees it and
                // skips its own rebuild and jump.
                frombutton = true;
                app.ActivePresentation.SlideShowSettings.Run();
            }
            else MessageBox.Show("请先创建幻灯片");
        }

        // Method to delete specific named slide shows
        private void DelNamedSlideShows()
        {
            try
            {
                // Any exception, such as no show named OKPlus existing yet, is swallowed, so this
                // can run before every add.
                app.ActivePresentation.SlideShowSettings.NamedSlideShows["OKPlus"].Delete();
            }
            catch { }
        }

        // Method to create a named slide show
        private void AddNamedSlideShow()
        {
            sn = app.ActivePresentation.Slides.Count;
            var ssi = new int[sn];
            for (int i = 1; i <= sn; i++)
            {
                // Interop slides are 1-based, hence i - 1: with 3 slides, the IDs of slides 1, 2
                // and 3 go to indexes 0, 1 and 2.
                ssi[i - 1] = app.ActivePresentation.Slides[i].SlideID;
            }
            // Randomizing the slides
            ssi = ssi.OrderBy(t => Guid.NewGuid()).ToArray();

            // Ordering by a fresh Guid per element shuffles the IDs. The begin handler calls this
            // without checking the slide count, so an empty array can reach this check.
            if (ssi.Length != 0)
            {
                // Adding a named slide show
                app.ActivePresentation.SlideShowSettings.NamedSlideShows.Add("OKPlus", ssi);
                // With these two settings a plain Run plays OKPlus instead of every slide.
                app.ActivePresentation.SlideShowSettings.RangeType = PpSlideShowRangeType.ppShowNamedSlideShow;
                app.ActivePresentation.SlideShowSettings.SlideShowName = "OKPlus";

            }
            else
            {
                MessageBox.Show("随机失败");
            }
        }


        // Event handler for slide show begin event
        private void App_SlideShowBegin(SlideShowWindow Wn)
        {
            // A show started outside the button is already running in order, so the random show is
            // rebuilt and the running window jumps to it.
            if (!frombutton)
            {
                DelNamedSlideShows();
                AddNamedSlideShow();
                app.WindowState = PpWindowState.ppWindowMinimized;
                WindowState = FormWindowState.Minimized;
                app.SlideShowWindows[1].View.GotoNamedShow("OKPlus");
            }
        }

        // Event handler for slide show end event
        private void App_SlideShowEnd(Presentation Pres)
        {
            // Only shows started outside the button minimized PowerPoint, so only they maximize it
            // again.
            if (frombutton)
            {
                frombutton = false;  
            }
            else app.WindowState = PpWindowState.ppWindowMaximized;

            if (WindowState == FormWindowState.Minimized) WindowState = FormWindowState.Normal;
            app.ActivePresentation.Slides[1].Select();
        }

        // Event handler for form closing event
        private void RandShow_FormClosing(object sender, FormClosingEventArgs e)
        {
            DelNamedSlideShows();
            app.ActivePresentation.SlideShowSettings.RangeType = PpSlideShowRangeType.ppShowAll;
            if (WindowState == FormWindowState.Minimized) WindowState = FormWindowState.Normal;
            frombutton = false;
            Globals.Ribbons.Ribbon1.button11.Enabled = true;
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
            this.buttonDark1 = new ButtonDark(this.components);
            this.labelN1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonDark1
            // 
            this.buttonDark1.BackColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonDark1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonDark1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonDark1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDark1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonDark1.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.buttonDark1.Location = new System.Drawing.Point(34, 51);
            this.buttonDark1.Name = "buttonDark1";
            this.buttonDark1.Size = new System.Drawing.Size(202, 43);
            this.buttonDark1.TabIndex = 1;
            this.buttonDark1.Text = "开始随机播放";
            this.buttonDark1.UseVisualStyleBackColor = false;
            this.buttonDark1.Click += new System.EventHandler(this.ButtonDark1_Click);
            // 
            // labelN1
            // 
            this.labelN1.AutoSize = true;
            this.labelN1.Font = new System.Drawing.Font("微软雅黑", 8F);
            this.labelN1.Location = new System.Drawing.Point(37, 101);
            this.labelN1.Name = "labelN1";
            this.labelN1.Size = new System.Drawing.Size(195, 32);
            this.labelN1.TabIndex = 2;
            this.labelN1.Text = "Tip: 关闭本窗口后，放映若还是随机，\r\n请重新打开PPT";
            this.labelN1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // RandShow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(271, 150);
            this.Controls.Add(this.labelN1);
            this.Controls.Add(this.buttonDark1);
            this.Name = "RandShow";
            this.Text = "随机放映";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RandShow_FormClosing);
            this.Load += new System.EventHandler(this.RandShow_Load);
            this.Controls.SetChildIndex(this.buttonDark1, 0);
            this.Controls.SetChildIndex(this.labelN1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
