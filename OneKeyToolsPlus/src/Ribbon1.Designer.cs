namespace OneKeyToolsPlus
{
    partial class Ribbon1 : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        public Ribbon1()
            : base(Globals.Factory.GetRibbonFactory())
        {
            InitializeComponent();
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tab1 = this.Factory.CreateRibbonTab();
            this.group1 = this.Factory.CreateRibbonGroup();
            this.toggleButton1 = this.Factory.CreateRibbonToggleButton();
            this.group3 = this.Factory.CreateRibbonGroup();
            this.button1 = this.Factory.CreateRibbonButton();
            this.button4 = this.Factory.CreateRibbonButton();
            this.button9 = this.Factory.CreateRibbonButton();
            this.button12 = this.Factory.CreateRibbonButton();
            this.button18 = this.Factory.CreateRibbonButton();
            this.button32 = this.Factory.CreateRibbonButton();
            this.button33 = this.Factory.CreateRibbonButton();
            this.group4 = this.Factory.CreateRibbonGroup();
            this.button5 = this.Factory.CreateRibbonButton();
            this.button7 = this.Factory.CreateRibbonButton();
            this.button8 = this.Factory.CreateRibbonButton();
            this.separator1 = this.Factory.CreateRibbonSeparator();
            this.editBox1 = this.Factory.CreateRibbonEditBox();
            this.group2 = this.Factory.CreateRibbonGroup();
            this.button13 = this.Factory.CreateRibbonButton();
            this.button14 = this.Factory.CreateRibbonButton();
            this.button15 = this.Factory.CreateRibbonButton();
            this.button16 = this.Factory.CreateRibbonButton();
            this.button17 = this.Factory.CreateRibbonButton();
            this.separator2 = this.Factory.CreateRibbonSeparator();
            this.toggleButton2 = this.Factory.CreateRibbonToggleButton();
            this.toggleButton3 = this.Factory.CreateRibbonToggleButton();
            this.toggleButton4 = this.Factory.CreateRibbonToggleButton();
            this.toggleButton5 = this.Factory.CreateRibbonToggleButton();
            this.toggleButton6 = this.Factory.CreateRibbonToggleButton();
            this.group5 = this.Factory.CreateRibbonGroup();
            this.button2 = this.Factory.CreateRibbonButton();
            this.button6 = this.Factory.CreateRibbonButton();
            this.button11 = this.Factory.CreateRibbonButton();
            this.separator3 = this.Factory.CreateRibbonSeparator();
            this.button3 = this.Factory.CreateRibbonButton();
            this.tab1.SuspendLayout();
            this.group1.SuspendLayout();
            this.group3.SuspendLayout();
            this.group4.SuspendLayout();
            this.group2.SuspendLayout();
            this.group5.SuspendLayout();
            // 
            // tab1
            // 
            this.tab1.ControlId.ControlIdType = Microsoft.Office.Tools.Ribbon.RibbonControlIdType.Office;
            this.tab1.Groups.Add(this.group1);
            this.tab1.Groups.Add(this.group3);
            this.tab1.Groups.Add(this.group4);
            this.tab1.Groups.Add(this.group2);
            this.tab1.Groups.Add(this.group5);
            this.tab1.Label = "一键工具Plus";
            this.tab1.Name = "tab1";
            // 
            // group1
            // 
            this.group1.Items.Add(this.toggleButton1);
            this.group1.Label = "便捷";
            this.group1.Name = "group1";
            // 
            // toggleButton1
            // 
            this.toggleButton1.Label = "便捷面板";
            this.toggleButton1.Name = "toggleButton1";
            this.toggleButton1.SuperTip = "按住Ctrl点击，可切换打开PPT时是否自动显示便捷面板";
            this.toggleButton1.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ToggleButton1_Click);
            // 
            // group3
            // 
            this.group3.Items.Add(this.button1);
            this.group3.Items.Add(this.button4);
            this.group3.Items.Add(this.button9);
            this.group3.Items.Add(this.button12);
            this.group3.Items.Add(this.button18);
            this.group3.Items.Add(this.button32);
            this.group3.Items.Add(this.button33);
            this.group3.Label = "图形";
            this.group3.Name = "group3";
            // 
            // button1
            // 
            this.button1.Label = "2.5D墙";
            this.button1.Name = "button1";
            this.button1.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button1_Click);
            // 
            // button4
            // 
            this.button4.Label = "轮换成页";
            this.button4.Name = "button4";
            this.button4.SuperTip = "选中至少2个图形，第一个图形依次与其余图形交换位置和文字，每交换一次复制一页";
            this.button4.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button4_Click);
            // 
            // button9
            // 
            this.button9.Label = "连续播放";
            this.button9.Name = "button9";
            this.button9.SuperTip = "选中2个以上图形：无按键向左循环，Ctrl向右，Shift向下，Ctrl+Alt向上";
            this.button9.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button9_Click);
            // 
            // button12
            // 
            this.button12.Label = "跨页衔接";
            this.button12.Name = "button12";
            this.button12.SuperTip = "超出幻灯片边缘的部分衔接到相邻的幻灯片";
            this.button12.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button12_Click);
            // 
            // button18
            // 
            this.button18.Label = "分组对齐";
            this.button18.Name = "button18";
            this.button18.SuperTip = "无按键水平居中，Shift贴中间，Ctrl贴左侧，Alt贴右侧，Ctrl+Shift贴顶部，Ctrl+Alt贴底部";
            this.button18.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.AlignGroup);
            // 
            // button32
            // 
            this.button32.Label = "距离缩放";
            this.button32.Name = "button32";
            this.button32.SuperTip = "选中2个以上图形，按到中心的距离缩放；按住Shift删除椭圆以外的图形";
            this.button32.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button32_Click);
            // 
            // button33
            // 
            this.button33.Label = "明度缩放";
            this.button33.Name = "button33";
            this.button33.SuperTip = "选中2个以上纯色或渐变填充的图形，按颜色明度缩放；按住Shift改为三维深度";
            this.button33.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button33_Click);
            // 
            // group4
            // 
            this.group4.Items.Add(this.button5);
            this.group4.Items.Add(this.button7);
            this.group4.Items.Add(this.button8);
            this.group4.Items.Add(this.separator1);
            this.group4.Items.Add(this.editBox1);
            this.group4.Label = "文本";
            this.group4.Name = "group4";
            // 
            // button5
            // 
            this.button5.Label = "肘形连接符";
            this.button5.Name = "button5";
            this.button5.SuperTip = "点击切换连接符样式：肘形、直线、曲线";
            this.button5.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button5_Click);
            // 
            // button7
            // 
            this.button7.Label = "拆字渐隐";
            this.button7.Name = "button7";
            this.button7.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button7_Click);
            // 
            // button8
            // 
            this.button8.Label = "面线互换";
            this.button8.Name = "button8";
            this.button8.SuperTip = "填充与轮廓互换；未选中图形时新建一个圆角矩形";
            this.button8.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button8_Click);
            // 
            // separator1
            // 
            this.separator1.Name = "separator1";
            // 
            // editBox1
            // 
            this.editBox1.Label = "统一文本";
            this.editBox1.Name = "editBox1";
            this.editBox1.TextChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.EditBox1_TextChanged);
            // 
            // group2
            // 
            this.group2.Items.Add(this.button13);
            this.group2.Items.Add(this.button14);
            this.group2.Items.Add(this.button15);
            this.group2.Items.Add(this.button16);
            this.group2.Items.Add(this.button17);
            this.group2.Items.Add(this.separator2);
            this.group2.Items.Add(this.toggleButton2);
            this.group2.Items.Add(this.toggleButton3);
            this.group2.Items.Add(this.toggleButton4);
            this.group2.Items.Add(this.toggleButton5);
            this.group2.Items.Add(this.toggleButton6);
            this.group2.Label = "布尔运算";
            this.group2.Name = "group2";
            // 
            // button13
            // 
            this.button13.Label = "结合";
            this.button13.Name = "button13";
            this.button13.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.UnionBull);
            // 
            // button14
            // 
            this.button14.Label = "组合";
            this.button14.Name = "button14";
            this.button14.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.CombineBull);
            // 
            // button15
            // 
            this.button15.Label = "拆分";
            this.button15.Name = "button15";
            this.button15.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.FragmentBull);
            // 
            // button16
            // 
            this.button16.Label = "相交";
            this.button16.Name = "button16";
            this.button16.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.IntersectBull);
            // 
            // button17
            // 
            this.button17.Label = "剪除";
            this.button17.Name = "button17";
            this.button17.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.SubtractBull);
            // 
            // separator2
            // 
            this.separator2.Name = "separator2";
            // 
            // toggleButton2
            // 
            this.toggleButton2.Label = "直接运算";
            this.toggleButton2.Name = "toggleButton2";
            this.toggleButton2.SuperTip = "直接对所选形状运算";
            this.toggleButton2.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.BullMode_Click);
            // 
            // toggleButton3
            // 
            this.toggleButton3.Label = "保留首个";
            this.toggleButton3.Name = "toggleButton3";
            this.toggleButton3.SuperTip = "运算后保留第一个原形状";
            this.toggleButton3.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.BullMode_Click);
            // 
            // toggleButton4
            // 
            this.toggleButton4.Label = "保留末个";
            this.toggleButton4.Name = "toggleButton4";
            this.toggleButton4.SuperTip = "运算后保留最后一个原形状";
            this.toggleButton4.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.BullMode_Click);
            // 
            // toggleButton5
            // 
            this.toggleButton5.Label = "保留全部";
            this.toggleButton5.Name = "toggleButton5";
            this.toggleButton5.SuperTip = "运算后保留全部原形状";
            this.toggleButton5.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.BullMode_Click);
            // 
            // toggleButton6
            // 
            this.toggleButton6.Label = "逐个运算";
            this.toggleButton6.Name = "toggleButton6";
            this.toggleButton6.SuperTip = "每个形状分别与最后一个形状运算，只保留最后一个原形状";
            this.toggleButton6.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.BullMode_Click);
            // 
            // group5
            // 
            this.group5.Items.Add(this.button2);
            this.group5.Items.Add(this.button6);
            this.group5.Items.Add(this.button11);
            this.group5.Items.Add(this.separator3);
            this.group5.Items.Add(this.button3);
            this.group5.Label = "窗口";
            this.group5.Name = "group5";
            // 
            // button2
            // 
            this.button2.Label = "形文规整";
            this.button2.Name = "button2";
            this.button2.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button2_Click);
            // 
            // button6
            // 
            this.button6.Label = "图片透明";
            this.button6.Name = "button6";
            this.button6.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button6_Click);
            // 
            // button11
            // 
            this.button11.Label = "随机放映";
            this.button11.Name = "button11";
            this.button11.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button11_Click);
            // 
            // separator3
            // 
            this.separator3.Name = "separator3";
            // 
            // button3
            // 
            this.button3.Label = "关于";
            this.button3.Name = "button3";
            this.button3.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Button3_Click);
            // 
            // Ribbon1
            // 
            this.Name = "OneKeyToolsPlus";
            this.RibbonType = "Microsoft.PowerPoint.Presentation";
            this.Tabs.Add(this.tab1);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.Ribbon1_Load);
            this.tab1.ResumeLayout(false);
            this.tab1.PerformLayout();
            this.group1.ResumeLayout(false);
            this.group1.PerformLayout();
            this.group3.ResumeLayout(false);
            this.group3.PerformLayout();
            this.group4.ResumeLayout(false);
            this.group4.PerformLayout();
            this.group2.ResumeLayout(false);
            this.group2.PerformLayout();
            this.group5.ResumeLayout(false);
            this.group5.PerformLayout();

        }

        #endregion

        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton toggleButton1;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button1;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button4;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button9;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button12;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button18;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button32;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button33;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button5;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button7;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button8;
        internal Microsoft.Office.Tools.Ribbon.RibbonEditBox editBox1;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button13;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button14;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button15;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button16;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button17;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton toggleButton2;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton toggleButton3;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton toggleButton4;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton toggleButton5;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton toggleButton6;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button2;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button6;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button11;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button3;
    }
}
