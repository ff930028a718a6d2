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
            this.group_3Effects = this.Factory.CreateRibbonGroup();
            this.button69 = this.Factory.CreateRibbonButton();
            this.button80 = this.Factory.CreateRibbonButton();
            this.button95 = this.Factory.CreateRibbonButton();
            this.button96 = this.Factory.CreateRibbonButton();
            this.button97 = this.Factory.CreateRibbonButton();
            this.group_PicEffects = this.Factory.CreateRibbonGroup();
            this.button27 = this.Factory.CreateRibbonButton();
            this.button101 = this.Factory.CreateRibbonButton();
            this.button104 = this.Factory.CreateRibbonButton();
            this.tab1.SuspendLayout();
            this.group_3Effects.SuspendLayout();
            this.group_PicEffects.SuspendLayout();
            // 
            // tab1
            // 
            this.tab1.ControlId.ControlIdType = Microsoft.Office.Tools.Ribbon.RibbonControlIdType.Office;
            this.tab1.Groups.Add(this.group_3Effects);
            this.tab1.Groups.Add(this.group_PicEffects);
            this.tab1.Label = "口袋工具";
            this.tab1.Name = "tab1";
            // 
            // group_3Effects
            // 
            this.group_3Effects.Items.Add(this.button69);
            this.group_3Effects.Items.Add(this.button80);
            this.group_3Effects.Items.Add(this.button95);
            this.group_3Effects.Items.Add(this.button96);
            this.group_3Effects.Items.Add(this.button97);
            this.group_3Effects.Label = "特效";
            this.group_3Effects.Name = "group_3Effects";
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
            // group_PicEffects
            // 
            this.group_PicEffects.Items.Add(this.button27);
            this.group_PicEffects.Items.Add(this.button101);
            this.group_PicEffects.Items.Add(this.button104);
            this.group_PicEffects.Label = "语音播放";
            this.group_PicEffects.Name = "group_PicEffects";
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
            // OneKeyToolsPPT
            // 
            this.Name = "OneKeyToolsPPT";
            this.RibbonType = "Microsoft.PowerPoint.Presentation";
            this.Tabs.Add(this.tab1);
            this.tab1.ResumeLayout(false);
            this.tab1.PerformLayout();
            this.group_3Effects.ResumeLayout(false);
            this.group_3Effects.PerformLayout();
            this.group_PicEffects.ResumeLayout(false);
            this.group_PicEffects.PerformLayout();

        }

        #endregion

        internal Microsoft.Office.Tools.Ribbon.RibbonTab tab1;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group_3Effects;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button69;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button80;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button95;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button96;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button97;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group_PicEffects;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button27;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button101;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button104;
    }

    partial class ThisRibbonCollection
    {
        internal Ribbon1 Ribbon1
        {
            get { return this.GetRibbon<Ribbon1>(); }
        }
    }
}
