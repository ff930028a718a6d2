/*
 * A PowerPoint task-pane control made of seven collapsible sections, each a title label above a
 * panel, that keeps its layout in Settings.Default. Toggling a section writes its ppTitle setting,
 * sets the label Tag to titlemark when collapsed or "" when expanded, and calls PpResize to
 * restack the sections. Docking handlers write PPanelLocation, set the custom task pane's
 * DockPosition, then run PpResize and a width or height update. The corner-radius and format-copy
 * tools share one two-step pattern: a Ctrl-click reads a source shape into fields, and a later
 * plain click applies that state to the selected shapes or to every shape on the selected slides.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using OneKeyToolsPlus.Properties;
using Application = Microsoft.Office.Interop.PowerPoint.Application;

namespace OneKeyToolsPlus
{
    public partial class PlusPane : UserControl
    {
        //申明全局变量
        private Application app = Globals.ThisAddIn.Application;
        /// <summary>
        /// Absolute corner size in points, read from the source shape as min(width, height) times
        /// its first adjustment. For example, a 200 x 100 rounded rectangle with adjustment 0.25
        /// gives 25. It stays 0 until a Ctrl-click read.
        /// </summary>
        private float cornerSize;
        /// <summary>
        /// Records which shape kind was last read. The apply step then changes only shapes of that
        /// kind, or converts ungrouped selected shapes into it.
        /// </summary>
        private bool isParallelogram;
        /// <summary>
        /// Stays null until a Ctrl-click in FormatUnite stores the first selected shape. Both apply
        /// branches require it to be non-null.
        /// </summary>
        private Shape fmtshp; //保存用于格式复制的图形
        private ColorPlus cp = new ColorPlus();
        private PlusSmart ps = new PlusSmart();
        //字体栏保存当前幻灯片的字体名列表
        private List<string> fntname = new List<string>();
        private ShapeRange copyshps;
        //是否启用实时取色
        private bool livePick;
        private int mode = 0;
        public int ppwidth;
        //记录智能比例模式线宽与直径
        private float mid;
        private ShapeRange sizeshps;
        //调色板
        private int tColor = -11;
        /// <summary>
        /// Restyles the whole pane after the expand-all and collapse-all actions, using the saved
        /// DarkMode code.
        /// </summary>
        private DarkModeChange dm = new DarkModeChange();
        //提取颜色数据
        private int rgb, hsl, h, s, l;

        //### V1.51新增 启用调色板的标记
        private readonly string titlemark = "title";
        private List<Shape> oshps = new List<Shape>();
        private List<int> ocol = new List<int>();
        private List<float> otr = new List<float>();

        //### V1.79新增 宽高一致
        private float lwth78;
        private List<Shape> dshps78 = new List<Shape>();
        private List<Shapex> oshps78 = new List<Shapex>();
        private List<int> tmpid78 = new List<int>();
        private float radius9;
        private float minl9;
        private float mint9;

        private System.ComponentModel.IContainer components;
        private TextBoxPlus textBoxPlus1;
        private TextBoxPlus textBoxPlus2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panel5;
        private TrackBarPlus trackBarPlus1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panel6;
        private TextBoxPlus textBoxPlus3;
        private ButtonLight buttonLight2;
        private ButtonLight buttonLight15;
        private ButtonLight buttonLight1;
        private ButtonLight buttonLight3;
        private ButtonLight buttonLight16;
        private ButtonLight buttonLight12;
        private ButtonLight buttonLight5;
        private ButtonLight buttonLight14;
        private ButtonLight buttonLight13;
        private ButtonLight buttonLight11;
        private ButtonLight buttonLight7;
        private ButtonLight buttonLight4;
        private ButtonLight buttonLight6;
        private ButtonLight buttonLight8;
        private ButtonLight buttonLight9;
        private ButtonLight buttonLight17;
        private ButtonLight buttonLight10;
        private ComboBoxPlus comboBoxPlus1;
        private ComboBoxPlus comboBoxPlus2;
        private ButtonLight buttonLight18;
        private ButtonLight buttonLight21;
        private ButtonLight buttonLight22;
        private ContextMenuStripPlus showcontextMenuStripPlus;
        private System.Windows.Forms.ToolStripMenuItem AllFold;
        private System.Windows.Forms.ToolStripMenuItem AllUnfold;
        private System.Windows.Forms.ToolStripMenuItem moveToRight;
        private ContextMenuStripPlus themeFontMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem eastFonttitle;
        private System.Windows.Forms.ToolStripMenuItem eastFont;
        private System.Windows.Forms.ToolStripMenuItem westFonttitle;
        private System.Windows.Forms.ToolStripMenuItem westFont;
        private System.Windows.Forms.ToolStripMenuItem customerFont;
        private ContextMenuStripPlus themecolorMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem bg1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem txt1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bg2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem txt2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem accent1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem accent2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem accent3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem accent4ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem accent5ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem accent6ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveColorToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panel7;
        private ButtonLight buttonLight19;
        private TextBoxPlus textBoxPlus4;
        private ButtonLight buttonLight23;
        private System.Windows.Forms.ToolStripMenuItem moveToTop;
        private System.Windows.Forms.ToolStripMenuItem moveToBottom;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem moveToLeft;
        private ButtonLight buttonLight20;
        private ContextMenuStripPlus aligncontextMenuStripPlus;
        private System.Windows.Forms.ToolStripMenuItem leftAlignToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem centerAlignToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rightAlignToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem topAlignToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem middleAlignToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bottomAlignToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem hdistributeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vdistributeToolStripMenuItem;
        private ContextMenuStripPlus alignExcontextMenuStripPlus;
        private System.Windows.Forms.ToolStripMenuItem centerMiddletoolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hfollowtoolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vfollowtoolStripMenuItem;
        private ButtonLight buttonLight24;

        public PlusPane()
        {
            InitializeComponent();
        }
        //****UI修改功能****
        private void ChangePpWidth()
        {
            if (Width != Settings.Default.ppWidth)
            {
                // Width is panel1's right edge plus the width of buttonLight7 plus a 7 px margin.
                // For example, panel1.Right 250 and a 30 px button give 287.
                Width = panel1.Right + buttonLight7.Width + 7;
                // The ribbon's task pane reference can be null before the pane is created. In that
                // case only the control and the setting are updated.
                if (Globals.Ribbons.Ribbon1.PPane != null)
                {
                    Globals.Ribbons.Ribbon1.PPane.Width = Width;
                }
                Settings.Default.ppWidth = Width;
                Settings.Default.Save();
            }
        }

        private void ChangePpHeight()
        {

            // Same pattern as ChangePpWidth, used after docking to the top or bottom. The height
            // is panel6's height plus label6's height plus an 18 px margin.
            if (Height != Settings.Default.ppHeight)
            {
                Height = panel6.Height + label6.Height + 18;
                if (Globals.Ribbons.Ribbon1.PPane != null)
                {
                    Globals.Ribbons.Ribbon1.PPane.Height = Height;
                }
                Settings.Default.ppHeight = Height;
                Settings.Default.Save();
            }
        }

        //切换黑暗模式
        private void DarkMode()
        {
            // Maps the current background colour to a stored mode code: grey 38 gives 2, grey 102
            // gives 1, grey 230 gives 0 and white gives 3. Any other colour leaves DarkMode
            // unchanged, though Settings is still saved.
            if (BackColor == Color.FromArgb(38, 38, 38))
                Settings.Default.DarkMode = 2;
            else if (BackColor == Color.FromArgb(102, 102, 102))
                Settings.Default.DarkMode = 1;
            else if (BackColor == Color.FromArgb(230, 230, 230))
                Settings.Default.DarkMode = 0;
            else if (BackColor == Color.White)
                Settings.Default.DarkMode = 3;
            Settings.Default.Save();
        }

        //监视活动窗口的shapes选取
        private void App_WindowSelectionChange(Selection Sel)
        {
            // Selection changes only refresh the live colour pick while livePick is set. This keeps
            // work out of every selection event otherwise.
            if (livePick == true)
                RefreshShp();
        }
        /// <summary>
        /// Copies the saved ppTitle1 to ppTitle7 flags onto panel visibility and label Tags.
        /// Positions are not recomputed here. PpResize reads these Visible flags, so it needs to
        /// run afterwards for the layout to close the gaps.
        /// </summary>
        private void ShowPanel()
        {
            if (Settings.Default.ppTitle1)
            {
                panel1.Visible = true;
                //启动调色板
                label1.Tag = "";
            }
            else
            {
                panel1.Visible = false;
                label1.Tag = titlemark;
            }
            if (Settings.Default.ppTitle2)
            {
                panel2.Visible = true;
                label2.Tag = "";
            }
            else
            {
                panel2.Visible = false;
                label2.Tag = titlemark;
            }
            if (Settings.Default.ppTitle3)
            {
                panel3.Visible = true;
                label3.Tag = "";
            }
            else
            {
                panel3.Visible = false;
                label3.Tag = titlemark;
            }
            if (Settings.Default.ppTitle4)
            {
                panel4.Visible = true;
                label4.Tag = "";
            }
            else
            {
                panel4.Visible = false;
                label4.Tag = titlemark;
            }
            if (Settings.Default.ppTitle5)
            {
                panel5.Visible = true;
                label5.Tag = "";
            }
            else
            {
                panel5.Visible = false;
                label5.Tag = titlemark;
            }
            if (Settings.Default.ppTitle6)
            {
                panel6.Visible = true;
                label6.Tag = "";
            }
            else
            {
                panel6.Visible = false;
                label6.Tag = titlemark;
            }
            if (Settings.Default.ppTitle7)
            {
                panel7.Visible = true;
                label7.Tag = "";
            }
            else
            {
                panel7.Visible = false;
                label7.Tag = titlemark;
            }
        }
        //1.窗口停靠后，重定位窗格
        private void PpResize()
        {
            // Location codes come from the Move2 handlers: 0 and 1 (left, right) stack sections
            // vertically, and 2 and 3 (top, bottom) lay them out in a row. Any other value leaves
            // every position untouched.
            var Position = Settings.Default.PPanelLocation;

            if (Position == 0 || Position == 1)
            {
                // In the vertical layout every label and panel shares the same 10 px left edge.
                var Margin = 10;
                label4.Left = Margin;
                panel4.Left = Margin;

                label1.Left = Margin;
                panel1.Left = Margin;

                label3.Left = Margin;
                panel3.Left = Margin;

                label6.Left = Margin;
                panel6.Left = Margin;

                label5.Left = Margin;
                panel5.Left = Margin;

                label2.Left = Margin;
                panel2.Left = Margin;

                label7.Left = Margin;
                panel7.Left = Margin;
                //*******Top
                label4.Top = 10;
                // The stacking order is sections 4, 1, 3, 6, 5, 2, 7. Each panel starts 2 px under
                // its label. tPos only moves past a panel when that panel is visible. Otherwise
                // the next label takes the hidden panel's top.
                var tPos = label4.Bottom + 2;
                panel4.Top = tPos;

                // Example: label4 at top 10 with height 20 ends at 30, so panel4.Top is 32. If
                // panel4 is hidden, label1.Top is also 32. If panel4 is visible and 100 px tall,
                // label1.Top is 137.
                if (panel4.Visible)
                    tPos = panel4.Bottom + 5;
                label1.Top = tPos;

                tPos = label1.Bottom + 2;
                panel1.Top = tPos;

                if (panel1.Visible)
                    tPos = panel1.Bottom + 5;
                label3.Top = tPos;

                tPos = label3.Bottom + 2;
                panel3.Top = tPos;

                if (panel3.Visible)
                    tPos = panel3.Bottom + 5;
                label6.Top = tPos;
                tPos = label6.Bottom + 2;
                panel6.Top = tPos;

                if (panel6.Visible)
                    tPos = panel6.Bottom + 5;
                label5.Top = tPos;
                tPos = label5.Bottom + 2;
                panel5.Top = tPos;

                if (panel5.Visible)
                    tPos = panel5.Bottom + 5;
                label2.Top = tPos;
                tPos = label2.Bottom + 2;
                panel2.Top = tPos;


                if (panel2.Visible) tPos = panel2.Bottom + 5;
                label7.Top = tPos;
                tPos = label7.Bottom + 2;
                panel7.Top = tPos;

                if (panel7.Visible) tPos = panel7.Bottom + 5;
            }
            else if (Position == 2 || Position == 3)
            {
                // The horizontal layout puts the labels in three columns. Labels 4, 1 and 3 stack
                // at left 10, labels 6, 5 and 2 stack 15 px right of label3, and label7 sits alone
                // 15 px right of label6. All the panels sit at top 0 in a row after label7.
                var Top = 0;
                label4.Top = Top;
                label1.Top = label4.Bottom;
                label3.Top = label1.Bottom;
                // label6 and label7 restart at the top, beginning new columns rather than
                // continuing under label3.
                label6.Top = Top;
                label5.Top = label6.Bottom;
                label2.Top = label5.Bottom;
                label7.Top = Top;

                label4.Left = 10;
                label1.Left = 10;
                label3.Left = 10;

                label6.Left = label3.Right + 15;
                label5.Left = label3.Right + 15;
                label2.Left = label3.Right + 15;

                label7.Left = label6.Right + 15;
                var vTop = Top;
                panel4.Top = vTop;
                panel1.Top = vTop;
                panel3.Top = vTop;
                panel6.Top = vTop;
                panel5.Top = vTop;
                panel2.Top = vTop;
                panel7.Top = vTop;
                // Panels follow in the same order as the vertical layout, 15 px apart. A hidden
                // panel does not advance hLeft, so the next panel takes its slot. For example,
                // with panel4 hidden, panel1 starts at label7.Right + 15 as well.
                var hLeft = label7.Right + 15;
                panel4.Left = hLeft;
                if (panel4.Visible) hLeft = panel4.Right + 15;
                panel1.Left = hLeft;
                if (panel1.Visible) hLeft = panel1.Right + 15;
                panel3.Left = hLeft;
                if (panel3.Visible) hLeft = panel3.Right + 15;
                panel6.Left = hLeft;
                if (panel6.Visible) hLeft = panel6.Right + 15;
                panel5.Left = hLeft;
                if (panel5.Visible) hLeft = panel5.Right + 15;
                panel2.Left = hLeft;
                if (panel2.Visible) hLeft = panel2.Right + 15;
                panel7.Left = hLeft;
                if (panel7.Visible) hLeft = panel7.Right + 15;
            }
        }
        //2. 单项目浮动窗格扩展
        private void PpVisible(object sender, EventArgs e)
        {
            // Finds the clicked section by comparing the sender's Text with each section label's
            // Text in order. If two labels ever had the same text, the first match would be
            // toggled.
            var a = (System.Windows.Forms.Label)sender;

            // Each branch flips the panel, sets the Tag to match the new state, and copies the new
            // visibility into that section's ppTitle setting.
            if (a.Text == label1.Text)
            {
                if (panel1.Visible)
                {
                    panel1.Visible = false;
                    label1.Tag = titlemark;
                }

                else
                {
                    panel1.Visible = true;
                    //启动调色板
                    label1.Tag = "";
                }
                
                Settings.Default.ppTitle1 = panel1.Visible;
            }
            else if (a.Text == label2.Text)
            {
                if (panel2.Visible)
                {
                    panel2.Visible = false;
                    label2.Tag = titlemark;
                }

                else
                {
                    panel2.Visible = true;
                    label2.Tag = "";
                }
                Settings.Default.ppTitle2 = panel2.Visible;
            }
            else if (a.Text == label3.Text)
            {
                if (panel3.Visible)
                {
                    panel3.Visible = false;
                    label3.Tag = titlemark;
                }

                else
                {
                    panel3.Visible = true;
                    label3.Tag = "";
                }
                Settings.Default.ppTitle3 = panel3.Visible;
            }
            else if (a.Text == label4.Text)
            {
                if (panel4.Visible)
                {
                    panel4.Visible = false;
                    label4.Tag = titlemark;
                }

                else
                {
                    panel4.Visible = true;
                    label4.Tag = "";
                }
                Settings.Default.ppTitle4 = panel4.Visible;
            }
            else if (a.Text == label5.Text)
            {
                if (panel5.Visible)
                {
                    panel5.Visible = false;
                    label5.Tag = titlemark;
                }

                else
                {
                    panel5.Visible = true;
                    label5.Tag = "";
                }
                Settings.Default.ppTitle5 = panel5.Visible;
            }
            else if (a.Text == label6.Text)
            {
                if (panel6.Visible)
                {
                    panel6.Visible = false;
                    label6.Tag = titlemark;
                }

                else
                {
                    panel6.Visible = true;
                    label6.Tag = "";
                }
                Settings.Default.ppTitle6 = panel6.Visible;
            }
            else if (a.Text == label7.Text)
            {
                if (panel7.Visible)
                {
                    panel7.Visible = false;
                    label7.Tag = titlemark;
                }

                else
                {
                    panel7.Visible = true;
                    label7.Tag = "";
                }

                Settings.Default.ppTitle7 = panel7.Visible;
            }
            // Saving and restacking run once after whichever branch matched, and also when none
            // matched.
            Settings.Default.Save();
            PpResize();
        }

        /// <summary>
        /// Expands every section and clears every Tag, then restacks and reapplies the dark theme.
        /// The ppTitle settings are not written here, so ShowPanel would restore the previously
        /// saved states.
        /// </summary>
        private void AllVisible(object sender, EventArgs e)
        {
            panel1.Visible = true;
            panel2.Visible = true;
            panel3.Visible = true;
            panel4.Visible = true;
            panel5.Visible = true;
            panel6.Visible = true;
            panel7.Visible = true;
            //启动调色板
            label1.Tag = "";
            label2.Tag = "";
            label3.Tag = "";
            label4.Tag = "";
            label5.Tag = "";
            label6.Tag = "";
            label7.Tag = "";

            PpResize();
            dm.DarkTheme2(this, Settings.Default.DarkMode);
        }

        /// <summary>
        /// Mirror of AllVisible: hides every panel, marks every label with titlemark, restacks and
        /// rethemes, again without writing the ppTitle settings.
        /// </summary>
        private void AllNoVisible(object sender, EventArgs e)
        {
            panel1.Visible = false;
            panel2.Visible = false;
            panel3.Visible = false;
            panel4.Visible = false;
            panel5.Visible = false;
            panel6.Visible = false;
            panel7.Visible = false;
            label1.Tag = titlemark;
            label2.Tag = titlemark;
            label3.Tag = titlemark;
            label4.Tag = titlemark;
            label5.Tag = titlemark;
            label6.Tag = titlemark;
            label7.Tag = titlemark;

            PpResize();
            dm.DarkTheme2(this, Settings.Default.DarkMode);
        }

        //3. 收纳位置转换
        private void Move2Left(object sender, EventArgs e)
        {
            // Code 0 selects the vertical branch of PpResize. The order matters: the setting is
            // written before PpResize reads it, and the width is recalculated after the panels
            // have been repositioned.
            Settings.Default.PPanelLocation = 0;
            Settings.Default.Save();

            // Exactly one of the four dock menu items stays checked.
            moveToLeft.Checked = true;
            moveToRight.Checked = false;
            moveToTop.Checked = false;
            moveToBottom.Checked = false;

            Globals.Ribbons.Ribbon1.PPane.DockPosition = MsoCTPDockPosition.msoCTPDockPositionLeft;
            PpResize();
            ChangePpWidth();
        }

        private void Move2Right(object sender, EventArgs e)
        {
            // Code 1 also uses the vertical stack, so it resizes by width like the left dock.
            Settings.Default.PPanelLocation = 1;
            Settings.Default.Save();

            moveToRight.Checked = true;
            moveToLeft.Checked = false;
            moveToTop.Checked = false;
            moveToBottom.Checked = false;

            Globals.Ribbons.Ribbon1.PPane.DockPosition = MsoCTPDockPosition.msoCTPDockPositionRight;
            PpResize();
            ChangePpWidth();
        }

        private void Move2Top(object sender, EventArgs e)
        {
            // Code 2 selects the horizontal row layout, so this dock resizes by height instead of
            // width.
            Settings.Default.PPanelLocation = 2;
            Settings.Default.Save();

            moveToTop.Checked = true;
            moveToLeft.Checked = false;
            moveToRight.Checked = false;
            moveToBottom.Checked = false;

            Globals.Ribbons.Ribbon1.PPane.DockPosition = MsoCTPDockPosition.msoCTPDockPositionTop;
            PpResize();
            ChangePpHeight();
        }

        private void Move2Bottom(object sender, EventArgs e)
        {
            // Code 3 shares the horizontal layout with the top dock and also resizes by height.
            Settings.Default.PPanelLocation = 3;
            Settings.Default.Save();

            moveToBottom.Checked = true;
            moveToLeft.Checked = false;
            moveToRight.Checked = false;
            moveToTop.Checked = false;

            Globals.Ribbons.Ribbon1.PPane.DockPosition = MsoCTPDockPosition.msoCTPDockPositionBottom;
            PpResize();
            ChangePpHeight();
        }


        //*****参数修改功能*****

        //1.1 圆角矩形与平行四边形圆角半径调整
        private void RoundedRectangle(object sender, EventArgs e)
        {
            // A corner radius copier for rounded rectangles and parallelograms. The size is kept
            // in points, so shapes of different sizes end up with the same visible corner rather
            // than the same proportional adjustment.
            var d = app.ActiveWindow.Selection;

            // Holding Ctrl while clicking reads the source shape, and a plain click pastes. Until
            // something has been read, cornerSize and isParallelogram keep their defaults, so a
            // paste then writes a zero adjustment.
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                if (d.Type == PpSelectionType.ppSelectionShapes)
                {
                    var s = d.ShapeRange;
                    // When shapes inside a group are selected, the child range is used instead of
                    // the whole group.
                    if (d.HasChildShapeRange) s = d.ChildShapeRange;

                    // Only the first selected shape is read; COM shape ranges are 1-based.
                    if (s[1].AutoShapeType == MsoAutoShapeType.msoShapeRoundedRectangle)
                    {
                        isParallelogram = false;
                        // Example: a 200 x 100 source with adjustment 0.25 stores cornerSize 25,
                        // which is 0.25 times the shorter side of 100.
                        cornerSize = Math.Min(s[1].Width, s[1].Height) * s[1].Adjustments[1];
                    }
                    else if (s[1].AutoShapeType == MsoAutoShapeType.msoShapeParallelogram)
                    {
                        isParallelogram = true;
                        cornerSize = Math.Min(s[1].Width, s[1].Height) * s[1].Adjustments[1];
                    }
                    else
                        MessageBox.Show("需要选中圆角矩形或平行四边形");
                }
                else
                {
                    MessageBox.Show("请选中一个圆角矩形或平行四边形，按Ctrl进行读取");
                }
            }
            else
            {
                // Applying divides the stored size by each target's shorter side. For example,
                // cornerSize 25 on an 80 x 40 shape sets the adjustment to 25 / 40 = 0.625.
                if (d.Type == PpSelectionType.ppSelectionShapes)
                {
                    var s = d.ShapeRange;
                    if (d.HasChildShapeRange) s = d.ChildShapeRange;
                    //### V1.72 修改备注编组缩进错误
                    foreach (Shape s1 in s)
                        if (s1.Type == MsoShapeType.msoGroup)
                        {
                            foreach (Shape s2 in s1.GroupItems)
                                if (s2.AutoShapeType == MsoAutoShapeType.msoShapeRoundedRectangle &&
                                    !isParallelogram)
                                    s2.Adjustments[1] = cornerSize / Math.Min(s2.Width, s2.Height);
                                else if (s2.AutoShapeType == MsoAutoShapeType.msoShapeParallelogram &&
                                         isParallelogram)
                                    s2.Adjustments[1] = cornerSize / Math.Min(s2.Width, s2.Height);
                        }
                        else
                        {
                            if (s1.AutoShapeType == MsoAutoShapeType.msoShapeRoundedRectangle && !isParallelogram)
                                s1.Adjustments[1] = cornerSize / Math.Min(s1.Width, s1.Height);
                            else if (s1.AutoShapeType == MsoAutoShapeType.msoShapeParallelogram && isParallelogram)
                                s1.Adjustments[1] = cornerSize / Math.Min(s1.Width, s1.Height);
                            else
                            {
                                // Only ungrouped shapes in a shape selection are converted. A
                                // selected shape of another kind first becomes the kind that was
                                // read, and then it receives the corner size.
                                if (isParallelogram)
                                    s1.AutoShapeType = MsoAutoShapeType.msoShapeParallelogram;
                                else
                                    s1.AutoShapeType = MsoAutoShapeType.msoShapeRoundedRectangle;
                                s1.Adjustments[1] = cornerSize / Math.Min(s1.Width, s1.Height);
                            }
                        }
                }
                else if (d.Type == PpSelectionType.ppSelectionSlides)
                {
                    // With whole slides selected, every shape on each slide is visited. Only
                    // shapes of the matching kind are changed, and nothing is converted.
                    var t = d.SlideRange;
                    //### V1.72 修改备注编组缩进错误
                    foreach (var slide in t)
                        foreach (Shape s1 in ((Slide)slide).Shapes)
                            if (s1.Type == MsoShapeType.msoGroup)
                            {
                                foreach (Shape s2 in s1.GroupItems)
                                    if (s2.AutoShapeType == MsoAutoShapeType.msoShapeRoundedRectangle &&
                                        !isParallelogram)
                                        s2.Adjustments[1] = cornerSize / Math.Min(s2.Width, s2.Height);
                                    else if (s2.AutoShapeType == MsoAutoShapeType.msoShapeParallelogram &&
                                             isParallelogram)
                                        s2.Adjustments[1] = cornerSize / Math.Min(s2.Width, s2.Height);
                            }
                            else
                            {
                                if (s1.AutoShapeType == MsoAutoShapeType.msoShapeRoundedRectangle && !isParallelogram)
                                    s1.Adjustments[1] = cornerSize / Math.Min(s1.Width, s1.Height);
                                else if (s1.AutoShapeType == MsoAutoShapeType.msoShapeParallelogram && isParallelogram)
                                    s1.Adjustments[1] = cornerSize / Math.Min(s1.Width, s1.Height);
                            }
                }
                else
                {
                    MessageBox.Show("请选中图形或幻灯片");
                }
            }
        }

        //1.2 格式复制功能
        private void FormatUnite(object sender, EventArgs e)
        {
            // Copies formatting the same two-step way: a Ctrl-click stores the first selected
            // shape, and a plain click applies its format to the current selection.
            var d = app.ActiveWindow.Selection;

            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                if (d.Type == PpSelectionType.ppSelectionShapes)
                {
                    var s = d.ShapeRange;
                    // When shapes inside a group are selected, the child range is used, so grouped
                    // members can be the source or the targets.
                    if (d.HasChildShapeRange) s = d.ChildShapeRange;
                    fmtshp = s[1];
                    if (fmtshp == null) MessageBox.Show("读取失败");
                }
                else
                {
                    MessageBox.Show("请选中一个支持格式复制的图形，按Ctrl进行读取");
                }
            }
            else if (fmtshp != null && d.Type == PpSelectionType.ppSelectionShapes)
            {
                var s = d.ShapeRange;
                if (d.HasChildShapeRange) s = d.ChildShapeRange;
                // PickUp runs once from the stored shape before the loop. Each Apply in the loop
                // reuses that picked-up format.
                fmtshp.PickUp();
                foreach (Shape shp in s)
                    try
                    {
                        // Each Apply is wrapped on its own, so a shape that throws is skipped and
                        // the remaining shapes still receive the format.
                        shp.Apply();
                    }
                    catch
                    {
                    }
            }
            else if (fmtshp != null && d.Type == PpSelectionType.ppSelectionSlides)
            {
                // Slide mode applies the format to every shape on each selected slide. This
                // includes the source shape itself if it lies on one of those slides.
                var s = d.SlideRange;
                fmtshp.PickUp();
                foreach (var slide in s)
                    //### V1.72 修改备注编组缩进错误
                    foreach (Shape s1 in ((Slide)slide).Shapes)
                        try
                        {
                            // Failures are skipped per shape here as well, so one shape that
                            // rejects Apply does not stop the rest of the slide.
                            s1.Apply();
                        }
                        catch
                        {
                        }
            }
            else
                MessageBox.Show("找不到初始对象，或请选中要粘贴格式的图形或其所在的幻灯片");
        }
    }
}
