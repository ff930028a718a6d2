namespace OneKeyTools_PPT
{
    partial class Ribbon1 : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public Ribbon1()
            : base(Globals.Factory.GetRibbonFactory())
        {
            InitializeComponent();
        }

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tab1 = this.Factory.CreateRibbonTab();
            this.group_Effects = this.Factory.CreateRibbonGroup();
            this.button69 = this.Factory.CreateRibbonButton();
            this.button80 = this.Factory.CreateRibbonButton();
            this.button95 = this.Factory.CreateRibbonButton();
            this.button96 = this.Factory.CreateRibbonButton();
            this.button97 = this.Factory.CreateRibbonButton();
            this.group_Speech = this.Factory.CreateRibbonGroup();
            this.button27 = this.Factory.CreateRibbonButton();
            this.button101 = this.Factory.CreateRibbonButton();
            this.button104 = this.Factory.CreateRibbonButton();
            this.group_Guides = this.Factory.CreateRibbonGroup();
            this.button70 = this.Factory.CreateRibbonButton();
            this.button71 = this.Factory.CreateRibbonButton();
            this.button86 = this.Factory.CreateRibbonButton();
            this.button87 = this.Factory.CreateRibbonButton();
            this.button91 = this.Factory.CreateRibbonButton();
            this.button72 = this.Factory.CreateRibbonButton();
            this.group_Select = this.Factory.CreateRibbonGroup();
            this.button65 = this.Factory.CreateRibbonButton();
            this.group_ColorText = this.Factory.CreateRibbonGroup();
            this.button34 = this.Factory.CreateRibbonButton();
            this.button35 = this.Factory.CreateRibbonButton();
            this.button36 = this.Factory.CreateRibbonButton();
            this.button37 = this.Factory.CreateRibbonButton();
            this.button38 = this.Factory.CreateRibbonButton();
            this.button93 = this.Factory.CreateRibbonButton();
            this.button76 = this.Factory.CreateRibbonButton();
            this.checkBox2 = this.Factory.CreateRibbonCheckBox();
            this.group_Lines = this.Factory.CreateRibbonGroup();
            this.button197 = this.Factory.CreateRibbonButton();
            this.button198 = this.Factory.CreateRibbonButton();
            this.button200 = this.Factory.CreateRibbonButton();
            this.button201 = this.Factory.CreateRibbonButton();
            this.button199 = this.Factory.CreateRibbonButton();
            this.group_Pictures = this.Factory.CreateRibbonGroup();
            this.button68 = this.Factory.CreateRibbonButton();
            this.button75 = this.Factory.CreateRibbonButton();
            this.button88 = this.Factory.CreateRibbonButton();
            this.button195 = this.Factory.CreateRibbonButton();
            this.button171 = this.Factory.CreateRibbonButton();
            this.group_Slides = this.Factory.CreateRibbonGroup();
            this.button163 = this.Factory.CreateRibbonButton();
            this.button196 = this.Factory.CreateRibbonButton();
            this.group_Windows = this.Factory.CreateRibbonGroup();
            this.button73 = this.Factory.CreateRibbonButton();
            this.button74 = this.Factory.CreateRibbonButton();
            this.button85 = this.Factory.CreateRibbonButton();
            this.button25 = this.Factory.CreateRibbonButton();
            this.button26 = this.Factory.CreateRibbonButton();
            this.button90 = this.Factory.CreateRibbonButton();
            this.button79 = this.Factory.CreateRibbonButton();
            this.tab1.SuspendLayout();
            this.group_Effects.SuspendLayout();
            this.group_Speech.SuspendLayout();
            this.group_Guides.SuspendLayout();
            this.group_Select.SuspendLayout();
            this.group_ColorText.SuspendLayout();
            this.group_Lines.SuspendLayout();
            this.group_Pictures.SuspendLayout();
            this.group_Slides.SuspendLayout();
            this.group_Windows.SuspendLayout();
            // 
            // tab1
            // 
            this.tab1.ControlId.ControlIdType = Microsoft.Office.Tools.Ribbon.RibbonControlIdType.Office;
            this.tab1.Groups.Add(this.group_Effects);
            this.tab1.Groups.Add(this.group_Speech);
            this.tab1.Groups.Add(this.group_Guides);
            this.tab1.Groups.Add(this.group_Select);
            this.tab1.Groups.Add(this.group_ColorText);
            this.tab1.Groups.Add(this.group_Lines);
            this.tab1.Groups.Add(this.group_Pictures);
            this.tab1.Groups.Add(this.group_Slides);
            this.tab1.Groups.Add(this.group_Windows);
            this.tab1.Label = "口袋工具";
            this.tab1.Name = "tab1";
            // 
            // group_Effects
            // 
            this.group_Effects.Items.Add(this.button69);
            this.group_Effects.Items.Add(this.button80);
            this.group_Effects.Items.Add(this.button95);
            this.group_Effects.Items.Add(this.button96);
            this.group_Effects.Items.Add(this.button97);
            this.group_Effects.Label = "特效";
            this.group_Effects.Name = "group_Effects";
            // 
            // button69
            // 
            this.button69.Label = "图片3D化";
            this.button69.Name = "button69";
            this.button69.ScreenTip = "图片3D化";
            this.button69.ShowImage = true;
            this.button69.SuperTip = "点击将一张图片3D化";
            this.button69.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button69_Click);
            // 
            // button80
            // 
            this.button80.Label = "取色器";
            this.button80.Name = "button80";
            this.button80.ShowImage = true;
            this.button80.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button80_Click);
            // 
            // button95
            // 
            this.button95.Label = "相似选择";
            this.button95.Name = "button95";
            this.button95.SuperTip = "选中一张形状，并点击该按钮，可多选与该形状相同大小的形状";
            this.button95.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button95_Click);
            // 
            // button96
            // 
            this.button96.Label = "图片相乘";
            this.button96.Name = "button96";
            this.button96.SuperTip = "选中两张或以上的图片，点击【图片相乘】按钮，将两个重合区域的颜色进行相乘（如果有旧版方法生成的结果会生成三种方法的结果）";
            this.button96.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button96_Click);
            // 
            // button97
            // 
            this.button97.Label = "图片正片叠底";
            this.button97.Name = "button97";
            this.button97.SuperTip = "选中两张或以上的图片，点击【图片正片叠底】按钮，将两个重合区域的颜色进行正片叠底";
            this.button97.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button97_Click);
            // 
            // group_Speech
            // 
            this.group_Speech.Items.Add(this.button27);
            this.group_Speech.Items.Add(this.button101);
            this.group_Speech.Items.Add(this.button104);
            this.group_Speech.Label = "语音播放";
            this.group_Speech.Name = "group_Speech";
            // 
            // button27
            // 
            this.button27.Label = "语音播放";
            this.button27.Name = "button27";
            this.button27.SuperTip = "可读出当前页面上空格分割符分隔的英文，基础英语词汇、发音请到示例词典网dict.example查询";
            this.button27.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button27_Click);
            // 
            // button101
            // 
            this.button101.Label = "相似填充";
            this.button101.Name = "button101";
            this.button101.SuperTip = "选中一张形状，并点击该按钮，可多选与该形状相同填充类型的形状";
            this.button101.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button101_Click);
            // 
            // button104
            // 
            this.button104.Label = "选项";
            this.button104.Name = "button104";
            // 
            // group_Guides
            // 
            this.group_Guides.Items.Add(this.button70);
            this.group_Guides.Items.Add(this.button71);
            this.group_Guides.Items.Add(this.button86);
            this.group_Guides.Items.Add(this.button87);
            this.group_Guides.Items.Add(this.button91);
            this.group_Guides.Items.Add(this.button72);
            this.group_Guides.Label = "参考线";
            this.group_Guides.Name = "group_Guides";
            // 
            // button70
            // 
            this.button70.Label = "参考线0.382";
            this.button70.Name = "button70";
            this.button70.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button70_Click);
            // 
            // button71
            // 
            this.button71.Label = "参考线0.618";
            this.button71.Name = "button71";
            this.button71.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button71_Click);
            // 
            // button86
            // 
            this.button86.Label = "三分法竖线";
            this.button86.Name = "button86";
            this.button86.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button86_Click);
            // 
            // button87
            // 
            this.button87.Label = "三分法横线";
            this.button87.Name = "button87";
            this.button87.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button87_Click);
            // 
            // button91
            // 
            this.button91.Label = "中心参考线";
            this.button91.Name = "button91";
            this.button91.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button91_Click);
            // 
            // button72
            // 
            this.button72.Label = "清除参考线";
            this.button72.Name = "button72";
            this.button72.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button72_Click);
            // 
            // group_Select
            // 
            this.group_Select.Items.Add(this.button65);
            this.group_Select.Label = "选择";
            this.group_Select.Name = "group_Select";
            // 
            // button65
            // 
            this.button65.Label = "奇偶选择";
            this.button65.Name = "button65";
            this.button65.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button65_Click);
            // 
            // group_ColorText
            // 
            this.group_ColorText.Items.Add(this.button34);
            this.group_ColorText.Items.Add(this.button35);
            this.group_ColorText.Items.Add(this.button36);
            this.group_ColorText.Items.Add(this.button37);
            this.group_ColorText.Items.Add(this.button38);
            this.group_ColorText.Items.Add(this.button93);
            this.group_ColorText.Items.Add(this.button76);
            this.group_ColorText.Items.Add(this.checkBox2);
            this.group_ColorText.Label = "颜色文本";
            this.group_ColorText.Name = "group_ColorText";
            // 
            // button34
            // 
            this.button34.Label = "组合文本框";
            this.button34.Name = "button34";
            this.button34.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button34_Click);
            // 
            // button35
            // 
            this.button35.Label = "渐变色拆分";
            this.button35.Name = "button35";
            this.button35.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button35_Click);
            // 
            // button36
            // 
            this.button36.Label = "色卡渐变合成";
            this.button36.Name = "button36";
            this.button36.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button36_Click);
            // 
            // button37
            // 
            this.button37.Label = "颜色转文本";
            this.button37.Name = "button37";
            this.button37.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button37_Click);
            // 
            // button38
            // 
            this.button38.Label = "颜色转HSL";
            this.button38.Name = "button38";
            this.button38.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button38_Click);
            // 
            // button93
            // 
            this.button93.Label = "颜色刷";
            this.button93.Name = "button93";
            this.button93.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button93_Click);
            // 
            // button76
            // 
            this.button76.Label = "文本边距归零";
            this.button76.Name = "button76";
            this.button76.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button76_Click);
            // 
            // checkBox2
            // 
            this.checkBox2.Label = "字体选项";
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.checkBox2_Click);
            // 
            // group_Lines
            // 
            this.group_Lines.Items.Add(this.button197);
            this.group_Lines.Items.Add(this.button198);
            this.group_Lines.Items.Add(this.button200);
            this.group_Lines.Items.Add(this.button201);
            this.group_Lines.Items.Add(this.button199);
            this.group_Lines.Label = "线条";
            this.group_Lines.Name = "group_Lines";
            // 
            // button197
            // 
            this.button197.Label = "随机线宽";
            this.button197.Name = "button197";
            this.button197.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button197_Click);
            // 
            // button198
            // 
            this.button198.Label = "随机透明度";
            this.button198.Name = "button198";
            this.button198.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button198_Click);
            // 
            // button200
            // 
            this.button200.Label = "统一线宽";
            this.button200.Name = "button200";
            this.button200.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button200_Click);
            // 
            // button201
            // 
            this.button201.Label = "线宽递增";
            this.button201.Name = "button201";
            this.button201.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button201_Click);
            // 
            // button199
            // 
            this.button199.Label = "线宽递减";
            this.button199.Name = "button199";
            this.button199.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button199_Click);
            // 
            // group_Pictures
            // 
            this.group_Pictures.Items.Add(this.button68);
            this.group_Pictures.Items.Add(this.button75);
            this.group_Pictures.Items.Add(this.button88);
            this.group_Pictures.Items.Add(this.button195);
            this.group_Pictures.Items.Add(this.button171);
            this.group_Pictures.Label = "图片";
            this.group_Pictures.Name = "group_Pictures";
            // 
            // button68
            // 
            this.button68.Label = "转为图片填充";
            this.button68.Name = "button68";
            this.button68.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button68_Click);
            // 
            // button75
            // 
            this.button75.Label = "长阴影";
            this.button75.Name = "button75";
            this.button75.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button75_Click);
            // 
            // button88
            // 
            this.button88.Label = "形状切图";
            this.button88.Name = "button88";
            this.button88.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button88_Click);
            // 
            // button195
            // 
            this.button195.Label = "色相混合";
            this.button195.Name = "button195";
            this.button195.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button195_Click);
            // 
            // button171
            // 
            this.button171.Label = "全屏背景";
            this.button171.Name = "button171";
            this.button171.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button171_Click);
            // 
            // group_Slides
            // 
            this.group_Slides.Items.Add(this.button163);
            this.group_Slides.Items.Add(this.button196);
            this.group_Slides.Label = "幻灯片";
            this.group_Slides.Name = "group_Slides";
            // 
            // button163
            // 
            this.button163.Label = "导出长图";
            this.button163.Name = "button163";
            this.button163.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button163_Click);
            // 
            // button196
            // 
            this.button196.Label = "分页粘贴";
            this.button196.Name = "button196";
            this.button196.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button196_Click);
            // 
            // group_Windows
            // 
            this.group_Windows.Items.Add(this.button73);
            this.group_Windows.Items.Add(this.button74);
            this.group_Windows.Items.Add(this.button85);
            this.group_Windows.Items.Add(this.button25);
            this.group_Windows.Items.Add(this.button26);
            this.group_Windows.Items.Add(this.button90);
            this.group_Windows.Items.Add(this.button79);
            this.group_Windows.Label = "窗口";
            this.group_Windows.Name = "group_Windows";
            // 
            // button73
            // 
            this.button73.Label = "对齐工具";
            this.button73.Name = "button73";
            this.button73.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button73_Click);
            // 
            // button74
            // 
            this.button74.Label = "表格计算";
            this.button74.Name = "button74";
            this.button74.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button74_Click);
            // 
            // button85
            // 
            this.button85.Label = "文本设置";
            this.button85.Name = "button85";
            this.button85.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button85_Click);
            // 
            // button25
            // 
            this.button25.Label = "时钟";
            this.button25.Name = "button25";
            this.button25.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button25_Click);
            // 
            // button26
            // 
            this.button26.Label = "倒计时";
            this.button26.Name = "button26";
            this.button26.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button26_Click);
            // 
            // button90
            // 
            this.button90.Label = "快捷工具";
            this.button90.Name = "button90";
            this.button90.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button90_Click);
            // 
            // button79
            // 
            this.button79.Label = "插件主页";
            this.button79.Name = "button79";
            this.button79.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button79_Click);
            // 
            // OneKeyToolsPPT
            // 
            this.Name = "OneKeyToolsPPT";
            this.RibbonType = "Microsoft.PowerPoint.Presentation";
            this.Tabs.Add(this.tab1);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.Ribbon1_Load);
            this.tab1.ResumeLayout(false);
            this.tab1.PerformLayout();
            this.group_Effects.ResumeLayout(false);
            this.group_Effects.PerformLayout();
            this.group_Speech.ResumeLayout(false);
            this.group_Speech.PerformLayout();
            this.group_Guides.ResumeLayout(false);
            this.group_Guides.PerformLayout();
            this.group_Select.ResumeLayout(false);
            this.group_Select.PerformLayout();
            this.group_ColorText.ResumeLayout(false);
            this.group_ColorText.PerformLayout();
            this.group_Lines.ResumeLayout(false);
            this.group_Lines.PerformLayout();
            this.group_Pictures.ResumeLayout(false);
            this.group_Pictures.PerformLayout();
            this.group_Slides.ResumeLayout(false);
            this.group_Slides.PerformLayout();
            this.group_Windows.ResumeLayout(false);
            this.group_Windows.PerformLayout();

        }

        #endregion

        internal Microsoft.Office.Tools.Ribbon.RibbonTab tab1;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group_Effects;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button69;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button80;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button95;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button96;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button97;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group_Speech;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button27;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button101;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button104;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group_Guides;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button70;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button71;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button86;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button87;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button91;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button72;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group_Select;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button65;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group_ColorText;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button34;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button35;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button36;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button37;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button38;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button93;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button76;
        internal Microsoft.Office.Tools.Ribbon.RibbonCheckBox checkBox2;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group_Lines;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button197;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button198;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button200;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button201;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button199;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group_Pictures;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button68;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button75;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button88;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button195;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button171;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group_Slides;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button163;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button196;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group_Windows;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button73;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button74;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button85;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button25;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button26;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button90;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button79;
    }

    partial class ThisRibbonCollection
    {
        internal Ribbon1 Ribbon1
        {
            get { return this.GetRibbon<Ribbon1>(); }
        }
    }
}
