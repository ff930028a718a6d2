/*
 * Like ButtonDark, it only registers with the given container, which then disposes it. It holds no
 * colours itself: its transparent back, coloured border and text are property values set from
 * outside the class. Its own components container stays empty.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace OneKeyToolsPlus
{
    /// <summary>
    /// 浅色按钮：透明底色，主题色的边框与文字，扁平样式（由窗体的设计器代码设置）
    /// DarkModeChange 按名称中的 "buttonLight" 找到它，并改写底色、文字色和 FlatAppearance 的颜色
    /// </summary>
    public class ButtonLight : Button
    {
        #region 构造函数
        public ButtonLight(IContainer container)
        {
            //向设计器添加元素
            container.Add(this);

            this.InitializeComponent();
        }
        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;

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
        }
        #endregion
    }
}
