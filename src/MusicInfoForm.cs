using System.Drawing;
using DSkin.Forms;

namespace CoolBlack
{
    /// <summary>
    /// 鼠标划过列表项时显示的歌曲信息
    /// </summary>
    public class MusicInfoForm : DSkinForm
    {
        public MusicInfoForm()
        {
            InitializeComponent();
        }

        public string MusicName
        {
            get { return lblMusicName.Text; }
            set { lblMusicName.Text = value; }
        }

        public string Artist
        {
            get { return lblArtist.Text; }
            set { lblArtist.Text = value; }
        }

        public string Extension
        {
            get { return lblExtension.Text; }
            set { lblExtension.Text = value; }
        }

        public string FileSize
        {
            get { return lblFileSize.Text; }
            set { lblFileSize.Text = value; }
        }

        public Image Album
        {
            get { return duiAlbum.Image; }
            set { duiAlbum.Image = value; }
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.lblMusicName = new DSkin.Controls.DSkinLabel();
            this.lblArtist = new DSkin.Controls.DSkinLabel();
            this.lblExtension = new DSkin.Controls.DSkinLabel();
            this.lblFileSize = new DSkin.Controls.DSkinLabel();
            this.duiAlbum = new DSkin.DirectUI.DuiPictureBox();
            this.SuspendLayout();
            // 
            // lblMusicName
            // 
            this.lblMusicName.AutoEllipsis = true;
            this.lblMusicName.ForeColor = System.Drawing.Color.White;
            this.lblMusicName.Location = new System.Drawing.Point(110, 10);
            this.lblMusicName.Name = "lblMusicName";
            this.lblMusicName.Size = new System.Drawing.Size(135, 18);
            // 
            // lblArtist
            // 
            this.lblArtist.AutoEllipsis = true;
            this.lblArtist.ForeColor = System.Drawing.Color.White;
            this.lblArtist.Location = new System.Drawing.Point(110, 35);
            this.lblArtist.Name = "lblArtist";
            this.lblArtist.Size = new System.Drawing.Size(135, 18);
            // 
            // lblExtension
            // 
            this.lblExtension.ForeColor = System.Drawing.Color.White;
            this.lblExtension.Location = new System.Drawing.Point(110, 60);
            this.lblExtension.Name = "lblExtension";
            this.lblExtension.Size = new System.Drawing.Size(135, 18);
            // 
            // lblFileSize
            // 
            this.lblFileSize.ForeColor = System.Drawing.Color.White;
            this.lblFileSize.Location = new System.Drawing.Point(110, 85);
            this.lblFileSize.Name = "lblFileSize";
            this.lblFileSize.Size = new System.Drawing.Size(135, 18);
            // 
            // duiAlbum
            // 
            this.duiAlbum.Location = new System.Drawing.Point(5, 5);
            this.duiAlbum.Name = "duiAlbum";
            this.duiAlbum.Size = new System.Drawing.Size(100, 100);
            this.duiAlbum.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // MusicInfoForm
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(43)))), ((int)(((byte)(43)))));
            this.ClientSize = new System.Drawing.Size(250, 110);
            this.Controls.Add(this.lblMusicName);
            this.Controls.Add(this.lblArtist);
            this.Controls.Add(this.lblExtension);
            this.Controls.Add(this.lblFileSize);
            this.DUIControls.Add(this.duiAlbum);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MusicInfoForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.ResumeLayout(false);

        }

        #endregion

        private DSkin.Controls.DSkinLabel lblMusicName;
        private DSkin.Controls.DSkinLabel lblArtist;
        private DSkin.Controls.DSkinLabel lblExtension;
        private DSkin.Controls.DSkinLabel lblFileSize;
        private DSkin.DirectUI.DuiPictureBox duiAlbum;
    }
}
