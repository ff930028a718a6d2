/*
 * Adds nothing to Button except registering with the container it is given, so that container
 * disposes it along with the form's other components. Its look comes only from property values set
 * by each form's designer code. Its own components container stays empty and is only disposed.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace OneKeyToolsPlus
{
    /// <summary>
    /// 深色按钮：主题色底色与边框，白色文字，扁平样式（由窗体的设计器代码设置）
    /// DarkModeChange 不改写它，各主题下保持自身颜色
    /// </summary>
    public class ButtonDark : Button
    {
        #region 构造函数
        public ButtonDark(IContainer container)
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
