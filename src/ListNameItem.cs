/*
 * A 35x55 list row template whose background image is drawn in nine partitions with 10-pixel
 * edges. A single white label docked to fill the row shows a default caption with 10-pixel inner
 * padding. The Image property simply stores the value it is given, and Dispose releases the
 * components container when it exists.
 */
using System.ComponentModel;
using System.Drawing;
using DSkin.Controls;
using DSkin.DirectUI;

namespace CoolBlack
{
    public class ListNameItem : DSkinListItemTemplate
    {
        private Image image;
        private DuiLabel duiLabel1;
        /// <summary>
        /// 必要的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ListNameItem()
        {
            InitializeComponent();
        }
        public Image Image
        {
            get { return image;}
            set { image = value;}
        }
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.duiLabel1 = new DSkin.DirectUI.DuiLabel();
            this.SuspendLayout();
            // 
            // duiLabel1
            // 
            this.duiLabel1.DesignModeCanMove = false;
            this.duiLabel1.DesignModeCanResize = false;
            this.duiLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.duiLabel1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.duiLabel1.ForeColor = System.Drawing.Color.White;
            this.duiLabel1.Location = new System.Drawing.Point(0, 0);
            this.duiLabel1.Name = "duiLabel1";
            this.duiLabel1.Size = new System.Drawing.Size(35, 55);
            this.duiLabel1.Text = "默认";
            this.duiLabel1.TextInnerPadding = new System.Windows.Forms.Padding(10);
            // 
            // ListNameItem
            // 
            this.BackgroundImage = global::CoolBlack.Properties.Resources.listName;
            this.Controls.Add(this.duiLabel1);
            this.Size = new System.Drawing.Size(35, 55);
            this.SudokuDrawBackImage = true;
            this.SudokuPartitionWidth = new System.Windows.Forms.Padding(10);
            this.ResumeLayout();

        }

        #endregion
    }
}
