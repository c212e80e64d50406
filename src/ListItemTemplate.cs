/*
 * A playlist row template for a skinned list box. Each row shows its position on a small play
 * button, a track name and a duration, and it changes its background and button images to match
 * one of five states. The state is recomputed on every paint: the row is compared with the file
 * the shared player core holds, then checked for selection, then for mouse-over. Mouse and
 * selection handlers adjust the state between paints. Apart from the constructor's starting
 * images, only the ItemState setter changes the visuals. Double-clicking the row plays it, and the
 * button toggles between pause and play.
 */
using System;
using DSkin.Controls;
using DSkin.DirectUI;
using System.Windows.Forms;
using System.Drawing;
using LYPlayer;

namespace CoolBlack
{
    internal class ListItemTemplate : DSkinListItemTemplate
    {
        private DuiLabel text;
        private DuiButton playBtn;  
        private DuiLabel time;
        /// <summary>
        /// Filled lazily by the ListItem property from RowData, then reused.
        /// </summary>
        private ListItem listItem;
        /// <summary>
        /// Static, so every row shares these bitmaps; each resource is loaded once per type, not
        /// once per row.
        /// </summary>
        private static Bitmap BackgroundItem = Properties.Resources.BackgroundItem;
        private static Bitmap BackgroundHover = Properties.Resources.BackgroundHover;
        private static Bitmap BackgroundPlay = Properties.Resources.BackgroundPlaying;
        private static Bitmap BackgroundSelect = Properties.Resources.BackgroundSelect;
        private static Bitmap play = Properties.Resources.min_play;
        private static Bitmap playon = Properties.Resources.min_play_on;
        private static Bitmap pause = Properties.Resources.min_pause;
        private static Bitmap pauseon = Properties.Resources.min_pause_on;
        /// <summary>
        /// A blank 26x26 image, so that in Normal state the button shows only its text (the row
        /// number) and no icon.
        /// </summary>
        private static Bitmap playNull = new Bitmap(26, 26);
        private static Bitmap album = Properties.Resources.album;
        /// <summary>
        /// Starts as Normal, so the constructor must set the Normal images itself; the setter
        /// ignores an assignment of the current value.
        /// </summary>
        private ItemStates itemState = ItemStates.Normal;

        public ListItemTemplate()
        {
            InitializeComponent();
            BackgroundImage = BackgroundItem;
            playBtn.NormalImage = playNull;
            playBtn.HoverImage = playNull;
        }
        private void InitializeComponent(){
			this.playBtn = new DSkin.DirectUI.DuiButton();
			this.text = new DSkin.DirectUI.DuiLabel();
			this.time = new DSkin.DirectUI.DuiLabel();
			// 
			// playBtn
			// 
			this.playBtn.AdaptImage = false;
			this.playBtn.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.playBtn.ForeColor = System.Drawing.Color.White;
			this.playBtn.HoverColor = System.Drawing.Color.Empty;
			this.playBtn.Location = new System.Drawing.Point(11, 5);
			this.playBtn.MouseEventBubble = false;
			this.playBtn.Name = "playBtn";
			this.playBtn.PressColor = System.Drawing.Color.Empty;
			this.playBtn.Size = new System.Drawing.Size(27, 26);
			this.playBtn.Text = "8888";
			this.playBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.playBtn.MouseClick += new System.EventHandler<DSkin.DirectUI.DuiMouseEventArgs>(this.playBtn_MouseClick);
			// 
			// text
			// 
			this.text.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.text.ForeColor = System.Drawing.Color.White;
			this.text.Location = new System.Drawing.Point(45, 11);
			this.text.Name = "text";
			this.text.Size = new System.Drawing.Size(140, 16);
			// 
			// time
			// 
			this.time.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.time.ForeColor = System.Drawing.Color.White;
			this.time.Location = new System.Drawing.Point(195, 10);
			this.time.Name = "time";
			this.time.Size = new System.Drawing.Size(40, 20);
			this.time.Text = "00:00";
			// 
			// ListItemTemplate
			// 
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.Controls.Add(this.playBtn);
			this.Controls.Add(this.text);
			this.Controls.Add(this.time);
			this.Size = new System.Drawing.Size(250, 35);
			this.MouseEnter += new System.EventHandler<System.Windows.Forms.MouseEventArgs>(this.control_MouseEnter);
			this.MouseLeave += new System.EventHandler(this.control_MouseLeave);
			this.MouseDoubleClick += new System.EventHandler<DSkin.DirectUI.DuiMouseEventArgs>(this.item_MouseDoubleClick);

        }
        private void ListItem_MouseClick(object sender, DuiMouseEventArgs e)
        {
        }
        protected override void OnIsSelectedChanged(EventArgs e)
        {
            base.OnIsSelectedChanged(e);
            // Playing and Pause win over selection, so selecting or deselecting the current track
            // does not hide its playing look; any other state follows IsSelected.
            if (ItemState != ItemStates.Playing && ItemState != ItemStates.Pause)
            {
                if (IsSelected)
                    ItemState = ItemStates.Selected;
                else
                    ItemState = ItemStates.Normal;
            }
        }
        public string FileName
        {
            get
            {
                return ListItem.FileName;
            }
            set
            {
                ListItem.FileName = value;
            }
        }
        public LYPlayer.ListItem ListItem
        {
            get
            {
                // The cast yields null when RowData is not a ListItem; in that case nothing is
                // cached and the next read tries again.
                if (listItem == null)
                    listItem = RowData as LYPlayer.ListItem;
                return listItem;
            }
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            text.Text = Eval("MusicName").ToString();
            Time = Eval("Time").ToString();
        }

