/*
 * A borderless, fixed-size skinned form with no caption and no system buttons, holding a single
 * list box that fills the client area. Its negative top padding of 30 pulls the content upward.
 * The designer-generated InitializeComponent builds it, and Dispose releases the components
 * container.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Forms;
using DSkin.Controls;

namespace CoolBlack
{
    /// <summary>
    /// 播放列表菜单
    /// </summary>
    public class ListNameForm : DSkinForm
    {
        private DSkinListBox dSkinListBox1;
        /// <summary>
        /// 必要的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ListNameForm()
        {
            //
            // Windows 窗体设计支持所必需的
            //
            InitializeComponent();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit dispose and only if it was created;
            // here it stays null.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.dSkinListBox1 = new DSkin.Controls.DSkinListBox();
            ((System.ComponentModel.ISupportInitialize)(this.dSkinListBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // dSkinListBox1
            // 
            this.dSkinListBox1.BackColor = System.Drawing.Color.Transparent;
            this.dSkinListBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinListBox1.Location = new System.Drawing.Point(4, 0);
            this.dSkinListBox1.Name = "dSkinListBox1";
            this.dSkinListBox1.ScrollBarWidth = 12;
            this.dSkinListBox1.Size = new System.Drawing.Size(35, 141);
            this.dSkinListBox1.TabIndex = 0;
            this.dSkinListBox1.Text = "dSkinListBox1";
            this.dSkinListBox1.Value = 0;
            // 
            // ListNameForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.CanResize = false;
            this.CaptionShowMode = DSkin.TextShowModes.None;
            this.ClientSize = new System.Drawing.Size(43, 145);
            this.Controls.Add(this.dSkinListBox1);
            this.DoubleClickMaximized = false;
            this.DragChangeBackImage = false;
            this.DrawIcon = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ListNameForm";
            this.Padding = new System.Windows.Forms.Padding(0, -30, 0, 0);
            this.ShowSystemButtons = false;
            this.Text = "ListNameForm";
            ((System.ComponentModel.ISupportInitialize)(this.dSkinListBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
