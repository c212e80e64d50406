/*
 * Connects the skinned main window to a MainPlayer. The window forwards clicks, drags and dropped
 * files to the player. It mirrors the player's events (stream start and failure, play state, lyric
 * visibility) into labels and checkboxes. A 45 ms timer polls the player's position, volume and
 * mute flag, cross-fades the control and text panels depending on the mouse, and the layered paint
 * draws a 20-bar spectrum from the player's FFT data. A companion ListForm is created in OnShown
 * and kept docked 33 px right and 110 px below this window. Its show/hide animation, this window's
 * hide/close paths and the closing sequence are coordinated through isListShow and isClose. Window
 * position, top-most and account-visibility settings are kept in a config file next to the
 * assembly.
 */
using DSkin;
using DSkin.Animations;
using DSkin.Common;
using DSkin.DirectUI;
using DSkin.Forms;
using LYPlayer;
using LYPlayer.Music;
using LYPlayer.Properties;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace CoolBlack
{
    public partial class MainUI : DSkinForm, IMainUI
    {
        #region 构造函数

        /// <summary>
        /// Initial values are set before InitializeComponent. The saved position is read after it,
        /// because the fit check uses Size, which the designer sets (281x116 client area).
        /// </summary>
        public MainUI()
        {
            topMost = new ToolStripMenuItem("最前端") { Checked = true };
            toolBarShow = new ToolStripMenuItem("任务栏显示图标") { Checked = true };
            isListShow = true;
            isClose = false;
            controlsOpacity = 1;textOpacity = 0.5f;
            oldH = new int[lineCount];
            pen = new Pen(Color.FromArgb(100,Color.White), 2);
            maxBarHeight = 50;
            // The settings file is the assembly path with ".config" appended. Keys used here are
            // Location, TopMost and ShowAccount.
            config = new Config(typeof(MainUI).Assembly.Location + ".config");
            InitializeComponent();
            // Location is stored as "Left,Top" by MainPlayer_Exiting. It is only applied when the
            // whole window rectangle at that point fits inside the working area of the screen
            // containing it. Otherwise the default start position stays.
            string coord = config.GetValue("Location");
            if (!string.IsNullOrEmpty(coord))
            {
                string[] xy = coord.Split(new[] { ',' });
                Point p = new Point(xy[0].ToInt(), xy[1].ToInt());
                Screen screen = Screen.FromPoint(p);
                if (screen.WorkingArea.Contains(new Rectangle(p, Size)))
                {
                    StartPosition = FormStartPosition.Manual;
                    Location = p;
                }
            }
        }
        #endregion
        #region 字段
        /// <summary>
        /// Null until the MainPlayer property is set. MainUILoad only wires player events if it was
        /// set before Load.
        /// </summary>
        private MainPlayer musicKernel;
        private Config config;
        private ListForm listForm;
        private ToolStripMenuItem topMost;
        private ToolStripMenuItem toolBarShow;
        /// <summary>
        /// Remembers whether the list window was open when this window was hidden, so ShowUI can
        /// reopen it. It starts true.
        /// </summary>
        private bool isListShow;
        /// <summary>
        /// Set once closing begins. It stops OnMove and the fade-in end handler from repositioning
        /// or reshowing the list window.
        /// </summary>
        private bool isClose;
        /// <summary>
        /// Number of spectrum bars. oldH is sized from it, and DrawFrequencySpectrum reads FFT bins
        /// 0, 15, …, 285.
        /// </summary>
        private static int lineCount = 20;
        /// <summary>
        /// Current opacities of the control panel (0..1) and text panel (0.5..1), stepped by
        /// AutoPainttimer_Tick.
        /// </summary>
        private float controlsOpacity;
        private float textOpacity;
        /// <summary>
        /// Bar height drawn last frame for each spectrum bar. It lets bars fall 2 px per paint
        /// instead of dropping instantly.
        /// </summary>
        private int[] oldH;
        private Pen pen;
        /// <summary>
        /// Tallest bar in pixels. The spectrum baseline sits at maxBarHeight + 35 = 85.
        /// </summary>
        private int maxBarHeight;
        #endregion
        #region 属性
        public MainPlayer MainPlayer
        {
            get
            {
                return musicKernel;
            }
            set
            {
                musicKernel = value;
            }
        }
        #endregion
        #region 方法
        private void MainUILoad(object sender, EventArgs e)
        {
            this.Icon = Resources.icon;
            duiAvatar.Visible = false;
            duiUserName.Visible = false;
            duiShowAvatar.Visible = false;
            // The constructor switches to Manual when it restores a saved location, so
            // CenterScreen here means no usable saved position. The window is then lifted 200 px.
            if (StartPosition == FormStartPosition.CenterScreen)
            {
                Top -= 200;
            }
            Animation.AnimationEnd += Animation_AnimationEnd;
            if (null != musicKernel)
            {
                musicKernel.MusicCore.CreateStreamStart += MusicCore_CreateStreamStart;
                musicKernel.MusicCore.CreateStreamFailed += MusicCore_CreateStreamFailed;
                musicKernel.MusicCore.StateChanged += musicKernel_StateChanged;
                musicKernel.LyricVisibleChanged += MusicKernel_LyricVisibleChanged;
                // Lyrics start hidden, and the lyric checkbox, checked in the designer, is
                // unchecked to match.
                musicKernel.LyricVisible = false;
                lrcCkb.Checked = false;
                // On login the UI update is marshalled onto the UI thread with Invoke. ShowAccount
                // decides between showing the avatar and name or just the small show-avatar
                // button. The name and image are filled in either way.
                MemberManager.Logined += (_, __) =>
                {
                    Invoke(new Action(() =>
                    {
                        if (config.GetValue("ShowAccount").ToBool())
                        {
                            duiUserName.Visible = true;
                            duiAvatar.Visible = true;
                        }
                        else
                        {
                            duiShowAvatar.Visible = true;
                        }
                        duiUserName.Text = MemberManager.Member.UserName;
                        duiAvatar.Image = MemberManager.Member.Avatar;
                    }));
                };
                MemberManager.Logouted += (_, __) =>
                {
                    duiShowAvatar.Visible = false;
                    duiUserName.Visible = false;
                    duiAvatar.Visible = false;
                };
                ContextMenuStrip = musicKernel.MainContextMenuStrip;
                // A saved TopMost value overrides the menu item's default of checked. The menu
                // toggle below writes the new value back.
                string s = config.GetValue("TopMost");
                if (!string.IsNullOrEmpty(s))
                {
                    topMost.Checked = s.ToBool();
                    TopMost = topMost.Checked;
                }
                topMost.Click += (_, __) =>
                {
                    topMost.Checked = !topMost.Checked;
                    TopMost = topMost.Checked;
                    config.SetValue("TopMost", TopMost.ToString());
                };
                // Both items are inserted at fixed positions 12 and 13 of the player's shared
                // context menu, so that menu must already hold at least 12 items. The taskbar
                // toggle is not persisted.
                ContextMenuStrip.Items.Insert(12, topMost);
                toolBarShow.Click += (_, __) =>
                {
                    toolBarShow.Checked = !toolBarShow.Checked;
                    ShowInTaskbar = toolBarShow.Checked;
                };
                ContextMenuStrip.Items.Insert(13, toolBarShow);
                llblMusicName.Text = musicKernel.Title;
            }
            MainPlayer.Exiting += MainPlayer_Exiting;
        }

        private void MainPlayer_Exiting(object sender, EventArgs e)
        {         
            // Writes the position in the "Left,Top" form that the constructor parses.
            config.SetValue("Location", Left + "," + Top);
        }

        /// <summary>
        /// Like CreateStreamStart, this resets the labels to the player's title, clears the artist
        /// and restores the default caption.
        /// </summary>
        private void MusicCore_CreateStreamFailed(object sender, EventArgs e)
        {
            Invoke(new Action(() =>
            {
                llblMusicName.Text = musicKernel.Title;
                llblArtist.Text = "";
                Text = "灵音播放器";
            }));
        }

        private void MusicCore_CreateStreamStart(object sender, EventArgs e)
        {
            Invoke(new Action(() =>
            {
                llblMusicName.Text = musicKernel.Title;
                llblArtist.Text = "";
                Text = "灵音播放器";
            }));
        }

        /// <summary>
        /// Every window message goes to the player first, then to normal form processing.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (null != musicKernel)
            {
                musicKernel.DispatchMessage(ref m);
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// The checkbox is display-only (AutoCheck off), so its state follows the player's lyric
        /// visibility, including changes made elsewhere.
        /// </summary>
        private void MusicKernel_LyricVisibleChanged(object sender, EventArgs e)
        {
            lrcCkb.Checked = musicKernel.LyricVisible;
        }

        /// <summary>
        /// Runs on the UI thread via Invoke. Play checks the play checkbox; Stop, Pause and
        /// MediaEnded uncheck it. MediaEnded also refreshes title, artist and the window caption
        /// from the track's tags.
        /// </summary>
        private void musicKernel_StateChanged(object sender, MusicEventArgs e)
        {
            Invoke(new MethodInvoker(() =>
            {
                switch (e.PlayState)
                {                 
                    case PlayStates.MediaEnded:
                        {
                            this.LbtnPlay.Checked = false;
                            llblMusicName.Text = musicKernel.Title;
                            llblArtist.Text = musicKernel.MusicCore.TagsInfo.Artist;
                            this.Text = musicKernel.MusicCore.TagsInfo.Title + " - 灵音播放器";
                        }
                        break;
                    case PlayStates.Play: LbtnPlay.Checked = true;  break;
                    case PlayStates.Stop:  LbtnPlay.Checked = false; break;
                    case PlayStates.Pause:   LbtnPlay.Checked = false; break;

                }
            }));
            
        }

        /// <summary>
        /// Fires when this window's own animation ends. Unless closing, the list window is docked
        /// at the fixed offset and shown with BeginInvoke.
        /// </summary>
        private void Animation_AnimationEnd(object sender, AnimationEventArgs e)
        {
            
            if (!isClose)
            {
                if (null != listForm && !isClose)
                {
                    listForm.Left = this.Left + 33;
                    listForm.Top = this.Top + 110;
                }
                BeginInvoke(new MethodInvoker(() =>
                {
                    listForm.Show();
                }));
            }

        }

        protected override void OnShown(EventArgs e)
        {
            // Toggling ShowInTaskbar makes WinForms recreate the window handle, so the taskbar
            // initialisation below receives the handle that persists.
            ShowInTaskbar = false;
            ShowInTaskbar = true;                                          
            if (null != musicKernel)
            {
                musicKernel.InitializeTaskbar(Handle);
            }
            // The list window is created here, owned by this window so it stays above it. Its
            // animation events drive its visibility.
            listForm = new ListForm(this);
            listForm.Owner = this;
            listForm.Animation.AnimationEnd += ListAnimation_AnimationEnd;
            listForm.Animation.AnimationStarted += ListAnimation_AnimationStarted;
            base.OnShown(e);
        }

        /// <summary>
        /// Shows the list window as its animation starts, so the animation is visible in both
        /// directions.
        /// </summary>
        private void ListAnimation_AnimationStarted(object sender, AnimationEventArgs e)
        {
            listForm.Show();

        }
       

        /// <summary>
        /// Asc true means the list animated open and stays shown. False means it animated closed
        /// and is hidden. TopMost is reapplied from the menu setting afterwards.
        /// </summary>
        private void ListAnimation_AnimationEnd(object sender, AnimationEventArgs e)
        {
            TopMost = topMost.Checked;
            if (listForm.Animation.Asc)
            {
                listForm.Show();

            }
            else
            {
                listForm.Hide();
            }
        }


        /// <summary>
        /// Reasserts the top-most choice each time the window is activated.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            TopMost = topMost.Checked;
        }

        /// <summary>
        /// Keeps the list window docked 33 px right and 110 px below this window.
        /// listCkb_MouseClick calls it with null to position the list before opening it.
        /// </summary>
        protected override void OnMove(EventArgs e)
        {
            base.OnMove(e);
            if (null != listForm && !isClose)
            {
                listForm.Left = this.Left + 33;
                listForm.Top = this.Top + 110;
            }
        }

        /// <summary>
        /// The close button only hides both windows. The list's visibility is saved first so ShowUI
        /// can restore it.
        /// </summary>
        void LbtnCloseClick(object sender, EventArgs e)
        {
            Hide();
            isListShow=listForm.Visible;
            listForm.Hide();
        }

        /// <summary>
        /// Minimizes normally while a taskbar icon is shown. Otherwise it hides exactly as the
        /// close button does, and ShowUI brings the window back.
        /// </summary>
        void LbtnMinClick(object sender, EventArgs e)
        {
            if (toolBarShow.Checked)
            {
                WindowState = FormWindowState.Minimized;
            }
            else
            {
                Hide();
                isListShow = listForm.Visible;
                listForm.Hide();
            }
        }

        /// <summary>
        /// While the mouse is over the window, controls fade in by 0.1 per tick and text fades down
        /// by 0.05 to 0.5. Away from it, the reverse happens, with controls reaching 0 and text 1.
        /// From fully hidden, controls need 10 ticks, about 450 ms at 45 ms per tick.
        /// </summary>
        void AutoPainttimer_Tick(object sender, EventArgs e)
        {
            if (Bounds.Contains(MousePosition))
            {
                controlsOpacity += 0.1f;
                if (controlsOpacity > 1)
                {
                    controlsOpacity = 1;
                }
                textOpacity -= 0.05f;
                if (textOpacity < 0.5)
                {
                    textOpacity = 0.5f;
                    
                }
            }
            else
            {
                controlsOpacity -= 0.1f;
                if (controlsOpacity < 0)
                {
                    controlsOpacity = 0f;
                }
                textOpacity += 0.05f;
                if (textOpacity > 1)
                {
                    textOpacity = 1f;
                    
                }
            }
            lPanelControls.ImageAttribute = ImageEffects.ChangeOpacity(controlsOpacity);
            lPanelText.ImageAttribute = ImageEffects.ChangeOpacity(textOpacity);            
            // The seek bar is not updated while the user holds its thumb, so dragging isn't
            // overwritten. Schedule is a 0..1 fraction scaled to 0..100; for example, 0.374
            // becomes 37.
            if (!ltbMusicTime.InnerDuiControl.IsMouseDown&&null!=musicKernel)
            {
                   ltbMusicTime.Value = (int)(musicKernel.MusicCore.Schedule * 100);
                   llblTime.Text = musicKernel.MusicCore.GetFormatTime();    
            }
            soundCkb.Checked = !musicKernel.MusicCore.Silence;
            // Volume and mute are mirrored from the player every tick. ltbSound_ValueChanged
            // ignores these programmatic changes because the mouse isn't down.
            ltbSound.Value = musicKernel.MusicCore.Volume;
        }

        public event EventHandler UIClosed;

        /// <summary>
        /// Draws lineCount vertical lines, 3 px apart, at x = 183 to 240, standing on a baseline at
        /// y = 85.
        /// </summary>
        void DrawFrequencySpectrum(Graphics g)
        {
           
            float[] fft = musicKernel.MusicCore.GetFFTData();
            // x is incremented before each line, so the first bar is at 183, not 180.
            int x = 180;
            int y = maxBarHeight + 35;
            int h;
            for (int i = 0; i < lineCount; i++)
            {

                // Bin i*15 is scaled by 6000 × 50, truncated, cube-rooted and capped at 50. For
                // example, 0.001 gives 300, then about 6.7, then 6; 0.5 gives 150000, then about
                // 53, then the cap of 50.
                h = (int)(fft[i * 15] * 6000 * maxBarHeight);
                h = (int)Math.Pow(h, 1f / 3);//对高度进行开立方（1/3次方）处理，可以对值进行更均衡的分布
                if (h > maxBarHeight)
                {
                    h = maxBarHeight;
                }
                if (oldH[i] > h)//如果上次高度大于当前值，就让的线条缓慢下降
                {
                    oldH[i] = oldH[i] - 2;
                }
                else
                {
                    oldH[i] = h;//否则，突然增加的频率一定让柱形也突然增加。
                }
                // Bars never fall below 1 px, so a silent spectrum still shows a row of short
                // lines.
                if (oldH[i] <= 1)
                {
                    oldH[i] = 1;
                }
                x += 3;                                              
                h = y - oldH[i];
                g.DrawLine(pen, x, h, x, y);                
            }

        }

        /// <summary>
        /// Starts a native window drag for the borderless form. The time label uses the same
        /// handler.
        /// </summary>
        void LPanelControlsMouseDown(object sender, MouseEventArgs e)
        {
            NativeMethods.MouseToMoveControl(Handle);
        }

        /// <summary>
        /// Only right-button clicks act, and not while listForm.IsPlaying is true. The list
        /// animates closed if visible, or is docked and animates open. The checkbox is flipped by
        /// hand because AutoCheck is off.
        /// </summary>
        void listCkb_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && !listForm.IsPlaying)
            {
                if (listForm.Visible)
                {
                    listForm.Animation.Asc = false;
                    listForm.Animation.Start();
                }
                else
                {
                    OnMove(null);
                    listForm.Animation.Asc = true;
                    listForm.Animation.Start();
                }
                listCkb.Checked = !listCkb.Checked;
            }
        }

        /// <summary>
        /// If the list window is open, the first close is cancelled. A one-shot 15 ms timer closes
        /// the list and calls Close again when the list's animation ends, after the timer disposes
        /// itself.
        /// </summary>
        void MainUI_FormClosing(object sender, FormClosingEventArgs e)
        {
            isClose = true;
            if (listForm.Visible)
            {
                e.Cancel = true;
                Timer timer = new Timer() { Enabled = true, Interval = 15 };
                timer.Tick += (_, __) =>
                    {
                        listForm.Close();
                        listForm.Animation.AnimationEnd += (s, ev) =>
                            {
                                Close();
                            };
                        timer.Dispose();
                    };                
            }
        }
       
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            if (UIClosed != null)
            {
                UIClosed(this, e);
            }
        }

        /// <summary>
        /// Restores the window after Hide or minimize and gives it focus. The list window is
        /// reopened only if it was visible when the main window was hidden.
        /// </summary>
        public void ShowUI()
        {
            Show();
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }
            Focus();
            if (isListShow)
            {
                if (null != listForm)
                {
                    listForm.Show();
                }
            }

        }

        void lbtnNext_Click(object sender, EventArgs e)
        {
            musicKernel.NextTrack();
        }

        void lbtnPrevious_Click(object sender, EventArgs e)
        {
            musicKernel.PreviousTrack();
        }

        /// <summary>
        /// Only the left button toggles playback. The checkbox image follows later through
        /// musicKernel_StateChanged.
        /// </summary>
        void LbtnPlay_MouseClick(object sender, MouseEventArgs e)
        {           
            if (e.Button == MouseButtons.Left)
            {
                musicKernel.PlayOrPause();
            }
        }

        void MainUI_LayeredPaintEvent(object sender, PaintEventArgs e)
        {
            if (null != musicKernel)
            {
                    DrawFrequencySpectrum(e.Graphics);
            }
        }

        void ltbSound_ValueChanged(object sender, EventArgs e)
        {
            // Only user drags change the player's volume, which prevents the timer's writes from
            // echoing back.
            if (ltbSound.InnerDuiControl.IsMouseDown)
            {
                musicKernel.MusicCore.Volume = ltbSound.Value;
            }
        }

        void ltbMusicTime_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Multiplying by 1.0 forces floating division. For example, 37 becomes 0.37;
                // integer division would always give 0.
                musicKernel.MusicCore.Schedule = 1.0 * ltbMusicTime.Value / 100;
            }
        }

        void lbEQ_Click(object sender, EventArgs e)
        {
            musicKernel.EQFormVisible = !musicKernel.EQFormVisible;
        }

        /// <summary>
        /// The lyric checkbox is updated by MusicKernel_LyricVisibleChanged, and the mute checkbox
        /// by the timer, not by these clicks.
        /// </summary>
        void lrcCkb_Click(object sender, EventArgs e)
        {
            musicKernel.LyricVisible = !musicKernel.LyricVisible;
        }

        private void soundCkb_Click(object sender, EventArgs e)
        {
            musicKernel.MusicCore.Silence = !musicKernel.MusicCore.Silence;
        }

        /// <summary>
        /// The drop is accepted as soon as one dropped file's lowercased extension ends with any
        /// filter entry.
        /// </summary>
        void MainUI_DragEnter(object sender, DragEventArgs e)
        {
            string[] strArr = (string[])e.Data.GetData(DataFormats.FileDrop);
            if (strArr != null)
            {
                string[] filters = MainPlayer.FilterString.Split(new char[] { ';' });
                for (int i = 0; i < filters.Length; i++)
                {
                    // "*.mp3" becomes ".mp3". An empty entry, such as one a trailing ';' produces,
                    // matches every extension.
                    filters[i] = filters[i].TrimStart(new char[] { '*' });
                }
                foreach (string s in strArr)
                {
                    FileInfo fi = new FileInfo(s);
                    if (filters.FirstOrDefault(a => fi.Extension.ToLower().EndsWith(a)) != null)
                    {
                        e.Effect = DragDropEffects.All;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same extension test as MainUI_DragEnter, but opens only the first matching file
        /// and ignores the rest.
        /// </summary>
        void MainUI_DragDrop(object sender, DragEventArgs e)
        {
            string[] strArr = (string[])e.Data.GetData(DataFormats.FileDrop);
            if (strArr != null)
            {
                string[] filters = MainPlayer.FilterString.Split(new char[] { ';' });
                for (int i = 0; i < filters.Length; i++)
                {
                    filters[i] = filters[i].TrimStart(new char[] { '*' });
                }
                foreach (string s in strArr)
                {
                    FileInfo fi = new FileInfo(s);
                    if (filters.FirstOrDefault(a => fi.Extension.ToLower().EndsWith(a)) != null)
                    {
                        MainPlayer.OpenFile(s);
                        break;
                    }
                }
            }
        }
        #endregion
        #region 头像事件
        /// <summary>
        /// The press position is compared in the MouseMove handlers to tell a drag from a click.
        /// </summary>
        Point avatarPressPoint;
        private void duiAvatar_MouseDown(object sender, DuiMouseEventArgs e)
        {
            avatarPressPoint = e.Location;
        }
        Point userNamePressPoint;
        private void duiUserName_MouseDown(object sender, DuiMouseEventArgs e)
        {
            userNamePressPoint = e.Location;
        }
             
        /// <summary>
        /// Also wired to the user name's double-click. It hides both, shows the small restore
        /// button, and stores ShowAccount as False for the next login.
        /// </summary>
        private void duiAvatar_MouseDoubleClick(object sender, DuiMouseEventArgs e)
        {
            duiAvatar.Visible = false;
            duiUserName.Visible = false;
            duiShowAvatar.Visible = true;
            config.SetValue("ShowAccount", "False");
        }

        /// <summary>
        /// Once the mouse moves more than 1 px from the press point with the button held, the
        /// window is dragged. The mouse state is then reset.
        /// </summary>
        private void duiAvatar_MouseMove(object sender, DuiMouseEventArgs e)
        {
            if (Math.Abs(e.X - avatarPressPoint.X) > 1 || Math.Abs(e.Y - avatarPressPoint.Y) > 1)
            {
                if (duiAvatar.IsMouseDown)
                {
                    MoveForm();
                    duiAvatar.ResetMouseStatus();
                }
            }
        }

        private void duiUserName_MouseMove(object sender, DuiMouseEventArgs e)
        {
            if (Math.Abs(e.X - userNamePressPoint.X) > 1 || Math.Abs(e.Y - userNamePressPoint.Y) > 1)
            {
                if (duiUserName.IsMouseDown)
                {
                    MoveForm();
                    duiUserName.ResetMouseStatus();
                }
            }
        }

        /// <summary>
        /// Acts only when a member is logged in. It restores the avatar and name, and stores
        /// ShowAccount as True for the next login.
        /// </summary>
        private void duiShowAvatar_Click(object sender, EventArgs e)
        {
            if (null != MemberManager.Member)
            {
                duiAvatar.Visible = true;
                duiUserName.Visible = true;
                duiShowAvatar.Visible = false;
                config.SetValue("ShowAccount","True");
            }
        }
        #endregion
    }
}