        protected override void OnStartPaint(EventArgs e)
        {
            base.OnStartPaint(e);
            DSkinListBox box = this.DSkinListBox;
            if (box != null)
            {
                // Uses the one-based position padded to three digits. For example, the fifth row
                // has index 4 and shows "005".
                playBtn.Text = (box.Items.IndexOf(this) + 1).ToString("000");
                // A row counts as current when its file name, or its non-empty URL, equals the
                // player's file name, ignoring case. A Play state then gives Playing, and any
                // other player state gives Pause.
                if (ListItem.FileName.ToLower() == MainPlayer.Instance.MusicCore.FileName.ToLower() || (!string.IsNullOrEmpty(ListItem.Url) && ListItem.Url.ToLower() == MainPlayer.Instance.MusicCore.FileName.ToLower()))
                    ItemState = MainPlayer.Instance.MusicCore.PlayState == LYPlayer.Music.PlayStates.Play ? ItemStates.Playing : ItemStates.Pause;
                else if (IsSelected)
                    ItemState = ItemStates.Selected;
                else if (IsMouseEnter)
                    ItemState = ItemStates.Hover;
                else
                    ItemState = ItemStates.Normal;
            }
        }

        private void item_MouseDoubleClick(object sender, DuiMouseEventArgs e)
        {
            ((LYPlayer.ListItem)this.RowData).Play(true);
        }

        private void control_MouseLeave(object sender, EventArgs e)
        {
            // Only Hover reverts on leave, so Selected, Playing and Pause keep their look.
            if (ItemState == ItemStates.Hover)
                ItemState = ItemStates.Normal;
        }

        private void control_MouseEnter(object sender, MouseEventArgs e)
        {
            // Only a Normal row takes the hover look, so hovering does not override a selected or
            // playing row.
            if (ItemState == ItemStates.Normal)
                ItemState = ItemStates.Hover;
        }
        internal ItemStates ItemState
        {
            get { return itemState; }
            set
            {
                // Equal values return early, so repeated assignments on every paint do not
                // reassign images.
                if (itemState != value)
                {
                    itemState = value;
                    switch (itemState)
                    {
                        case ItemStates.Normal:
                            BackgroundImage = BackgroundItem;
                            playBtn.NormalImage = playNull;
                            playBtn.HoverImage = playNull;
                            playBtn.ForeColor = Color.White;
                            break;
                        case ItemStates.Hover:
                            BackgroundImage = BackgroundHover;
                            playBtn.NormalImage = play;
                            playBtn.HoverImage = playon;
                            // A transparent text colour hides the row number, so only the icon
                            // shows; Normal restores white text.
                            playBtn.ForeColor = Color.Transparent;
                            break;
                        case ItemStates.Selected:
                            BackgroundImage = BackgroundSelect;
                            playBtn.NormalImage = play;
                            playBtn.HoverImage = playon;
                            playBtn.ForeColor = Color.Transparent;
                            break;
                        case ItemStates.Playing:
                            BackgroundImage = BackgroundPlay;
                            playBtn.NormalImage = pause;
                            playBtn.HoverImage = pauseon;
                            playBtn.ForeColor = Color.Transparent;
                            break;
                        // Pause reuses the playing background but shows the play icon, so a paused
                        // current track stays highlighted.
                        case ItemStates.Pause:
                            BackgroundImage = BackgroundPlay;
                            playBtn.NormalImage = play;
                            playBtn.HoverImage = playon;
                            playBtn.ForeColor = Color.Transparent;
                            break;
                    }
                }
            }
        }
        public string Time
        {
            get
            {
                return this.time.Text;
            }
            set
            {
                this.time.Text = value;
            }
        }
        public string MusicName
        {
            get
            {
                return this.ListItem.MusicName;
            }
        }

        private void playBtn_MouseClick(object sender, DuiMouseEventArgs e)
        {
            // Reads the field, not the property. A playing row pauses; any other state calls
            // Play(false), whereas a double-click on the row calls Play(true).
            if (itemState == ItemStates.Playing)
                ((LYPlayer.ListItem)this.RowData).Pause();
            else
                ((LYPlayer.ListItem)this.RowData).Play(false);
        }
    }
}
