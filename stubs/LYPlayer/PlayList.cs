// Stand-in for the host player (LYPlayer): play lists, their rows, a row's file details
// and the details window.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LYPlayer.Music;

namespace LYPlayer
{
    public enum PlayListTypes
    {
        Normal,
        PlayLater,
        DeskLyric
    }

    public class PlayList : List<ListItem>
    {
        public string Name { get; set; }

        public PlayListTypes PlayListType { get; set; }

        /// <summary>
        /// Writes all of the player's lists to its data folder.
        /// </summary>
        public void Save()
        {
            MainPlayer.Instance.SaveLists();
        }
    }

    public class ListItem
    {
        public ListItem(string musicName, string fileName, string title, string singer, string time, int count, PlayList list)
        {
            MusicName = musicName;
            FileName = fileName;
            Title = title;
            Singer = singer;
            Time = time;
            Count = count;
        }

        public string MusicName { get; private set; }

        public string FileName { get; set; }

        public string Title { get; private set; }

        public string Singer { get; private set; }

        /// <summary>
        /// Length as "mm:ss".
        /// </summary>
        public string Time { get; private set; }

        public int Count { get; private set; }

        /// <summary>
        /// Address of an online track; null for local files.
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// Read from the file on each call.
        /// </summary>
        public MusicInfo MusicInfo
        {
            get
            {
                return new MusicInfo(MainPlayer.GetAbsolutePath(FileName));
            }
        }

        /// <summary>
        /// true: from the start; false: resumes when this is the paused current track.
        /// </summary>
        public void Play(bool restart)
        {
            MainPlayer.Instance.Play(this, restart);
        }

        public void Pause()
        {
            MusicCore core = MainPlayer.Instance.MusicCore;
            if (string.Equals(core.FileName, MainPlayer.GetAbsolutePath(FileName), StringComparison.OrdinalIgnoreCase))
            {
                core.Pause();
            }
        }
    }

    public class MusicInfo
    {
        /// <summary>
        /// Title and Artist stay empty for a file that cannot be read as 16-bit PCM WAV.
        /// </summary>
        public MusicInfo(string fileName)
        {
            FileName = fileName;
            Extension = Path.GetExtension(fileName);
            FileSize = File.Exists(fileName) ? new FileInfo(fileName).Length : 0;
            WaveData wave = WaveData.Load(fileName);
            Title = wave == null ? "" : wave.Title;
            Artist = wave == null ? "" : wave.Artist;
            Length = wave == null ? "00:00" : MusicCore.FormatTime(wave.Seconds);
        }

        public string FileName { get; private set; }

        public string Title { get; private set; }

        public string Artist { get; private set; }

        public string Extension { get; private set; }

        /// <summary>
        /// Size in bytes.
        /// </summary>
        public long FileSize { get; private set; }

        /// <summary>
        /// Length as "mm:ss".
        /// </summary>
        public string Length { get; private set; }

        /// <summary>
        /// WAV files carry no album art.
        /// </summary>
        public Image AlbumArt { get; private set; }

        /// <summary>
        /// Opens the file's folder with the desktop's opener.
        /// </summary>
        public void SelectFile()
        {
            try
            {
                Process.Start(new ProcessStartInfo("xdg-open", "\"" + Path.GetDirectoryName(FileName) + "\"") { UseShellExecute = false });
            }
            catch (Win32Exception ex)
            {
                Console.Error.WriteLine("xdg-open: " + ex.Message);
            }
        }
    }

    public class MusicDetailsForm : Form
    {
        public MusicDetailsForm(MusicInfo info)
        {
            Text = "歌曲信息";
            ClientSize = new Size(420, 140);
            Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(8),
                Text = "路径：" + info.FileName + "\n"
                    + "标题：" + info.Title + "\n"
                    + "艺术家：" + info.Artist + "\n"
                    + "扩展名：" + info.Extension + "\n"
                    + "大小：" + info.FileSize + " 字节\n"
                    + "时长：" + info.Length
            });
        }
    }
}
