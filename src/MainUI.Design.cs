/*
 * Builds the borderless, always-on-top player window: a title/artist text panel, a control panel
 * of skinned buttons, image checkboxes and a vertical volume bar, a horizontal seek bar with a
 * time label, and three DirectUI layers for background, avatar and user name. Every interactive
 * control is wired here to a handler in MainUI.cs. The checkboxes use AutoCheck = false, so
 * clicking them does not flip their state. The handlers and the timer set that state.
 */
namespace CoolBlack
{
    partial class MainUI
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CoolBlack.MainUI));
            this.lPanelText = new DSkin.Controls.DSkinPanel();
            this.llblArtist = new DSkin.Controls.DSkinLabel();
            this.llblMusicName = new DSkin.Controls.DSkinLabel();
            this.lPanelControls = new DSkin.Controls.DSkinPanel();
            this.duiShowAvatar = new DSkin.Controls.DSkinButton();
            this.soundCkb = new DSkin.Controls.DSkinCheckBox();
            this.lrcCkb = new DSkin.Controls.DSkinCheckBox();
            this.listCkb = new DSkin.Controls.DSkinCheckBox();
            this.LbtnPlay = new DSkin.Controls.DSkinCheckBox();
            this.ltbSound = new DSkin.Controls.DSkinTrackBar();
            this.lbtnMin = new DSkin.Controls.DSkinButton();
            this.lbEQ = new DSkin.Controls.DSkinButton();
            this.lbtnClose = new DSkin.Controls.DSkinButton();
            this.lbtnNext = new DSkin.Controls.DSkinButton();
            this.lbtnPrevious = new DSkin.Controls.DSkinButton();
            this.ltbMusicTime = new DSkin.Controls.DSkinTrackBar();
            this.llblTime = new DSkin.Controls.DSkinLabel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.AutoPainttimer = new System.Windows.Forms.Timer(this.components);
            this.duipicBackimg = new DSkin.DirectUI.DuiPictureBox();
            this.duiAvatar = new DSkin.DirectUI.DuiPictureBox();
            this.duiUserName = new DSkin.DirectUI.DuiLabel();
            this.lPanelText.SuspendLayout();
            this.lPanelControls.SuspendLayout();
            this.SuspendLayout();
            // 
            // lPanelText
            // 
            this.lPanelText.BackColor = System.Drawing.Color.Transparent;
            this.lPanelText.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.lPanelText.Controls.Add(this.llblArtist);
            this.lPanelText.Controls.Add(this.llblMusicName);
            this.lPanelText.Location = new System.Drawing.Point(42, 50);
            this.lPanelText.Name = "lPanelText";
            this.lPanelText.RightBottom = ((System.Drawing.Image)(resources.GetObject("lPanelText.RightBottom")));
            this.lPanelText.Size = new System.Drawing.Size(213, 35);
            this.lPanelText.TabIndex = 0;
            // 
            // llblArtist
            // 
            this.llblArtist.AutoSize = false;
            this.llblArtist.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.llblArtist.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.llblArtist.ForeColor = System.Drawing.Color.White;
            this.llblArtist.Location = new System.Drawing.Point(5, 20);
            this.llblArtist.Name = "llblArtist";
            this.llblArtist.Size = new System.Drawing.Size(194, 14);
            this.llblArtist.TabIndex = 1;
            // 
            // llblMusicName
            // 
            this.llblMusicName.AutoEllipsis = true;
            this.llblMusicName.AutoSize = false;
            this.llblMusicName.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.llblMusicName.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.llblMusicName.ForeColor = System.Drawing.Color.White;
            this.llblMusicName.Location = new System.Drawing.Point(5, 0);
            this.llblMusicName.Name = "llblMusicName";
            this.llblMusicName.Size = new System.Drawing.Size(196, 16);
            this.llblMusicName.TabIndex = 0;
            this.llblMusicName.Text = "灵音播放器";
            // 
            // lPanelControls
            // 
            this.lPanelControls.BackColor = System.Drawing.Color.Transparent;
            this.lPanelControls.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.lPanelControls.Controls.Add(this.duiShowAvatar);
            this.lPanelControls.Controls.Add(this.soundCkb);
            this.lPanelControls.Controls.Add(this.lrcCkb);
            this.lPanelControls.Controls.Add(this.listCkb);
            this.lPanelControls.Controls.Add(this.LbtnPlay);
            this.lPanelControls.Controls.Add(this.ltbSound);
            this.lPanelControls.Controls.Add(this.lbtnMin);
            this.lPanelControls.Controls.Add(this.lbEQ);
            this.lPanelControls.Controls.Add(this.lbtnClose);
            this.lPanelControls.Controls.Add(this.lbtnNext);
            this.lPanelControls.Controls.Add(this.lbtnPrevious);
            this.lPanelControls.Location = new System.Drawing.Point(33, 37);
            this.lPanelControls.Name = "lPanelControls";
            this.lPanelControls.RightBottom = ((System.Drawing.Image)(resources.GetObject("lPanelControls.RightBottom")));
            this.lPanelControls.Size = new System.Drawing.Size(232, 64);
            this.lPanelControls.TabIndex = 2;
            this.lPanelControls.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LPanelControlsMouseDown);
            // 
            // duiShowAvatar
            // 
            this.duiShowAvatar.AdaptImage = true;
            this.duiShowAvatar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.duiShowAvatar.BaseColor = System.Drawing.Color.Wheat;
            this.duiShowAvatar.ButtonBorderColor = System.Drawing.Color.Gray;
            this.duiShowAvatar.ButtonBorderWidth = 1;
            this.duiShowAvatar.DialogResult = System.Windows.Forms.DialogResult.None;
            this.duiShowAvatar.HoverColor = System.Drawing.Color.Empty;
            this.duiShowAvatar.HoverImage = null;
            this.duiShowAvatar.IsPureColor = false;
            this.duiShowAvatar.Location = new System.Drawing.Point(5, -2);
            this.duiShowAvatar.Name = "duiShowAvatar";
            this.duiShowAvatar.NormalImage = global::CoolBlack.Properties.Resources.showAvatar;
            this.duiShowAvatar.PressColor = System.Drawing.Color.Empty;
            this.duiShowAvatar.PressedImage = null;
            this.duiShowAvatar.Radius = 10;
            this.duiShowAvatar.ShowButtonBorder = true;
            this.duiShowAvatar.Size = new System.Drawing.Size(12, 12);
            this.duiShowAvatar.TabIndex = 13;
            this.duiShowAvatar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.duiShowAvatar.TextPadding = 0;
            this.duiShowAvatar.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.duiShowAvatar.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.toolTip.SetToolTip(this.duiShowAvatar, "点击显示头像");
            this.duiShowAvatar.Click += new System.EventHandler(this.duiShowAvatar_Click);
            // 
            // soundCkb
            // 
            this.soundCkb.AdaptImage = true;
            this.soundCkb.AutoCheck = false;
            this.soundCkb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.soundCkb.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.soundCkb.Checked = true;
            this.soundCkb.CheckedHover = global::CoolBlack.Properties.Resources.soundOnHover;
            this.soundCkb.CheckedNormal = global::CoolBlack.Properties.Resources.soundOnNormal;
            this.soundCkb.CheckFlagColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(151)))), ((int)(((byte)(2)))));
            this.soundCkb.CheckFlagColorDisabled = System.Drawing.Color.Gray;
            this.soundCkb.CheckRectBackColorDisabled = System.Drawing.Color.Silver;
            this.soundCkb.CheckRectBackColorHighLight = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(239)))), ((int)(((byte)(219)))));
            this.soundCkb.CheckRectBackColorNormal = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(239)))), ((int)(((byte)(219)))));
            this.soundCkb.CheckRectBackColorPressed = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(226)))), ((int)(((byte)(188)))));
            this.soundCkb.CheckRectColor = System.Drawing.Color.DodgerBlue;
            this.soundCkb.CheckRectColorDisabled = System.Drawing.Color.Gray;
            this.soundCkb.CheckRectWidth = 14;
            this.soundCkb.CheckState = System.Windows.Forms.CheckState.Checked;
            this.soundCkb.InnerPaddingWidth = 2;
            this.soundCkb.InnerRectInflate = 3;
            this.soundCkb.Location = new System.Drawing.Point(213, 49);
            this.soundCkb.Name = "soundCkb";
            this.soundCkb.Size = new System.Drawing.Size(15, 11);
            this.soundCkb.SpaceBetweenCheckMarkAndText = 3;
            this.soundCkb.TabIndex = 12;
            this.soundCkb.TextColorDisabled = System.Drawing.Color.Gray;
            this.soundCkb.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.soundCkb.UncheckedHover = global::CoolBlack.Properties.Resources.soundOffHover;
            this.soundCkb.UncheckedNormal = global::CoolBlack.Properties.Resources.soundOffNornal;
            this.soundCkb.Click += new System.EventHandler(this.soundCkb_Click);
            // 
            // lrcCkb
            // 
            this.lrcCkb.AdaptImage = true;
            this.lrcCkb.AutoCheck = false;
            this.lrcCkb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.lrcCkb.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lrcCkb.Checked = true;
            this.lrcCkb.CheckedHover = global::CoolBlack.Properties.Resources.lrcOnHover;
            this.lrcCkb.CheckedNormal = global::CoolBlack.Properties.Resources.lrcOnNormal;
            this.lrcCkb.CheckFlagColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(151)))), ((int)(((byte)(2)))));
            this.lrcCkb.CheckFlagColorDisabled = System.Drawing.Color.Gray;
            this.lrcCkb.CheckRectBackColorDisabled = System.Drawing.Color.Silver;
            this.lrcCkb.CheckRectBackColorHighLight = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(239)))), ((int)(((byte)(219)))));
            this.lrcCkb.CheckRectBackColorNormal = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(239)))), ((int)(((byte)(219)))));
            this.lrcCkb.CheckRectBackColorPressed = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(226)))), ((int)(((byte)(188)))));
            this.lrcCkb.CheckRectColor = System.Drawing.Color.DodgerBlue;
            this.lrcCkb.CheckRectColorDisabled = System.Drawing.Color.Gray;
            this.lrcCkb.CheckRectWidth = 14;
            this.lrcCkb.CheckState = System.Windows.Forms.CheckState.Checked;
            this.lrcCkb.InnerPaddingWidth = 2;
            this.lrcCkb.InnerRectInflate = 3;
            this.lrcCkb.Location = new System.Drawing.Point(163, 25);
            this.lrcCkb.Name = "lrcCkb";
            this.lrcCkb.Size = new System.Drawing.Size(12, 11);
            this.lrcCkb.SpaceBetweenCheckMarkAndText = 3;
            this.lrcCkb.TabIndex = 11;
            this.lrcCkb.TextColorDisabled = System.Drawing.Color.Gray;
            this.lrcCkb.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.toolTip.SetToolTip(this.lrcCkb, "歌词");
            this.lrcCkb.UncheckedHover = global::CoolBlack.Properties.Resources.lrcOffHover;
            this.lrcCkb.UncheckedNormal = global::CoolBlack.Properties.Resources.lrcOffNormal;
            this.lrcCkb.Click += new System.EventHandler(this.lrcCkb_Click);
            // 
            // listCkb
            // 
            this.listCkb.AdaptImage = true;
            this.listCkb.AutoCheck = false;
            this.listCkb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.listCkb.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.listCkb.Checked = true;
            this.listCkb.CheckedHover = global::CoolBlack.Properties.Resources.listOnHover;
            this.listCkb.CheckedNormal = global::CoolBlack.Properties.Resources.listOnNormal;
            this.listCkb.CheckFlagColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(151)))), ((int)(((byte)(2)))));
            this.listCkb.CheckFlagColorDisabled = System.Drawing.Color.Gray;
            this.listCkb.CheckRectBackColorDisabled = System.Drawing.Color.Silver;
            this.listCkb.CheckRectBackColorHighLight = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(239)))), ((int)(((byte)(219)))));
            this.listCkb.CheckRectBackColorNormal = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(239)))), ((int)(((byte)(219)))));
            this.listCkb.CheckRectBackColorPressed = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(226)))), ((int)(((byte)(188)))));
            this.listCkb.CheckRectColor = System.Drawing.Color.DodgerBlue;
            this.listCkb.CheckRectColorDisabled = System.Drawing.Color.Gray;
            this.listCkb.CheckRectWidth = 14;
            this.listCkb.CheckState = System.Windows.Forms.CheckState.Checked;
            this.listCkb.InnerPaddingWidth = 2;
            this.listCkb.InnerRectInflate = 3;
            this.listCkb.Location = new System.Drawing.Point(135, 25);
            this.listCkb.Name = "listCkb";
            this.listCkb.Size = new System.Drawing.Size(12, 10);
            this.listCkb.SpaceBetweenCheckMarkAndText = 3;
            this.listCkb.TabIndex = 10;
            this.listCkb.TextColorDisabled = System.Drawing.Color.Gray;
            this.listCkb.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.toolTip.SetToolTip(this.listCkb, "列表");
            this.listCkb.UncheckedHover = global::CoolBlack.Properties.Resources.listOffHover;
            this.listCkb.UncheckedNormal = global::CoolBlack.Properties.Resources.listOffHover;
            this.listCkb.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listCkb_MouseClick);
            // 
            // LbtnPlay
            // 
            this.LbtnPlay.AdaptImage = true;
            this.LbtnPlay.AutoCheck = false;
            this.LbtnPlay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.LbtnPlay.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LbtnPlay.Checked = true;
            this.LbtnPlay.CheckedHover = global::CoolBlack.Properties.Resources.playHover;
            this.LbtnPlay.CheckedNormal = global::CoolBlack.Properties.Resources.playNormal;
            this.LbtnPlay.CheckedPressed = global::CoolBlack.Properties.Resources.playPress;
            this.LbtnPlay.CheckFlagColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(151)))), ((int)(((byte)(2)))));
            this.LbtnPlay.CheckFlagColorDisabled = System.Drawing.Color.Gray;
            this.LbtnPlay.CheckRectBackColorDisabled = System.Drawing.Color.Silver;
            this.LbtnPlay.CheckRectBackColorHighLight = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(239)))), ((int)(((byte)(219)))));
            this.LbtnPlay.CheckRectBackColorNormal = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(239)))), ((int)(((byte)(219)))));
            this.LbtnPlay.CheckRectBackColorPressed = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(226)))), ((int)(((byte)(188)))));
            this.LbtnPlay.CheckRectColor = System.Drawing.Color.DodgerBlue;
            this.LbtnPlay.CheckRectColorDisabled = System.Drawing.Color.Gray;
            this.LbtnPlay.CheckRectWidth = 14;
            this.LbtnPlay.CheckState = System.Windows.Forms.CheckState.Checked;
            this.LbtnPlay.InnerPaddingWidth = 2;
            this.LbtnPlay.InnerRectInflate = 3;
            this.LbtnPlay.Location = new System.Drawing.Point(50, 12);
            this.LbtnPlay.Name = "LbtnPlay";
            this.LbtnPlay.Size = new System.Drawing.Size(33, 35);
            this.LbtnPlay.SpaceBetweenCheckMarkAndText = 3;
            this.LbtnPlay.TabIndex = 9;
            this.LbtnPlay.TextColorDisabled = System.Drawing.Color.Gray;
            this.LbtnPlay.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.LbtnPlay.UncheckedHover = global::CoolBlack.Properties.Resources.pauseHover;
            this.LbtnPlay.UncheckedNormal = global::CoolBlack.Properties.Resources.pauseNormal;
            this.LbtnPlay.UncheckedPressed = global::CoolBlack.Properties.Resources.pausePress;
            this.LbtnPlay.MouseClick += new System.Windows.Forms.MouseEventHandler(this.LbtnPlay_MouseClick);
            // 
            // ltbSound
            // 
            this.ltbSound.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ltbSound.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ltbSound.InnerPadding = 5;
            this.ltbSound.IsEllipsePointButton = false;
            this.ltbSound.Location = new System.Drawing.Point(213, 2);
            this.ltbSound.MainLineBorderColor = System.Drawing.Color.Black;
            this.ltbSound.MainLineBorderWidth = 0;
            this.ltbSound.MainLineBrushDown = null;
            this.ltbSound.MainLineBrushUp = null;
            this.ltbSound.MainLineColorDown = System.Drawing.Color.Gray;
            this.ltbSound.MainLineColorUp = System.Drawing.Color.White;
            this.ltbSound.MainLineWidth = 3;
            this.ltbSound.Maximum = 100;
            this.ltbSound.Minimum = 0;
            this.ltbSound.Name = "ltbSound";
            this.ltbSound.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.ltbSound.PointButtonBorderColor = System.Drawing.Color.Black;
            this.ltbSound.PointButtonBorderWidth = 0;
            this.ltbSound.PointButtonHoverColor = System.Drawing.Color.Transparent;
            this.ltbSound.PointButtonHoverImage = null;
            this.ltbSound.PointButtonNormalColor = System.Drawing.Color.Transparent;
            this.ltbSound.PointButtonNormalImage = null;
            this.ltbSound.PointButtonPressColor = System.Drawing.Color.Transparent;
            this.ltbSound.PointButtonPressImage = null;
            this.ltbSound.PointButtonSize = new System.Drawing.Size(9, 9);
            this.ltbSound.Size = new System.Drawing.Size(15, 46);
            this.ltbSound.TabIndex = 8;
            this.ltbSound.Value = 50;
            this.ltbSound.ValueChanged += new System.EventHandler(this.ltbSound_ValueChanged);
            // 
            // lbtnMin
            // 
            this.lbtnMin.AdaptImage = true;
            this.lbtnMin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.lbtnMin.BaseColor = System.Drawing.Color.Wheat;
            this.lbtnMin.ButtonBorderColor = System.Drawing.Color.Gray;
            this.lbtnMin.ButtonBorderWidth = 1;
            this.lbtnMin.DialogResult = System.Windows.Forms.DialogResult.None;
            this.lbtnMin.HoverColor = System.Drawing.Color.Empty;
            this.lbtnMin.HoverImage = ((System.Drawing.Image)(resources.GetObject("lbtnMin.HoverImage")));
            this.lbtnMin.IsPureColor = false;
            this.lbtnMin.Location = new System.Drawing.Point(163, 3);
            this.lbtnMin.Name = "lbtnMin";
            this.lbtnMin.NormalImage = ((System.Drawing.Image)(resources.GetObject("lbtnMin.NormalImage")));
            this.lbtnMin.PressColor = System.Drawing.Color.Empty;
            this.lbtnMin.PressedImage = ((System.Drawing.Image)(resources.GetObject("lbtnMin.PressedImage")));
            this.lbtnMin.Radius = 10;
            this.lbtnMin.ShowButtonBorder = true;
            this.lbtnMin.Size = new System.Drawing.Size(12, 12);
            this.lbtnMin.TabIndex = 6;
            this.lbtnMin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbtnMin.TextPadding = 0;
            this.lbtnMin.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.lbtnMin.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.toolTip.SetToolTip(this.lbtnMin, "最小化");
            this.lbtnMin.Click += new System.EventHandler(this.LbtnMinClick);
            // 
            // lbEQ
            // 
            this.lbEQ.AdaptImage = true;
            this.lbEQ.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.lbEQ.BaseColor = System.Drawing.Color.Wheat;
            this.lbEQ.ButtonBorderColor = System.Drawing.Color.Gray;
            this.lbEQ.ButtonBorderWidth = 1;
            this.lbEQ.DialogResult = System.Windows.Forms.DialogResult.None;
            this.lbEQ.HoverColor = System.Drawing.Color.Empty;
            this.lbEQ.HoverImage = ((System.Drawing.Image)(resources.GetObject("lbEQ.HoverImage")));
            this.lbEQ.IsPureColor = false;
            this.lbEQ.Location = new System.Drawing.Point(190, 24);
            this.lbEQ.Name = "lbEQ";
            this.lbEQ.NormalImage = ((System.Drawing.Image)(resources.GetObject("lbEQ.NormalImage")));
            this.lbEQ.PressColor = System.Drawing.Color.Empty;
            this.lbEQ.PressedImage = ((System.Drawing.Image)(resources.GetObject("lbEQ.PressedImage")));
            this.lbEQ.Radius = 10;
            this.lbEQ.ShowButtonBorder = true;
            this.lbEQ.Size = new System.Drawing.Size(15, 12);
            this.lbEQ.TabIndex = 4;
            this.lbEQ.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbEQ.TextPadding = 0;
            this.lbEQ.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.lbEQ.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.toolTip.SetToolTip(this.lbEQ, "音效");
            this.lbEQ.Click += new System.EventHandler(this.lbEQ_Click);
            // 
            // lbtnClose
            // 
            this.lbtnClose.AdaptImage = true;
            this.lbtnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.lbtnClose.BaseColor = System.Drawing.Color.Wheat;
            this.lbtnClose.ButtonBorderColor = System.Drawing.Color.Gray;
            this.lbtnClose.ButtonBorderWidth = 1;
            this.lbtnClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.lbtnClose.HoverColor = System.Drawing.Color.Empty;
            this.lbtnClose.HoverImage = ((System.Drawing.Image)(resources.GetObject("lbtnClose.HoverImage")));
            this.lbtnClose.IsPureColor = false;
            this.lbtnClose.Location = new System.Drawing.Point(192, 4);
            this.lbtnClose.Name = "lbtnClose";
            this.lbtnClose.NormalImage = ((System.Drawing.Image)(resources.GetObject("lbtnClose.NormalImage")));
            this.lbtnClose.PressColor = System.Drawing.Color.Empty;
            this.lbtnClose.PressedImage = ((System.Drawing.Image)(resources.GetObject("lbtnClose.PressedImage")));
            this.lbtnClose.Radius = 10;
            this.lbtnClose.ShowButtonBorder = true;
            this.lbtnClose.Size = new System.Drawing.Size(12, 12);
            this.lbtnClose.TabIndex = 4;
            this.lbtnClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbtnClose.TextPadding = 0;
            this.lbtnClose.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.lbtnClose.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.toolTip.SetToolTip(this.lbtnClose, "关闭");
            this.lbtnClose.Click += new System.EventHandler(this.LbtnCloseClick);
            // 
            // lbtnNext
            // 
            this.lbtnNext.AdaptImage = true;
            this.lbtnNext.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.lbtnNext.BaseColor = System.Drawing.Color.Wheat;
            this.lbtnNext.ButtonBorderColor = System.Drawing.Color.Gray;
            this.lbtnNext.ButtonBorderWidth = 1;
            this.lbtnNext.DialogResult = System.Windows.Forms.DialogResult.None;
            this.lbtnNext.HoverColor = System.Drawing.Color.Empty;
            this.lbtnNext.HoverImage = ((System.Drawing.Image)(resources.GetObject("lbtnNext.HoverImage")));
            this.lbtnNext.IsPureColor = false;
            this.lbtnNext.Location = new System.Drawing.Point(94, 20);
            this.lbtnNext.Name = "lbtnNext";
            this.lbtnNext.NormalImage = ((System.Drawing.Image)(resources.GetObject("lbtnNext.NormalImage")));
            this.lbtnNext.PressColor = System.Drawing.Color.Empty;
            this.lbtnNext.PressedImage = ((System.Drawing.Image)(resources.GetObject("lbtnNext.PressedImage")));
            this.lbtnNext.Radius = 10;
            this.lbtnNext.ShowButtonBorder = true;
            this.lbtnNext.Size = new System.Drawing.Size(17, 17);
            this.lbtnNext.TabIndex = 3;
            this.lbtnNext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbtnNext.TextPadding = 0;
            this.lbtnNext.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.lbtnNext.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.lbtnNext.Click += new System.EventHandler(this.lbtnNext_Click);
            // 
            // lbtnPrevious
            // 
            this.lbtnPrevious.AdaptImage = true;
            this.lbtnPrevious.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.lbtnPrevious.BaseColor = System.Drawing.Color.Wheat;
            this.lbtnPrevious.ButtonBorderColor = System.Drawing.Color.Gray;
            this.lbtnPrevious.ButtonBorderWidth = 1;
            this.lbtnPrevious.DialogResult = System.Windows.Forms.DialogResult.None;
            this.lbtnPrevious.HoverColor = System.Drawing.Color.Empty;
            this.lbtnPrevious.HoverImage = ((System.Drawing.Image)(resources.GetObject("lbtnPrevious.HoverImage")));
            this.lbtnPrevious.IsPureColor = false;
            this.lbtnPrevious.Location = new System.Drawing.Point(23, 20);
            this.lbtnPrevious.Name = "lbtnPrevious";
            this.lbtnPrevious.NormalImage = ((System.Drawing.Image)(resources.GetObject("lbtnPrevious.NormalImage")));
            this.lbtnPrevious.PressColor = System.Drawing.Color.Empty;
            this.lbtnPrevious.PressedImage = ((System.Drawing.Image)(resources.GetObject("lbtnPrevious.PressedImage")));
            this.lbtnPrevious.Radius = 10;
            this.lbtnPrevious.ShowButtonBorder = true;
            this.lbtnPrevious.Size = new System.Drawing.Size(17, 17);
            this.lbtnPrevious.TabIndex = 2;
            this.lbtnPrevious.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbtnPrevious.TextPadding = 0;
            this.lbtnPrevious.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.lbtnPrevious.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.lbtnPrevious.Click += new System.EventHandler(this.lbtnPrevious_Click);
            // 
            // ltbMusicTime
            // 
            this.ltbMusicTime.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ltbMusicTime.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ltbMusicTime.InnerPadding = 8;
            this.ltbMusicTime.IsEllipsePointButton = true;
            this.ltbMusicTime.Location = new System.Drawing.Point(45, 87);
            this.ltbMusicTime.MainLineBorderColor = System.Drawing.Color.Black;
            this.ltbMusicTime.MainLineBorderWidth = 0;
            this.ltbMusicTime.MainLineBrushDown = null;
            this.ltbMusicTime.MainLineBrushUp = null;
            this.ltbMusicTime.MainLineColorDown = System.Drawing.Color.Gray;
            this.ltbMusicTime.MainLineColorUp = System.Drawing.Color.White;
            this.ltbMusicTime.MainLineWidth = 1;
            this.ltbMusicTime.Margin = new System.Windows.Forms.Padding(0);
            this.ltbMusicTime.Maximum = 100;
            this.ltbMusicTime.Minimum = 0;
            this.ltbMusicTime.Name = "ltbMusicTime";
            this.ltbMusicTime.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.ltbMusicTime.PointButtonBorderColor = System.Drawing.Color.Black;
            this.ltbMusicTime.PointButtonBorderWidth = 0;
            this.ltbMusicTime.PointButtonHoverColor = System.Drawing.Color.White;
            this.ltbMusicTime.PointButtonHoverImage = null;
            this.ltbMusicTime.PointButtonNormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.ltbMusicTime.PointButtonNormalImage = global::CoolBlack.Properties.Resources.point;
            this.ltbMusicTime.PointButtonPressColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.ltbMusicTime.PointButtonPressImage = null;
            this.ltbMusicTime.PointButtonSize = new System.Drawing.Size(10, 10);
            this.ltbMusicTime.Size = new System.Drawing.Size(158, 15);
            this.ltbMusicTime.TabIndex = 3;
            this.ltbMusicTime.Value = 0;
            this.ltbMusicTime.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ltbMusicTime_MouseUp);
            // 
            // llblTime
            // 
            this.llblTime.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.llblTime.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.llblTime.ForeColor = System.Drawing.Color.White;
            this.llblTime.Location = new System.Drawing.Point(208, 87);
            this.llblTime.Name = "llblTime";
            this.llblTime.Size = new System.Drawing.Size(35, 14);
            this.llblTime.TabIndex = 4;
            this.llblTime.Text = "00:00";
            this.llblTime.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LPanelControlsMouseDown);
            // 
            // toolTip
            // 
            this.toolTip.ShowAlways = true;
            // 
            // AutoPainttimer
            // 
            this.AutoPainttimer.Enabled = true;
            this.AutoPainttimer.Interval = 45;
            this.AutoPainttimer.Tick += new System.EventHandler(this.AutoPainttimer_Tick);
            // 
            // duipicBackimg
            // 
            this.duipicBackimg.AutoSize = false;
            this.duipicBackimg.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.duipicBackimg.Image = global::CoolBlack.Properties.Resources.BackgroundImage;
            this.duipicBackimg.Images = new System.Drawing.Image[] {
        global::CoolBlack.Properties.Resources.BackgroundImage};
            this.duipicBackimg.Location = new System.Drawing.Point(30, 30);
            this.duipicBackimg.Name = "duipicBackimg";
            this.duipicBackimg.Size = new System.Drawing.Size(250, 80);
            this.duipicBackimg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.duipicBackimg.Virtualization = true;
            // 
            // duiAvatar
            // 
            this.duiAvatar.AutoSize = false;
            this.duiAvatar.BackgroundRender.BorderColor = System.Drawing.Color.DimGray;
            this.duiAvatar.BackgroundRender.BorderWidth = 3;
            this.duiAvatar.BackgroundRender.Radius = 48;
            this.duiAvatar.BackgroundRender.RenderBorders = true;
            this.duiAvatar.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.duiAvatar.Images = null;
            this.duiAvatar.Location = new System.Drawing.Point(8, 8);
            this.duiAvatar.Name = "duiAvatar";
            this.duiAvatar.Size = new System.Drawing.Size(50, 50);
            this.duiAvatar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.duiAvatar.ToolTip = "双击隐藏头像和用户名";
            this.duiAvatar.MouseMove += new System.EventHandler<DSkin.DirectUI.DuiMouseEventArgs>(this.duiAvatar_MouseMove);
            this.duiAvatar.MouseDown += new System.EventHandler<DSkin.DirectUI.DuiMouseEventArgs>(this.duiAvatar_MouseDown);
            this.duiAvatar.MouseDoubleClick += new System.EventHandler<DSkin.DirectUI.DuiMouseEventArgs>(this.duiAvatar_MouseDoubleClick);
            // 
            // duiUserName
            // 
            this.duiUserName.AutoSize = true;
            this.duiUserName.DesignModeCanResize = false;
            this.duiUserName.EffectValue = 4;
            this.duiUserName.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.duiUserName.ForeColor = System.Drawing.Color.White;
            this.duiUserName.Location = new System.Drawing.Point(60, 15);
            this.duiUserName.Name = "duiUserName";
            this.duiUserName.Size = new System.Drawing.Size(84, 18);
            this.duiUserName.Text = "Dui设计模式";
            this.duiUserName.TextEffect = DSkin.DirectUI.TextEffects.Engrave;
            this.duiUserName.TextInnerPadding = new System.Windows.Forms.Padding(2);
            this.duiUserName.ToolTip = "双击隐藏头像和用户名";
            this.duiUserName.MouseMove += new System.EventHandler<DSkin.DirectUI.DuiMouseEventArgs>(this.duiUserName_MouseMove);
            this.duiUserName.MouseDown += new System.EventHandler<DSkin.DirectUI.DuiMouseEventArgs>(this.duiUserName_MouseDown);
            this.duiUserName.MouseDoubleClick += new System.EventHandler<DSkin.DirectUI.DuiMouseEventArgs>(this.duiAvatar_MouseDoubleClick);
            // 
            // MainUI
            // 
            this.AnimationType = DSkin.Forms.AnimationTypes.QuickFade;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.CanResize = false;
            this.CaptionShowMode = DSkin.TextShowModes.None;
            this.ClientSize = new System.Drawing.Size(281, 116);
            this.Controls.Add(this.llblTime);
            this.Controls.Add(this.ltbMusicTime);
            this.Controls.Add(this.lPanelControls);
            this.Controls.Add(this.lPanelText);
            this.DoubleClickMaximized = false;
            this.DragChangeBackImage = false;
            this.DrawIcon = false;
            this.DUIControls.Add(this.duipicBackimg);
            this.DUIControls.Add(this.duiAvatar);
            this.DUIControls.Add(this.duiUserName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MainUI";
            this.ShowSystemButtons = false;
            this.Text = "灵音播放器";
            this.TopMost = true;
            this.LayeredPaintEvent += new System.EventHandler<System.Windows.Forms.PaintEventArgs>(this.MainUI_LayeredPaintEvent);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainUI_FormClosing);
            this.Load += new System.EventHandler(this.MainUILoad);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainUI_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.MainUI_DragEnter);
            this.lPanelText.ResumeLayout(false);
            this.lPanelControls.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DSkin.Controls.DSkinPanel lPanelText;
        private DSkin.Controls.DSkinPanel lPanelControls;
        private DSkin.Controls.DSkinTrackBar ltbSound;
        private DSkin.Controls.DSkinLabel llblTime;
        private DSkin.Controls.DSkinTrackBar ltbMusicTime;
        private DSkin.Controls.DSkinButton lbtnMin;
        private DSkin.Controls.DSkinButton lbtnClose;
        private DSkin.Controls.DSkinButton lbtnPrevious;
        private DSkin.Controls.DSkinButton lbtnNext;
        private DSkin.Controls.DSkinLabel llblArtist;
        private DSkin.Controls.DSkinLabel llblMusicName;
        private DSkin.Controls.DSkinButton lbEQ;
        private System.Windows.Forms.ToolTip toolTip;
        /// <summary>
        /// Enabled from construction with a 45 ms interval, so its Tick handler runs before the
        /// player is attached. The handler fades the panels and mirrors seek, time and volume.
        /// </summary>
        private System.Windows.Forms.Timer AutoPainttimer;
        private DSkin.Controls.DSkinCheckBox LbtnPlay;
        private DSkin.Controls.DSkinCheckBox listCkb;
        private DSkin.Controls.DSkinCheckBox lrcCkb;
        private DSkin.Controls.DSkinCheckBox soundCkb;
        private DSkin.DirectUI.DuiPictureBox duipicBackimg;
        private DSkin.DirectUI.DuiPictureBox duiAvatar;
        private DSkin.DirectUI.DuiLabel duiUserName;
        private DSkin.Controls.DSkinButton duiShowAvatar;
    }
}
