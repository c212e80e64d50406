using System.ComponentModel;
using System.Windows.Forms;

namespace CoolBlack
{
    partial class ListForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ListForm));
            this.playList = new DSkin.Controls.DSkinListBox();
            this.dSkinContextMenuStrip1 = new DSkin.Controls.DSkinContextMenuStrip();
            this.删除选中ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.歌曲信息ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.文件位置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.歌曲排序ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.文件名ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.标题ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.歌手ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.时长ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.歌曲定位ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.更多音质ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.添加到ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.layeredDragBar1 = new DSkin.Controls.DSkinDragBar();
            this.dSkinPictureBox1 = new DSkin.Controls.DSkinPictureBox();
            this.searchModeButton = new DSkin.DirectUI.DuiButton();
            this.searchButton = new DSkin.DirectUI.DuiButton();
            this.duiLabel1 = new DSkin.DirectUI.DuiLabel();
            this.duiTextBox1 = new DSkin.DirectUI.DuiTextBox();
            this.arrow = new DSkin.Controls.DSkinBaseControl();
            this.duiIcon1 = new DSkin.DirectUI.DuiIcon();
            ((System.ComponentModel.ISupportInitialize)(this.playList)).BeginInit();
            this.dSkinContextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // playList
            // 
            this.playList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.playList.BackColor = System.Drawing.Color.Transparent;
            this.playList.ContextMenuStrip = this.dSkinContextMenuStrip1;
            this.playList.Location = new System.Drawing.Point(0, 35);
            this.playList.Name = "playList";
            this.playList.ScrollBarWidth = 12;
            this.playList.SelectionMode = DSkin.Controls.SelectionModes.MultiSimple;
            this.playList.Size = new System.Drawing.Size(258, 317);
            this.playList.SmoothScroll = true;
            this.playList.TabIndex = 1;
            this.playList.Text = "layeredListBox1";
            this.playList.Value = 0D;
            this.playList.MouseEnter += new System.EventHandler(this.playList_MouseEnter);
            this.playList.MouseLeave += new System.EventHandler(this.playList_MouseLeave);
            this.playList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.playList_MouseMove);
            // 
            // dSkinContextMenuStrip1
            // 
            this.dSkinContextMenuStrip1.Arrow = System.Drawing.Color.White;
            this.dSkinContextMenuStrip1.Back = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(43)))), ((int)(((byte)(43)))));
            this.dSkinContextMenuStrip1.BackRadius = 4;
            this.dSkinContextMenuStrip1.Base = System.Drawing.Color.FromArgb(((int)(((byte)(105)))), ((int)(((byte)(200)))), ((int)(((byte)(254)))));
            this.dSkinContextMenuStrip1.DropDownImageSeparator = System.Drawing.Color.Gray;
            this.dSkinContextMenuStrip1.Fore = System.Drawing.Color.White;
            this.dSkinContextMenuStrip1.HoverFore = System.Drawing.Color.White;
            this.dSkinContextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.dSkinContextMenuStrip1.ItemAnamorphosis = false;
            this.dSkinContextMenuStrip1.ItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.dSkinContextMenuStrip1.ItemBorderShow = false;
            this.dSkinContextMenuStrip1.ItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.dSkinContextMenuStrip1.ItemPressed = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.dSkinContextMenuStrip1.ItemRadius = 4;
            this.dSkinContextMenuStrip1.ItemRadiusStyle = DSkin.Common.RoundStyle.None;
            this.dSkinContextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.删除选中ToolStripMenuItem,
            this.歌曲信息ToolStripMenuItem,
            this.文件位置ToolStripMenuItem,
            this.歌曲排序ToolStripMenuItem,
            this.删除文件ToolStripMenuItem,
            this.歌曲定位ToolStripMenuItem,
            this.更多音质ToolStripMenuItem,
            this.添加到ToolStripMenuItem});
            this.dSkinContextMenuStrip1.ItemSplitter = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.dSkinContextMenuStrip1.Name = "dSkinContextMenuStrip1";
            this.dSkinContextMenuStrip1.RadiusStyle = DSkin.Common.RoundStyle.None;
            this.dSkinContextMenuStrip1.Size = new System.Drawing.Size(145, 212);
            this.dSkinContextMenuStrip1.SkinAllColor = true;
            this.dSkinContextMenuStrip1.TitleAnamorphosis = false;
            this.dSkinContextMenuStrip1.TitleColor = System.Drawing.Color.Transparent;
            this.dSkinContextMenuStrip1.TitleRadius = 4;
            this.dSkinContextMenuStrip1.TitleRadiusStyle = DSkin.Common.RoundStyle.All;
            // 
            // 删除选中ToolStripMenuItem
            // 
            this.删除选中ToolStripMenuItem.Name = "删除选中ToolStripMenuItem";
            this.删除选中ToolStripMenuItem.Size = new System.Drawing.Size(144, 26);
            this.删除选中ToolStripMenuItem.Text = "删除选中";
            this.删除选中ToolStripMenuItem.Click += new System.EventHandler(this.删除选中ToolStripMenuItem_Click);
            // 
            // 歌曲信息ToolStripMenuItem
            // 
            this.歌曲信息ToolStripMenuItem.Name = "歌曲信息ToolStripMenuItem";
            this.歌曲信息ToolStripMenuItem.Size = new System.Drawing.Size(144, 26);
            this.歌曲信息ToolStripMenuItem.Text = "歌曲信息";
            this.歌曲信息ToolStripMenuItem.Click += new System.EventHandler(this.歌曲信息ToolStripMenuItem_Click);
            // 
            // 文件位置ToolStripMenuItem
            // 
            this.文件位置ToolStripMenuItem.Name = "文件位置ToolStripMenuItem";
            this.文件位置ToolStripMenuItem.Size = new System.Drawing.Size(144, 26);
            this.文件位置ToolStripMenuItem.Text = "文件位置";
            this.文件位置ToolStripMenuItem.Click += new System.EventHandler(this.文件位置ToolStripMenuItem_Click);
            // 
            // 歌曲排序ToolStripMenuItem
            // 
            this.歌曲排序ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.文件名ToolStripMenuItem,
            this.标题ToolStripMenuItem,
            this.歌手ToolStripMenuItem,
            this.时长ToolStripMenuItem});
            this.歌曲排序ToolStripMenuItem.Name = "歌曲排序ToolStripMenuItem";
            this.歌曲排序ToolStripMenuItem.Size = new System.Drawing.Size(144, 26);
            this.歌曲排序ToolStripMenuItem.Text = "歌曲排序";
            // 
            // 文件名ToolStripMenuItem
            // 
            this.文件名ToolStripMenuItem.Name = "文件名ToolStripMenuItem";
            this.文件名ToolStripMenuItem.Size = new System.Drawing.Size(129, 26);
            this.文件名ToolStripMenuItem.Text = "文件名";
            this.文件名ToolStripMenuItem.Click += new System.EventHandler(this.文件名ToolStripMenuItem_Click);
            // 
            // 标题ToolStripMenuItem
            // 
            this.标题ToolStripMenuItem.Name = "标题ToolStripMenuItem";
            this.标题ToolStripMenuItem.Size = new System.Drawing.Size(129, 26);
            this.标题ToolStripMenuItem.Text = "标题";
            this.标题ToolStripMenuItem.Click += new System.EventHandler(this.标题ToolStripMenuItem_Click);
            // 
            // 歌手ToolStripMenuItem
            // 
            this.歌手ToolStripMenuItem.Name = "歌手ToolStripMenuItem";
            this.歌手ToolStripMenuItem.Size = new System.Drawing.Size(129, 26);
            this.歌手ToolStripMenuItem.Text = "歌手";
            this.歌手ToolStripMenuItem.Click += new System.EventHandler(this.歌手ToolStripMenuItem_Click);
            // 
            // 时长ToolStripMenuItem
            // 
            this.时长ToolStripMenuItem.Name = "时长ToolStripMenuItem";
            this.时长ToolStripMenuItem.Size = new System.Drawing.Size(129, 26);
            this.时长ToolStripMenuItem.Text = "时长";
            this.时长ToolStripMenuItem.Click += new System.EventHandler(this.时长ToolStripMenuItem_Click);
            // 
            // 删除文件ToolStripMenuItem
            // 
            this.删除文件ToolStripMenuItem.Name = "删除文件ToolStripMenuItem";
            this.删除文件ToolStripMenuItem.Size = new System.Drawing.Size(144, 26);
            this.删除文件ToolStripMenuItem.Text = "删除文件";
            this.删除文件ToolStripMenuItem.Click += new System.EventHandler(this.删除文件ToolStripMenuItem_Click);
            // 
            // 歌曲定位ToolStripMenuItem
            // 
            this.歌曲定位ToolStripMenuItem.Name = "歌曲定位ToolStripMenuItem";
            this.歌曲定位ToolStripMenuItem.Size = new System.Drawing.Size(144, 26);
            this.歌曲定位ToolStripMenuItem.Text = "定位歌曲";
            this.歌曲定位ToolStripMenuItem.Click += new System.EventHandler(this.歌曲定位ToolStripMenuItem_Click);
            // 
            // 更多音质ToolStripMenuItem
            // 
            this.更多音质ToolStripMenuItem.Name = "更多音质ToolStripMenuItem";
            this.更多音质ToolStripMenuItem.Size = new System.Drawing.Size(144, 26);
            this.更多音质ToolStripMenuItem.Text = "更多音质";
            this.更多音质ToolStripMenuItem.Click += new System.EventHandler(this.更多音质ToolStripMenuItem_Click);
            // 
            // 添加到ToolStripMenuItem
            // 
            this.添加到ToolStripMenuItem.Name = "添加到ToolStripMenuItem";
            this.添加到ToolStripMenuItem.Size = new System.Drawing.Size(144, 26);
            this.添加到ToolStripMenuItem.Text = "添加到";
            this.添加到ToolStripMenuItem.DropDownOpening += new System.EventHandler(this.添加到ToolStripMenuItem_DropDownOpening);
            // 
            // layeredDragBar1
            // 
            this.layeredDragBar1.AdaptImage = true;
            this.layeredDragBar1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.layeredDragBar1.BaseColor = System.Drawing.Color.Wheat;
            this.layeredDragBar1.ButtonBorderColor = System.Drawing.Color.Gray;
            this.layeredDragBar1.ButtonBorderWidth = 1;
            this.layeredDragBar1.Cursor = System.Windows.Forms.Cursors.SizeNS;
            this.layeredDragBar1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.layeredDragBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.layeredDragBar1.DragBarPosition = DSkin.Controls.DragBarPositions.Bottom;
            this.layeredDragBar1.DrawDragBar = false;
            this.layeredDragBar1.HoverColor = System.Drawing.Color.Empty;
            this.layeredDragBar1.HoverImage = null;
            this.layeredDragBar1.IsPureColor = false;
            this.layeredDragBar1.Location = new System.Drawing.Point(0, 353);
            this.layeredDragBar1.Name = "layeredDragBar1";
            this.layeredDragBar1.NormalImage = ((System.Drawing.Image)(resources.GetObject("layeredDragBar1.NormalImage")));
            this.layeredDragBar1.PressColor = System.Drawing.Color.Empty;
            this.layeredDragBar1.PressedImage = null;
            this.layeredDragBar1.Radius = 10;
            this.layeredDragBar1.ShowButtonBorder = true;
            this.layeredDragBar1.Size = new System.Drawing.Size(245, 10);
            this.layeredDragBar1.TabIndex = 2;
            this.layeredDragBar1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.layeredDragBar1.TextPadding = 0;
            this.layeredDragBar1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.layeredDragBar1.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAlias;
            // 
            // dSkinPictureBox1
            // 
            this.dSkinPictureBox1.DUIControls.Add(this.searchModeButton);
            this.dSkinPictureBox1.DUIControls.Add(this.searchButton);
            this.dSkinPictureBox1.DUIControls.Add(this.duiLabel1);
            this.dSkinPictureBox1.DUIControls.Add(this.duiTextBox1);
            this.dSkinPictureBox1.Image = global::CoolBlack.Properties.Resources.searchBack;
            this.dSkinPictureBox1.Images = new System.Drawing.Image[] {
        global::CoolBlack.Properties.Resources.searchBack};
            this.dSkinPictureBox1.Interval = 40;
            this.dSkinPictureBox1.Location = new System.Drawing.Point(0, 1);
            this.dSkinPictureBox1.Name = "dSkinPictureBox1";
            this.dSkinPictureBox1.Size = new System.Drawing.Size(245, 35);
            this.dSkinPictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.dSkinPictureBox1.TabIndex = 3;
            this.dSkinPictureBox1.Text = "dSkinPictureBox1";
            // 
            // searchModeButton
            // 
            this.searchModeButton.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.searchModeButton.HoverColor = System.Drawing.Color.Empty;
            this.searchModeButton.Location = new System.Drawing.Point(17, 9);
            this.searchModeButton.Name = "searchModeButton";
            this.searchModeButton.NormalImage = global::CoolBlack.Properties.Resources.net;
            this.searchModeButton.PressColor = System.Drawing.Color.Empty;
            this.searchModeButton.Size = new System.Drawing.Size(15, 15);
            this.searchModeButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.searchModeButton.ToolTip = "点击切换为在线搜索";
            this.searchModeButton.MouseDown += new System.EventHandler<DSkin.DirectUI.DuiMouseEventArgs>(this.searchModeButton_MouseDown);
            // 
            // searchButton
            // 
            this.searchButton.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.searchButton.HoverColor = System.Drawing.Color.Empty;
            this.searchButton.Location = new System.Drawing.Point(207, 9);
            this.searchButton.Name = "searchButton";
            this.searchButton.NormalImage = global::CoolBlack.Properties.Resources.search;
            this.searchButton.PressColor = System.Drawing.Color.Empty;
            this.searchButton.Size = new System.Drawing.Size(15, 15);
            this.searchButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.searchButton.MouseClick += new System.EventHandler<DSkin.DirectUI.DuiMouseEventArgs>(this.searchButton_MouseClick);
            // 
            // duiLabel1
            // 
            this.duiLabel1.AutoSize = true;
            this.duiLabel1.DesignModeCanResize = false;
            this.duiLabel1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.duiLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.duiLabel1.Location = new System.Drawing.Point(45, 11);
            this.duiLabel1.Name = "duiLabel1";
            this.duiLabel1.Size = new System.Drawing.Size(79, 16);
            this.duiLabel1.Text = "列表歌曲搜索";
            // 
            // duiTextBox1
            // 
            this.duiTextBox1.AutoSize = false;
            this.duiTextBox1.BackColor = System.Drawing.Color.Transparent;
            this.duiTextBox1.CaretColor = System.Drawing.Color.White;
            this.duiTextBox1.Controls.Add(this.duiTextBox1.InnerScrollBar);
            this.duiTextBox1.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.duiTextBox1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.duiTextBox1.ForeColor = System.Drawing.Color.White;
            this.duiTextBox1.Location = new System.Drawing.Point(43, 11);
            this.duiTextBox1.Name = "duiTextBox1";
            this.duiTextBox1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.duiTextBox1.Size = new System.Drawing.Size(152, 14);
            this.duiTextBox1.TextChanged += new System.EventHandler(this.duiTextBox1_TextChanged);
            this.duiTextBox1.KeyDown += new System.EventHandler<System.Windows.Forms.KeyEventArgs>(this.duiTextBox1_KeyDown);
            // 
            // arrow
            // 
            this.arrow.DUIControls.Add(this.duiIcon1);
            this.arrow.Location = new System.Drawing.Point(-2, 21);
            this.arrow.Name = "arrow";
            this.arrow.Size = new System.Drawing.Size(20, 31);
            this.arrow.TabIndex = 4;
            this.arrow.Text = "dSkinBaseControl1";
            this.arrow.Visible = false;
            // 
            // duiIcon1
            // 
            this.duiIcon1.DesignModeCanResize = false;
            this.duiIcon1.ForeColor = System.Drawing.Color.Red;
            this.duiIcon1.GraphicsUnit = System.Drawing.GraphicsUnit.Pixel;
            this.duiIcon1.Icon = DSkin.Common.FontAwesomeChars.fa_angle_right;
            this.duiIcon1.IconSize = 28F;
            this.duiIcon1.Location = new System.Drawing.Point(-2, 0);
            this.duiIcon1.Name = "duiIcon1";
            this.duiIcon1.Size = new System.Drawing.Size(20, 32);
            this.duiIcon1.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAlias;
            // 
            // ListForm
            // 
            this.AnimationType = DSkin.Forms.AnimationTypes.Scale;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.CanResize = false;
            this.CaptionShowMode = DSkin.TextShowModes.None;
            this.ClientSize = new System.Drawing.Size(264, 367);
            this.Controls.Add(this.arrow);
            this.Controls.Add(this.dSkinPictureBox1);
            this.Controls.Add(this.layeredDragBar1);
            this.Controls.Add(this.playList);
            this.DoubleClickMaximized = false;
            this.DragChangeBackImage = false;
            this.DrawIcon = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimumSize = new System.Drawing.Size(260, 68);
            this.MoveMode = DSkin.Forms.MoveModes.None;
            this.Name = "ListForm";
            this.Padding = new System.Windows.Forms.Padding(-4, 0, 0, 0);
            this.ShowInTaskbar = false;
            this.ShowSystemButtons = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ListForm";
            this.Load += new System.EventHandler(this.ListForm_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.ListForm_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.ListForm_DragEnter);
            ((System.ComponentModel.ISupportInitialize)(this.playList)).EndInit();
            this.dSkinContextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DSkin.Controls.DSkinListBox playList;
        private DSkin.Controls.DSkinDragBar layeredDragBar1;
        private DSkin.Controls.DSkinContextMenuStrip dSkinContextMenuStrip1;
        private ToolStripMenuItem 删除选中ToolStripMenuItem;
        private ToolStripMenuItem 歌曲信息ToolStripMenuItem;
        private ToolStripMenuItem 文件位置ToolStripMenuItem;
        private ToolStripMenuItem 歌曲排序ToolStripMenuItem;
        private ToolStripMenuItem 文件名ToolStripMenuItem;
        private ToolStripMenuItem 标题ToolStripMenuItem;
        private ToolStripMenuItem 歌手ToolStripMenuItem;
        private ToolStripMenuItem 时长ToolStripMenuItem;
        private ToolStripMenuItem 删除文件ToolStripMenuItem;
        private ToolStripMenuItem 歌曲定位ToolStripMenuItem;
        private DSkin.Controls.DSkinPictureBox dSkinPictureBox1;
        private DSkin.DirectUI.DuiButton searchModeButton;
        private DSkin.DirectUI.DuiButton searchButton;
        private DSkin.DirectUI.DuiTextBox duiTextBox1;
        private DSkin.DirectUI.DuiLabel duiLabel1;
        private ToolStripMenuItem 更多音质ToolStripMenuItem;
        private ToolStripMenuItem 添加到ToolStripMenuItem;
        private DSkin.Controls.DSkinBaseControl arrow;
        private DSkin.DirectUI.DuiIcon duiIcon1;
    }
}
