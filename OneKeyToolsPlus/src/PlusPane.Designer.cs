namespace OneKeyToolsPlus
{
    partial class PlusPane
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.showcontextMenuStripPlus = new OneKeyToolsPlus.ContextMenuStripPlus(this.components);
            this.AllUnfold = new System.Windows.Forms.ToolStripMenuItem();
            this.AllFold = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.moveToLeft = new System.Windows.Forms.ToolStripMenuItem();
            this.moveToRight = new System.Windows.Forms.ToolStripMenuItem();
            this.moveToTop = new System.Windows.Forms.ToolStripMenuItem();
            this.moveToBottom = new System.Windows.Forms.ToolStripMenuItem();
            this.themeFontMenuStrip = new OneKeyToolsPlus.ContextMenuStripPlus(this.components);
            this.themecolorMenuStrip = new OneKeyToolsPlus.ContextMenuStripPlus(this.components);
            this.bg1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.txt1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bg2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.txt2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.accent1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.accent2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.accent3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.accent4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.accent5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.accent6ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.saveColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aligncontextMenuStripPlus = new OneKeyToolsPlus.ContextMenuStripPlus(this.components);
            this.leftAlignToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.centerAlignToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rightAlignToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.topAlignToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.middleAlignToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bottomAlignToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.hdistributeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vdistributeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alignExcontextMenuStripPlus = new OneKeyToolsPlus.ContextMenuStripPlus(this.components);
            this.centerMiddletoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hfollowtoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vfollowtoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label4 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.buttonLight7 = new OneKeyToolsPlus.ButtonLight(this.components);
            this.buttonLight8 = new OneKeyToolsPlus.ButtonLight(this.components);
            this.buttonLight9 = new OneKeyToolsPlus.ButtonLight(this.components);
            this.buttonLight10 = new OneKeyToolsPlus.ButtonLight(this.components);
            this.buttonLight11 = new OneKeyToolsPlus.ButtonLight(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonLight1 = new OneKeyToolsPlus.ButtonLight(this.components);
            this.buttonLight2 = new OneKeyToolsPlus.ButtonLight(this.components);
            this.buttonLight3 = new OneKeyToolsPlus.ButtonLight(this.components);
            this.buttonLight4 = new OneKeyToolsPlus.ButtonLight(this.components);
            this.buttonLight22 = new OneKeyToolsPlus.ButtonLight(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.textBoxPlus2 = new OneKeyToolsPlus.TextBoxPlus(this.components);
            this.comboBoxPlus2 = new OneKeyToolsPlus.ComboBoxPlus(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.buttonLight12 = new OneKeyToolsPlus.ButtonLight(this.components);
            this.buttonLight13 = new OneKeyToolsPlus.ButtonLight(this.components);
            this.buttonLight14 = new OneKeyToolsPlus.ButtonLight(this.components);
            this.buttonLight15 = new OneKeyToolsPlus.ButtonLight(this.components);
            this.buttonLight16 = new OneKeyToolsPlus.ButtonLight(this.components);
            this.buttonLight17 = new OneKeyToolsPlus.ButtonLight(this.components);
            this.buttonLight18 = new OneKeyToolsPlus.ButtonLight(this.components);
            this.label5 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.textBoxPlus3 = new OneKeyToolsPlus.TextBoxPlus(this.components);
            this.comboBoxPlus1 = new OneKeyToolsPlus.ComboBoxPlus(this.components);
            this.trackBarPlus1 = new OneKeyToolsPlus.TrackBarPlus(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.buttonLight5 = new OneKeyToolsPlus.ButtonLight(this.components);
            this.buttonLight6 = new OneKeyToolsPlus.ButtonLight(this.components);
            this.textBoxPlus1 = new OneKeyToolsPlus.TextBoxPlus(this.components);
            this.label7 = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.buttonLight20 = new OneKeyToolsPlus.ButtonLight(this.components);
            this.buttonLight24 = new OneKeyToolsPlus.ButtonLight(this.components);
            this.buttonLight19 = new OneKeyToolsPlus.ButtonLight(this.components);
            this.buttonLight23 = new OneKeyToolsPlus.ButtonLight(this.components);
            this.textBoxPlus4 = new OneKeyToolsPlus.TextBoxPlus(this.components);
            this.showcontextMenuStripPlus.SuspendLayout();
            this.themeFontMenuStrip.SuspendLayout();
            this.themecolorMenuStrip.SuspendLayout();
            this.aligncontextMenuStripPlus.SuspendLayout();
            this.alignExcontextMenuStripPlus.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel7.SuspendLayout();
            this.SuspendLayout();
            // 
            // showcontextMenuStripPlus
            // 
            this.showcontextMenuStripPlus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AllUnfold,
            this.AllFold,
            this.toolStripSeparator3,
            this.moveToLeft,
            this.moveToRight,
            this.moveToTop,
            this.moveToBottom});
            this.showcontextMenuStripPlus.Name = "showcontextMenuStripPlus";
            this.showcontextMenuStripPlus.Size = new System.Drawing.Size(137, 142);
            // 
            // AllUnfold
            // 
            this.AllUnfold.Name = "AllUnfold";
            this.AllUnfold.Size = new System.Drawing.Size(136, 22);
            this.AllUnfold.Text = "全部展开";
            this.AllUnfold.Click += new System.EventHandler(this.AllVisible);
            // 
            // AllFold
            // 
            this.AllFold.Name = "AllFold";
            this.AllFold.Size = new System.Drawing.Size(136, 22);
            this.AllFold.Text = "全部折叠";
            this.AllFold.Click += new System.EventHandler(this.AllNoVisible);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(133, 6);
            // 
            // moveToLeft
            // 
            this.moveToLeft.Name = "moveToLeft";
            this.moveToLeft.Size = new System.Drawing.Size(136, 22);
            this.moveToLeft.Text = "停靠左侧";
            this.moveToLeft.Click += new System.EventHandler(this.Move2Left);
            // 
            // moveToRight
            // 
            this.moveToRight.Name = "moveToRight";
            this.moveToRight.Size = new System.Drawing.Size(136, 22);
            this.moveToRight.Text = "停靠右侧";
            this.moveToRight.Click += new System.EventHandler(this.Move2Right);
            // 
            // moveToTop
            // 
            this.moveToTop.Name = "moveToTop";
            this.moveToTop.Size = new System.Drawing.Size(136, 22);
            this.moveToTop.Text = "停靠顶部";
            this.moveToTop.Click += new System.EventHandler(this.Move2Top);
            // 
            // moveToBottom
            // 
            this.moveToBottom.Name = "moveToBottom";
            this.moveToBottom.Size = new System.Drawing.Size(136, 22);
            this.moveToBottom.Text = "停靠底部";
            this.moveToBottom.Click += new System.EventHandler(this.Move2Bottom);
            // 
            // themeFontMenuStrip
            // 
            this.themeFontMenuStrip.Name = "themeFontMenuStrip";
            // 
            // themecolorMenuStrip
            // 
            this.themecolorMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bg1ToolStripMenuItem,
            this.txt1ToolStripMenuItem,
            this.bg2ToolStripMenuItem,
            this.txt2ToolStripMenuItem,
            this.toolStripSeparator1,
            this.accent1ToolStripMenuItem,
            this.accent2ToolStripMenuItem,
            this.accent3ToolStripMenuItem,
            this.accent4ToolStripMenuItem,
            this.accent5ToolStripMenuItem,
            this.accent6ToolStripMenuItem,
            this.toolStripSeparator2,
            this.saveColorToolStripMenuItem});
            this.themecolorMenuStrip.Name = "themecolorMenuStrip";
            this.themecolorMenuStrip.Size = new System.Drawing.Size(137, 258);
            // 
            // bg1ToolStripMenuItem
            // 
            this.bg1ToolStripMenuItem.Name = "bg1ToolStripMenuItem";
            this.bg1ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.bg1ToolStripMenuItem.Text = "背景1";
            this.bg1ToolStripMenuItem.Click += new System.EventHandler(this.getThemeColorType);
            // 
            // txt1ToolStripMenuItem
            // 
            this.txt1ToolStripMenuItem.Name = "txt1ToolStripMenuItem";
            this.txt1ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.txt1ToolStripMenuItem.Text = "文字1";
            this.txt1ToolStripMenuItem.Click += new System.EventHandler(this.getThemeColorType);
            // 
            // bg2ToolStripMenuItem
            // 
            this.bg2ToolStripMenuItem.Name = "bg2ToolStripMenuItem";
            this.bg2ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.bg2ToolStripMenuItem.Text = "背景2";
            this.bg2ToolStripMenuItem.Click += new System.EventHandler(this.getThemeColorType);
            // 
            // txt2ToolStripMenuItem
            // 
            this.txt2ToolStripMenuItem.Name = "txt2ToolStripMenuItem";
            this.txt2ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.txt2ToolStripMenuItem.Text = "文字2";
            this.txt2ToolStripMenuItem.Click += new System.EventHandler(this.getThemeColorType);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(133, 6);
            // 
            // accent1ToolStripMenuItem
            // 
            this.accent1ToolStripMenuItem.Name = "accent1ToolStripMenuItem";
            this.accent1ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.accent1ToolStripMenuItem.Text = "个性色1";
            this.accent1ToolStripMenuItem.Click += new System.EventHandler(this.getThemeColorType);
            // 
            // accent2ToolStripMenuItem
            // 
            this.accent2ToolStripMenuItem.Name = "accent2ToolStripMenuItem";
            this.accent2ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.accent2ToolStripMenuItem.Text = "个性色2";
            this.accent2ToolStripMenuItem.Click += new System.EventHandler(this.getThemeColorType);
            // 
            // accent3ToolStripMenuItem
            // 
            this.accent3ToolStripMenuItem.Name = "accent3ToolStripMenuItem";
            this.accent3ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.accent3ToolStripMenuItem.Text = "个性色3";
            this.accent3ToolStripMenuItem.Click += new System.EventHandler(this.getThemeColorType);
            // 
            // accent4ToolStripMenuItem
            // 
            this.accent4ToolStripMenuItem.Name = "accent4ToolStripMenuItem";
            this.accent4ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.accent4ToolStripMenuItem.Text = "个性色4";
            this.accent4ToolStripMenuItem.Click += new System.EventHandler(this.getThemeColorType);
            // 
            // accent5ToolStripMenuItem
            // 
            this.accent5ToolStripMenuItem.Name = "accent5ToolStripMenuItem";
            this.accent5ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.accent5ToolStripMenuItem.Text = "个性色5";
            this.accent5ToolStripMenuItem.Click += new System.EventHandler(this.getThemeColorType);
            // 
            // accent6ToolStripMenuItem
            // 
            this.accent6ToolStripMenuItem.Name = "accent6ToolStripMenuItem";
            this.accent6ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.accent6ToolStripMenuItem.Text = "个性色6";
            this.accent6ToolStripMenuItem.Click += new System.EventHandler(this.getThemeColorType);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(133, 6);
            // 
            // saveColorToolStripMenuItem
            // 
            this.saveColorToolStripMenuItem.Name = "saveColorToolStripMenuItem";
            this.saveColorToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.saveColorToolStripMenuItem.Text = "保存颜色";
            this.saveColorToolStripMenuItem.Click += new System.EventHandler(this.getThemeColorType);
            // 
            // aligncontextMenuStripPlus
            // 
            this.aligncontextMenuStripPlus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.leftAlignToolStripMenuItem,
            this.centerAlignToolStripMenuItem,
            this.rightAlignToolStripMenuItem,
            this.toolStripSeparator4,
            this.topAlignToolStripMenuItem,
            this.middleAlignToolStripMenuItem,
            this.bottomAlignToolStripMenuItem,
            this.toolStripSeparator5,
            this.hdistributeToolStripMenuItem,
            this.vdistributeToolStripMenuItem});
            this.aligncontextMenuStripPlus.Name = "aligncontextMenuStripPlus";
            this.aligncontextMenuStripPlus.Size = new System.Drawing.Size(137, 192);
            // 
            // leftAlignToolStripMenuItem
            // 
            this.leftAlignToolStripMenuItem.Name = "leftAlignToolStripMenuItem";
            this.leftAlignToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.leftAlignToolStripMenuItem.Text = "左对齐";
            this.leftAlignToolStripMenuItem.Click += new System.EventHandler(this.LeftAlign);
            // 
            // centerAlignToolStripMenuItem
            // 
            this.centerAlignToolStripMenuItem.Name = "centerAlignToolStripMenuItem";
            this.centerAlignToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.centerAlignToolStripMenuItem.Text = "水平居中";
            this.centerAlignToolStripMenuItem.Click += new System.EventHandler(this.CenterAlign);
            // 
            // rightAlignToolStripMenuItem
            // 
            this.rightAlignToolStripMenuItem.Name = "rightAlignToolStripMenuItem";
            this.rightAlignToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.rightAlignToolStripMenuItem.Text = "右对齐";
            this.rightAlignToolStripMenuItem.Click += new System.EventHandler(this.RightAlign);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(133, 6);
            // 
            // topAlignToolStripMenuItem
            // 
            this.topAlignToolStripMenuItem.Name = "topAlignToolStripMenuItem";
            this.topAlignToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.topAlignToolStripMenuItem.Text = "顶端对齐";
            this.topAlignToolStripMenuItem.Click += new System.EventHandler(this.TopAlign);
            // 
            // middleAlignToolStripMenuItem
            // 
            this.middleAlignToolStripMenuItem.Name = "middleAlignToolStripMenuItem";
            this.middleAlignToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.middleAlignToolStripMenuItem.Text = "垂直居中";
            this.middleAlignToolStripMenuItem.Click += new System.EventHandler(this.MiddleAlign);
            // 
            // bottomAlignToolStripMenuItem
            // 
            this.bottomAlignToolStripMenuItem.Name = "bottomAlignToolStripMenuItem";
            this.bottomAlignToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.bottomAlignToolStripMenuItem.Text = "底端对齐";
            this.bottomAlignToolStripMenuItem.Click += new System.EventHandler(this.BottomAlign);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(133, 6);
            // 
            // hdistributeToolStripMenuItem
            // 
            this.hdistributeToolStripMenuItem.Name = "hdistributeToolStripMenuItem";
            this.hdistributeToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.hdistributeToolStripMenuItem.Text = "横向分布";
            this.hdistributeToolStripMenuItem.Click += new System.EventHandler(this.HdistributeAlign);
            // 
            // vdistributeToolStripMenuItem
            // 
            this.vdistributeToolStripMenuItem.Name = "vdistributeToolStripMenuItem";
            this.vdistributeToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.vdistributeToolStripMenuItem.Text = "纵向分布";
            this.vdistributeToolStripMenuItem.Click += new System.EventHandler(this.VdistributeAlign);
            // 
            // alignExcontextMenuStripPlus
            // 
            this.alignExcontextMenuStripPlus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.centerMiddletoolStripMenuItem,
            this.hfollowtoolStripMenuItem,
            this.vfollowtoolStripMenuItem});
            this.alignExcontextMenuStripPlus.Name = "alignExcontextMenuStripPlus";
            this.alignExcontextMenuStripPlus.Size = new System.Drawing.Size(137, 70);
            // 
            // centerMiddletoolStripMenuItem
            // 
            this.centerMiddletoolStripMenuItem.Name = "centerMiddletoolStripMenuItem";
            this.centerMiddletoolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.centerMiddletoolStripMenuItem.Text = "中心对齐";
            this.centerMiddletoolStripMenuItem.Click += new System.EventHandler(this.CenterMiddleAlign);
            // 
            // hfollowtoolStripMenuItem
            // 
            this.hfollowtoolStripMenuItem.Name = "hfollowtoolStripMenuItem";
            this.hfollowtoolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.hfollowtoolStripMenuItem.Text = "横向相接";
            this.hfollowtoolStripMenuItem.Click += new System.EventHandler(this.HfollowAlign);
            // 
            // vfollowtoolStripMenuItem
            // 
            this.vfollowtoolStripMenuItem.Name = "vfollowtoolStripMenuItem";
            this.vfollowtoolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.vfollowtoolStripMenuItem.Text = "纵向相接";
            this.vfollowtoolStripMenuItem.Click += new System.EventHandler(this.VfollowAlign);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.label4.Location = new System.Drawing.Point(10, 10);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(57, 17);
            this.label4.TabIndex = 0;
            this.label4.Text = "图形工具";
            this.label4.Click += new System.EventHandler(this.PpVisible);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.buttonLight7);
            this.panel4.Controls.Add(this.buttonLight8);
            this.panel4.Controls.Add(this.buttonLight9);
            this.panel4.Controls.Add(this.buttonLight10);
            this.panel4.Controls.Add(this.buttonLight11);
            this.panel4.Location = new System.Drawing.Point(10, 29);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(160, 96);
            this.panel4.TabIndex = 1;
            // 
            // buttonLight7
            // 
            this.buttonLight7.BackColor = System.Drawing.Color.Transparent;
            this.buttonLight7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonLight7.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLight7.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonLight7.ForeColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight7.Location = new System.Drawing.Point(0, 0);
            this.buttonLight7.Name = "buttonLight7";
            this.buttonLight7.Size = new System.Drawing.Size(77, 28);
            this.buttonLight7.TabIndex = 0;
            this.buttonLight7.Text = "插入图形";
            this.toolTip1.SetToolTip(this.buttonLight7, "在所选图形上插入同尺寸矩形，按Ctrl将图形铺满页面");
            this.buttonLight7.UseVisualStyleBackColor = false;
            this.buttonLight7.Click += new System.EventHandler(this.InsertShape);
            // 
            // buttonLight8
            // 
            this.buttonLight8.BackColor = System.Drawing.Color.Transparent;
            this.buttonLight8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonLight8.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLight8.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonLight8.ForeColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight8.Location = new System.Drawing.Point(83, 0);
            this.buttonLight8.Name = "buttonLight8";
            this.buttonLight8.Size = new System.Drawing.Size(77, 28);
            this.buttonLight8.TabIndex = 1;
            this.buttonLight8.Text = "原位复制";
            this.toolTip1.SetToolTip(this.buttonLight8, "原位复制所选图形或幻灯片");
            this.buttonLight8.UseVisualStyleBackColor = false;
            this.buttonLight8.Click += new System.EventHandler(this.DuplicateEx);
            // 
            // buttonLight9
            // 
            this.buttonLight9.BackColor = System.Drawing.Color.Transparent;
            this.buttonLight9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonLight9.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLight9.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonLight9.ForeColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight9.Location = new System.Drawing.Point(0, 34);
            this.buttonLight9.Name = "buttonLight9";
            this.buttonLight9.Size = new System.Drawing.Size(77, 28);
            this.buttonLight9.TabIndex = 2;
            this.buttonLight9.Text = "页外裁剪";
            this.toolTip1.SetToolTip(this.buttonLight9, "裁去图形超出页面的部分");
            this.buttonLight9.UseVisualStyleBackColor = false;
            this.buttonLight9.Click += new System.EventHandler(this.OutCut);
            // 
            // buttonLight10
            // 
            this.buttonLight10.BackColor = System.Drawing.Color.Transparent;
            this.buttonLight10.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonLight10.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLight10.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonLight10.ForeColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight10.Location = new System.Drawing.Point(83, 34);
            this.buttonLight10.Name = "buttonLight10";
            this.buttonLight10.Size = new System.Drawing.Size(77, 28);
            this.buttonLight10.TabIndex = 3;
            this.buttonLight10.Text = "转为图片";
            this.toolTip1.SetToolTip(this.buttonLight10, "原位转为PNG图片，按Ctrl转为JPG，按Shift转为图片填充");
            this.buttonLight10.UseVisualStyleBackColor = false;
            this.buttonLight10.Click += new System.EventHandler(this.Paste2Pic);
            // 
            // buttonLight11
            // 
            this.buttonLight11.BackColor = System.Drawing.Color.Transparent;
            this.buttonLight11.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonLight11.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLight11.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonLight11.ForeColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight11.Location = new System.Drawing.Point(0, 68);
            this.buttonLight11.Name = "buttonLight11";
            this.buttonLight11.Size = new System.Drawing.Size(77, 28);
            this.buttonLight11.TabIndex = 4;
            this.buttonLight11.Text = "统一尺寸";
            this.toolTip1.SetToolTip(this.buttonLight11, "以第一个图形为准统一宽高，按Ctrl仅宽度，按Shift仅高度；文字统一字号");
            this.buttonLight11.UseVisualStyleBackColor = false;
            this.buttonLight11.Click += new System.EventHandler(this.SameSize);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.label1.Location = new System.Drawing.Point(10, 130);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 17);
            this.label1.TabIndex = 2;
            this.label1.Text = "读取粘贴";
            this.label1.Click += new System.EventHandler(this.PpVisible);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonLight1);
            this.panel1.Controls.Add(this.buttonLight2);
            this.panel1.Controls.Add(this.buttonLight3);
            this.panel1.Controls.Add(this.buttonLight4);
            this.panel1.Controls.Add(this.buttonLight22);
            this.panel1.Location = new System.Drawing.Point(10, 149);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(160, 96);
            this.panel1.TabIndex = 3;
            // 
            // buttonLight1
            // 
            this.buttonLight1.BackColor = System.Drawing.Color.Transparent;
            this.buttonLight1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonLight1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLight1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonLight1.ForeColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight1.Location = new System.Drawing.Point(0, 0);
            this.buttonLight1.Name = "buttonLight1";
            this.buttonLight1.Size = new System.Drawing.Size(77, 28);
            this.buttonLight1.TabIndex = 0;
            this.buttonLight1.Text = "圆角复制";
            this.toolTip1.SetToolTip(this.buttonLight1, "按Ctrl读取圆角矩形或平行四边形的圆角，单击套用到所选图形或幻灯片");
            this.buttonLight1.UseVisualStyleBackColor = false;
            this.buttonLight1.Click += new System.EventHandler(this.RoundedRectangle);
            // 
            // buttonLight2
            // 
            this.buttonLight2.BackColor = System.Drawing.Color.Transparent;
            this.buttonLight2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonLight2.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLight2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonLight2.ForeColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight2.Location = new System.Drawing.Point(83, 0);
            this.buttonLight2.Name = "buttonLight2";
            this.buttonLight2.Size = new System.Drawing.Size(77, 28);
            this.buttonLight2.TabIndex = 1;
            this.buttonLight2.Text = "格式复制";
            this.toolTip1.SetToolTip(this.buttonLight2, "按Ctrl读取图形格式，单击套用到所选图形或幻灯片");
            this.buttonLight2.UseVisualStyleBackColor = false;
            this.buttonLight2.Click += new System.EventHandler(this.FormatUnite);
            // 
            // buttonLight3
            // 
            this.buttonLight3.BackColor = System.Drawing.Color.Transparent;
            this.buttonLight3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonLight3.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLight3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonLight3.ForeColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight3.Location = new System.Drawing.Point(0, 34);
            this.buttonLight3.Name = "buttonLight3";
            this.buttonLight3.Size = new System.Drawing.Size(77, 28);
            this.buttonLight3.TabIndex = 2;
            this.buttonLight3.Text = "尺寸复制";
            this.toolTip1.SetToolTip(this.buttonLight3, "按Ctrl读取尺寸，单击套用宽高，按Shift仅套用宽度，按Alt仅套用高度");
            this.buttonLight3.UseVisualStyleBackColor = false;
            this.buttonLight3.Click += new System.EventHandler(this.CrossSize);
            // 
            // buttonLight4
            // 
            this.buttonLight4.BackColor = System.Drawing.Color.Transparent;
            this.buttonLight4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonLight4.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLight4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonLight4.ForeColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight4.Location = new System.Drawing.Point(83, 34);
            this.buttonLight4.Name = "buttonLight4";
            this.buttonLight4.Size = new System.Drawing.Size(77, 28);
            this.buttonLight4.TabIndex = 3;
            this.buttonLight4.Text = "跨页粘贴";
            this.toolTip1.SetToolTip(this.buttonLight4, "按Ctrl读取对象，单击原位粘贴到当前页或所选幻灯片");
            this.buttonLight4.UseVisualStyleBackColor = false;
            this.buttonLight4.Click += new System.EventHandler(this.CopyPaste);
            // 
            // buttonLight22
            // 
            this.buttonLight22.BackColor = System.Drawing.Color.Transparent;
            this.buttonLight22.ContextMenuStrip = this.themecolorMenuStrip;
            this.buttonLight22.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonLight22.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight22.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLight22.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonLight22.ForeColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight22.Location = new System.Drawing.Point(0, 68);
            this.buttonLight22.Name = "buttonLight22";
            this.buttonLight22.Size = new System.Drawing.Size(77, 28);
            this.buttonLight22.TabIndex = 4;
            this.buttonLight22.Text = "颜色替换";
            this.toolTip1.SetToolTip(this.buttonLight22, "按Ctrl读取颜色，右键选择主题色；单击替换填充，按Shift替换文字颜色，按Alt替换边框颜色");
            this.buttonLight22.UseVisualStyleBackColor = false;
            this.buttonLight22.Click += new System.EventHandler(this.ThemeColor);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.label3.Location = new System.Drawing.Point(10, 250);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 17);
            this.label3.TabIndex = 4;
            this.label3.Text = "参数命令";
            this.label3.Click += new System.EventHandler(this.PpVisible);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.textBoxPlus2);
            this.panel3.Controls.Add(this.comboBoxPlus2);
            this.panel3.Location = new System.Drawing.Point(10, 269);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(160, 57);
            this.panel3.TabIndex = 5;
            // 
            // comboBoxPlus2
            // 
            this.comboBoxPlus2.BackColor = System.Drawing.Color.FromArgb(252, 252, 252);
            this.comboBoxPlus2.BdColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.comboBoxPlus2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPlus2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBoxPlus2.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.comboBoxPlus2.FormattingEnabled = true;
            this.comboBoxPlus2.Items.AddRange(new object[] {
            "增改文字",
            "批量原位复制",
            "批量改名",
            "数字递进",
            "图形比例裁剪",
            "图形分割",
            "饼形分割",
            "尺寸比例递进",
            "三维旋转递进",
            "旋转递进",
            "底边递进"});
            this.comboBoxPlus2.Location = new System.Drawing.Point(0, 0);
            this.comboBoxPlus2.Name = "comboBoxPlus2";
            this.comboBoxPlus2.Size = new System.Drawing.Size(160, 25);
            this.comboBoxPlus2.TabIndex = 0;
            // 
            // textBoxPlus2
            // 
            this.textBoxPlus2.AllowReturn = false;
            this.textBoxPlus2.BackColor = System.Drawing.Color.FromArgb(252, 252, 252);
            this.textBoxPlus2.BorderColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.textBoxPlus2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxPlus2.EmptyText = "输入参数后回车";
            this.textBoxPlus2.EmptyTextColor = System.Drawing.Color.DarkGray;
            this.textBoxPlus2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxPlus2.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.textBoxPlus2.HotBorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.textBoxPlus2.Location = new System.Drawing.Point(0, 33);
            this.textBoxPlus2.Multiline = true;
            this.textBoxPlus2.Name = "textBoxPlus2";
            this.textBoxPlus2.Size = new System.Drawing.Size(160, 24);
            this.textBoxPlus2.TabIndex = 1;
            this.textBoxPlus2.TextMargin = new System.Windows.Forms.Padding(2);
            this.textBoxPlus2.WordWrap = false;
            this.textBoxPlus2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxPlus2_KeyPress);
            this.textBoxPlus2.TextChanged += new System.EventHandler(this.TextBoxPlus2_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.ForeColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.label6.Location = new System.Drawing.Point(10, 331);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(57, 17);
            this.label6.TabIndex = 6;
            this.label6.Text = "组合交换";
            this.label6.Click += new System.EventHandler(this.PpVisible);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.buttonLight12);
            this.panel6.Controls.Add(this.buttonLight13);
            this.panel6.Controls.Add(this.buttonLight14);
            this.panel6.Controls.Add(this.buttonLight15);
            this.panel6.Controls.Add(this.buttonLight16);
            this.panel6.Controls.Add(this.buttonLight17);
            this.panel6.Controls.Add(this.buttonLight18);
            this.panel6.Location = new System.Drawing.Point(10, 350);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(160, 130);
            this.panel6.TabIndex = 7;
            // 
            // buttonLight12
            // 
            this.buttonLight12.BackColor = System.Drawing.Color.Transparent;
            this.buttonLight12.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonLight12.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLight12.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonLight12.ForeColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight12.Location = new System.Drawing.Point(0, 0);
            this.buttonLight12.Name = "buttonLight12";
            this.buttonLight12.Size = new System.Drawing.Size(77, 28);
            this.buttonLight12.TabIndex = 0;
            this.buttonLight12.Text = "补位组合";
            this.toolTip1.SetToolTip(this.buttonLight12, "为每个图形添加透明补位框并组合，使外框一致");
            this.buttonLight12.UseVisualStyleBackColor = false;
            this.buttonLight12.Click += new System.EventHandler(this.MultiCover);
            // 
            // buttonLight13
            // 
            this.buttonLight13.BackColor = System.Drawing.Color.Transparent;
            this.buttonLight13.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonLight13.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLight13.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonLight13.ForeColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight13.Location = new System.Drawing.Point(83, 0);
            this.buttonLight13.Name = "buttonLight13";
            this.buttonLight13.Size = new System.Drawing.Size(77, 28);
            this.buttonLight13.TabIndex = 1;
            this.buttonLight13.Text = "智能组合";
            this.toolTip1.SetToolTip(this.buttonLight13, "按距离自动组合，按Ctrl取消组合，按Shift选中组合内对象");
            this.buttonLight13.UseVisualStyleBackColor = false;
            this.buttonLight13.Click += new System.EventHandler(this.NearGroup);
            // 
            // buttonLight14
            // 
            this.buttonLight14.BackColor = System.Drawing.Color.Transparent;
            this.buttonLight14.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonLight14.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight14.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLight14.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonLight14.ForeColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight14.Location = new System.Drawing.Point(0, 34);
            this.buttonLight14.Name = "buttonLight14";
            this.buttonLight14.Size = new System.Drawing.Size(77, 28);
            this.buttonLight14.TabIndex = 2;
            this.buttonLight14.Text = "选择相似";
            this.toolTip1.SetToolTip(this.buttonLight14, "选中与所选对象相似的对象");
            this.buttonLight14.UseVisualStyleBackColor = false;
            this.buttonLight14.Click += new System.EventHandler(this.SimSel);
            // 
            // buttonLight15
            // 
            this.buttonLight15.BackColor = System.Drawing.Color.Transparent;
            this.buttonLight15.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonLight15.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight15.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLight15.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonLight15.ForeColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight15.Location = new System.Drawing.Point(83, 34);
            this.buttonLight15.Name = "buttonLight15";
            this.buttonLight15.Size = new System.Drawing.Size(77, 28);
            this.buttonLight15.TabIndex = 3;
            this.buttonLight15.Text = "交换位置";
            this.toolTip1.SetToolTip(this.buttonLight15, "交换两个图形的位置");
            this.buttonLight15.UseVisualStyleBackColor = false;
            this.buttonLight15.Click += new System.EventHandler(this.SwitchLocation);
            // 
            // buttonLight16
            // 
            this.buttonLight16.BackColor = System.Drawing.Color.Transparent;
            this.buttonLight16.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonLight16.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight16.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLight16.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonLight16.ForeColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight16.Location = new System.Drawing.Point(0, 68);
            this.buttonLight16.Name = "buttonLight16";
            this.buttonLight16.Size = new System.Drawing.Size(77, 28);
            this.buttonLight16.TabIndex = 4;
            this.buttonLight16.Text = "交换尺寸";
            this.toolTip1.SetToolTip(this.buttonLight16, "交换两个图形的尺寸");
            this.buttonLight16.UseVisualStyleBackColor = false;
            this.buttonLight16.Click += new System.EventHandler(this.SwitchSize);
            // 
            // buttonLight17
            // 
            this.buttonLight17.BackColor = System.Drawing.Color.Transparent;
            this.buttonLight17.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonLight17.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight17.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLight17.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonLight17.ForeColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight17.Location = new System.Drawing.Point(83, 68);
            this.buttonLight17.Name = "buttonLight17";
            this.buttonLight17.Size = new System.Drawing.Size(77, 28);
            this.buttonLight17.TabIndex = 5;
            this.buttonLight17.Text = "交换格式";
            this.toolTip1.SetToolTip(this.buttonLight17, "交换两个图形的格式");
            this.buttonLight17.UseVisualStyleBackColor = false;
            this.buttonLight17.Click += new System.EventHandler(this.SwitchFormat);
            // 
            // buttonLight18
            // 
            this.buttonLight18.BackColor = System.Drawing.Color.Transparent;
            this.buttonLight18.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonLight18.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight18.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLight18.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonLight18.ForeColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight18.Location = new System.Drawing.Point(0, 102);
            this.buttonLight18.Name = "buttonLight18";
            this.buttonLight18.Size = new System.Drawing.Size(77, 28);
            this.buttonLight18.TabIndex = 6;
            this.buttonLight18.Text = "交换文字";
            this.toolTip1.SetToolTip(this.buttonLight18, "交换两个图形的文字");
            this.buttonLight18.UseVisualStyleBackColor = false;
            this.buttonLight18.Click += new System.EventHandler(this.SwitchText);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.label5.Location = new System.Drawing.Point(10, 485);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(57, 17);
            this.label5.TabIndex = 8;
            this.label5.Text = "滑块调节";
            this.label5.Click += new System.EventHandler(this.PpVisible);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.textBoxPlus3);
            this.panel5.Controls.Add(this.comboBoxPlus1);
            this.panel5.Controls.Add(this.trackBarPlus1);
            this.panel5.Location = new System.Drawing.Point(10, 504);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(160, 57);
            this.panel5.TabIndex = 9;
            // 
            // comboBoxPlus1
            // 
            this.comboBoxPlus1.BackColor = System.Drawing.Color.FromArgb(252, 252, 252);
            this.comboBoxPlus1.BdColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.comboBoxPlus1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPlus1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBoxPlus1.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.comboBoxPlus1.FormattingEnabled = true;
            this.comboBoxPlus1.Items.AddRange(new object[] {
            "水平位置",
            "垂直位置",
            "色相",
            "饱和度",
            "亮度",
            "透明度",
            "横向重复",
            "纵向重复",
            "环形"});
            this.comboBoxPlus1.Location = new System.Drawing.Point(0, 0);
            this.comboBoxPlus1.Name = "comboBoxPlus1";
            this.comboBoxPlus1.Size = new System.Drawing.Size(160, 25);
            this.comboBoxPlus1.TabIndex = 0;
            this.toolTip1.SetToolTip(this.comboBoxPlus1, "选择滑块调节的方式");
            this.comboBoxPlus1.SelectedIndexChanged += new System.EventHandler(this.ComboBoxPlus1_SelectedIndexChanged);
            // 
            // trackBarPlus1
            // 
            this.trackBarPlus1.BordFillStartColor = System.Drawing.Color.FromArgb(227, 115, 3);
            this.trackBarPlus1.Cursor = System.Windows.Forms.Cursors.Default;
            this.trackBarPlus1.HotBorderThumbColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.trackBarPlus1.Location = new System.Drawing.Point(0, 35);
            this.trackBarPlus1.MaxNum = 10;
            this.trackBarPlus1.MinNum = 0;
            this.trackBarPlus1.Name = "trackBarPlus1";
            this.trackBarPlus1.Size = new System.Drawing.Size(110, 20);
            this.trackBarPlus1.TabIndex = 1;
            this.trackBarPlus1.Text = "trackBarPlus1";
            this.trackBarPlus1.TickBorderColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.trackBarPlus1.TickVisible = false;
            this.trackBarPlus1.Value = 0;
            this.trackBarPlus1.ValueChanged += new System.EventHandler(this.TrackScroll);
            // 
            // textBoxPlus3
            // 
            this.textBoxPlus3.AllowReturn = false;
            this.textBoxPlus3.BackColor = System.Drawing.Color.FromArgb(252, 252, 252);
            this.textBoxPlus3.BorderColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.textBoxPlus3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxPlus3.EmptyText = "0";
            this.textBoxPlus3.EmptyTextColor = System.Drawing.Color.DarkGray;
            this.textBoxPlus3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxPlus3.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.textBoxPlus3.HotBorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.textBoxPlus3.Location = new System.Drawing.Point(116, 33);
            this.textBoxPlus3.Multiline = true;
            this.textBoxPlus3.Name = "textBoxPlus3";
            this.textBoxPlus3.Size = new System.Drawing.Size(44, 24);
            this.textBoxPlus3.TabIndex = 2;
            this.textBoxPlus3.TextMargin = new System.Windows.Forms.Padding(2);
            this.toolTip1.SetToolTip(this.textBoxPlus3, "输入数值后回车");
            this.textBoxPlus3.WordWrap = false;
            this.textBoxPlus3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxPlus3_KeyPress);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.label2.Location = new System.Drawing.Point(10, 566);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 17);
            this.label2.TabIndex = 10;
            this.label2.Text = "行距设置";
            this.label2.Click += new System.EventHandler(this.PpVisible);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.buttonLight5);
            this.panel2.Controls.Add(this.buttonLight6);
            this.panel2.Controls.Add(this.textBoxPlus1);
            this.panel2.Location = new System.Drawing.Point(10, 585);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(160, 62);
            this.panel2.TabIndex = 11;
            // 
            // textBoxPlus1
            // 
            this.textBoxPlus1.AllowReturn = false;
            this.textBoxPlus1.BackColor = System.Drawing.Color.FromArgb(252, 252, 252);
            this.textBoxPlus1.BorderColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.textBoxPlus1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxPlus1.EmptyText = "行距";
            this.textBoxPlus1.EmptyTextColor = System.Drawing.Color.DarkGray;
            this.textBoxPlus1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxPlus1.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.textBoxPlus1.HotBorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.textBoxPlus1.Location = new System.Drawing.Point(0, 2);
            this.textBoxPlus1.Multiline = true;
            this.textBoxPlus1.Name = "textBoxPlus1";
            this.textBoxPlus1.Size = new System.Drawing.Size(77, 24);
            this.textBoxPlus1.TabIndex = 0;
            this.textBoxPlus1.TextMargin = new System.Windows.Forms.Padding(2);
            this.toolTip1.SetToolTip(this.textBoxPlus1, "输入行距倍数，回车保存");
            this.textBoxPlus1.WordWrap = false;
            this.textBoxPlus1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxPlus1_KeyPress);
            // 
            // buttonLight5
            // 
            this.buttonLight5.BackColor = System.Drawing.Color.Transparent;
            this.buttonLight5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonLight5.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLight5.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonLight5.ForeColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight5.Location = new System.Drawing.Point(83, 0);
            this.buttonLight5.Name = "buttonLight5";
            this.buttonLight5.Size = new System.Drawing.Size(77, 28);
            this.buttonLight5.TabIndex = 1;
            this.buttonLight5.Text = "设置行距";
            this.toolTip1.SetToolTip(this.buttonLight5, "将多行文字设为输入的行距，按Ctrl设置全部文字");
            this.buttonLight5.UseVisualStyleBackColor = false;
            this.buttonLight5.Click += new System.EventHandler(this.SetLineSpacing);
            // 
            // buttonLight6
            // 
            this.buttonLight6.BackColor = System.Drawing.Color.Transparent;
            this.buttonLight6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonLight6.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLight6.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonLight6.ForeColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight6.Location = new System.Drawing.Point(0, 34);
            this.buttonLight6.Name = "buttonLight6";
            this.buttonLight6.Size = new System.Drawing.Size(77, 28);
            this.buttonLight6.TabIndex = 2;
            this.buttonLight6.Text = "单倍行距";
            this.toolTip1.SetToolTip(this.buttonLight6, "单行文字设为1倍行距，按Ctrl全部设为1倍，按Shift设为0磅");
            this.buttonLight6.UseVisualStyleBackColor = false;
            this.buttonLight6.Click += new System.EventHandler(this.SingleLineSpacing);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.ForeColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.label7.Location = new System.Drawing.Point(10, 652);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(71, 17);
            this.label7.TabIndex = 12;
            this.label7.Text = "对齐参考线";
            this.label7.Click += new System.EventHandler(this.PpVisible);
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.buttonLight20);
            this.panel7.Controls.Add(this.buttonLight24);
            this.panel7.Controls.Add(this.buttonLight19);
            this.panel7.Controls.Add(this.buttonLight23);
            this.panel7.Controls.Add(this.textBoxPlus4);
            this.panel7.Location = new System.Drawing.Point(10, 671);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(160, 96);
            this.panel7.TabIndex = 13;
            // 
            // textBoxPlus4
            // 
            this.textBoxPlus4.AllowReturn = false;
            this.textBoxPlus4.BackColor = System.Drawing.Color.FromArgb(252, 252, 252);
            this.textBoxPlus4.BorderColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.textBoxPlus4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxPlus4.EmptyText = "等分数";
            this.textBoxPlus4.EmptyTextColor = System.Drawing.Color.DarkGray;
            this.textBoxPlus4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxPlus4.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.textBoxPlus4.HotBorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.textBoxPlus4.Location = new System.Drawing.Point(0, 36);
            this.textBoxPlus4.Multiline = true;
            this.textBoxPlus4.Name = "textBoxPlus4";
            this.textBoxPlus4.Size = new System.Drawing.Size(77, 24);
            this.textBoxPlus4.TabIndex = 0;
            this.textBoxPlus4.TextMargin = new System.Windows.Forms.Padding(2);
            this.toolTip1.SetToolTip(this.textBoxPlus4, "输入等分数量，回车保存");
            this.textBoxPlus4.WordWrap = false;
            this.textBoxPlus4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SaveGuidesNum);
            // 
            // buttonLight20
            // 
            this.buttonLight20.BackColor = System.Drawing.Color.Transparent;
            this.buttonLight20.ContextMenuStrip = this.alignExcontextMenuStripPlus;
            this.buttonLight20.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonLight20.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight20.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLight20.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonLight20.ForeColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight20.Location = new System.Drawing.Point(0, 0);
            this.buttonLight20.Name = "buttonLight20";
            this.buttonLight20.Size = new System.Drawing.Size(77, 28);
            this.buttonLight20.TabIndex = 1;
            this.buttonLight20.Text = "经典对齐";
            this.toolTip1.SetToolTip(this.buttonLight20, "单击打开对齐菜单，右键打开更多对齐");
            this.buttonLight20.UseVisualStyleBackColor = false;
            this.buttonLight20.Click += new System.EventHandler(this.AlignClassic);
            // 
            // buttonLight24
            // 
            this.buttonLight24.BackColor = System.Drawing.Color.Transparent;
            this.buttonLight24.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonLight24.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight24.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLight24.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonLight24.ForeColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight24.Location = new System.Drawing.Point(83, 0);
            this.buttonLight24.Name = "buttonLight24";
            this.buttonLight24.Size = new System.Drawing.Size(77, 28);
            this.buttonLight24.TabIndex = 2;
            this.buttonLight24.Text = "贴靠参考线";
            this.toolTip1.SetToolTip(this.buttonLight24, "将图形水平贴靠最近的参考线，按Shift垂直贴靠，按Ctrl使用版式参考线");
            this.buttonLight24.UseVisualStyleBackColor = false;
            this.buttonLight24.Click += new System.EventHandler(this.AlignToGuides);
            // 
            // buttonLight19
            // 
            this.buttonLight19.BackColor = System.Drawing.Color.Transparent;
            this.buttonLight19.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonLight19.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight19.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLight19.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonLight19.ForeColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight19.Location = new System.Drawing.Point(83, 34);
            this.buttonLight19.Name = "buttonLight19";
            this.buttonLight19.Size = new System.Drawing.Size(77, 28);
            this.buttonLight19.TabIndex = 3;
            this.buttonLight19.Text = "等分参考线";
            this.toolTip1.SetToolTip(this.buttonLight19, "按输入的数量等分页面添加参考线，按Shift为水平参考线，按Ctrl添加到版式");
            this.buttonLight19.UseVisualStyleBackColor = false;
            this.buttonLight19.Click += new System.EventHandler(this.GuidesHalve);
            // 
            // buttonLight23
            // 
            this.buttonLight23.BackColor = System.Drawing.Color.Transparent;
            this.buttonLight23.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonLight23.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight23.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLight23.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonLight23.ForeColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight23.Location = new System.Drawing.Point(0, 68);
            this.buttonLight23.Name = "buttonLight23";
            this.buttonLight23.Size = new System.Drawing.Size(77, 28);
            this.buttonLight23.TabIndex = 4;
            this.buttonLight23.Text = "图形参考线";
            this.toolTip1.SetToolTip(this.buttonLight23, "在所选图形边缘添加或删除参考线，按Shift为中线；未选图形时删除全部参考线");
            this.buttonLight23.UseVisualStyleBackColor = false;
            this.buttonLight23.Click += new System.EventHandler(this.DelGuides);
            // 
            // PlusPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ContextMenuStrip = this.showcontextMenuStripPlus;
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.label4);
            this.Name = "PlusPane";
            this.Size = new System.Drawing.Size(192, 780);
            this.Load += new System.EventHandler(this.PlusPane_Load);
            this.showcontextMenuStripPlus.ResumeLayout(false);
            this.themeFontMenuStrip.ResumeLayout(false);
            this.themecolorMenuStrip.ResumeLayout(false);
            this.aligncontextMenuStripPlus.ResumeLayout(false);
            this.alignExcontextMenuStripPlus.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
