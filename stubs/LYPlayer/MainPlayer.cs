// Stand-in for the host player (LYPlayer): the player object handed to the skin — play lists
// kept in a data folder, track control, the host menu, and the online search, which cannot be had.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using LYPlayer.Music;

namespace LYPlayer
{
    public class MainPlayer
    {
        private const string ListsFile = "playlists.txt";
        private readonly string dataFolder;
        private ListItem current;
        private bool lyricVisible;

        /// <summary>
        /// Loads the lists saved in dataFolder, or makes one list per PlayListTypes value.
        /// </summary>
        public MainPlayer(string dataFolder)
        {
            Instance = this;
            this.dataFolder = Path.GetFullPath(dataFolder);
            Directory.CreateDirectory(this.dataFolder);
            MusicCore = new MusicCore();
            MusicCore.MediaEnded += (s, e) => NextTrack();
            MusicLists = new List<PlayList>();
            SearchedKeywords = new List<string>();
            string file = Path.Combine(this.dataFolder, ListsFile);
            if (File.Exists(file))
            {
                LoadLists(file);
            }
            else
            {
                MusicLists.Add(new PlayList { Name = "默认列表", PlayListType = PlayListTypes.Normal });
                MusicLists.Add(new PlayList { Name = "稍后播放", PlayListType = PlayListTypes.PlayLater });
                MusicLists.Add(new PlayList { Name = "桌面歌词", PlayListType = PlayListTypes.DeskLyric });
                SaveLists();
            }
            CurrentList = MusicLists[0];
            MainContextMenuStrip = BuildMenu();
        }

        public static MainPlayer Instance { get; private set; }

        public static string FilterString = "*.wav;*.mp3";

        public static event EventHandler Exiting;

        public event EventHandler MusicFilesAddEnd;

        public event EventHandler LyricVisibleChanged;

        public event EventHandler ListAdded;

        public event EventHandler ListRemoved;

        public event EventHandler ListIdChanged;

        public event EventHandler ListCleared;

        public MusicCore MusicCore { get; private set; }

        public List<PlayList> MusicLists { get; private set; }

        public PlayList CurrentList { get; set; }

        public ContextMenuStrip MainContextMenuStrip { get; private set; }

        /// <summary>
        /// Keywords given to SearchMusicOnline, oldest first.
        /// </summary>
        public List<string> SearchedKeywords { get; private set; }

        public string Title
        {
            get
            {
                return current != null ? current.MusicName : "灵音播放器";
            }
        }

        public bool LyricVisible
        {
            get
            {
                return lyricVisible;
            }
            set
            {
                if (lyricVisible != value)
                {
                    lyricVisible = value;
                    LyricVisibleChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public bool EQFormVisible { get; set; }

        /// <summary>
        /// Rooted: the full path; otherwise relative to the data folder.
        /// </summary>
        public static string GetAbsolutePath(string path)
        {
            return Path.IsPathRooted(path) ? Path.GetFullPath(path) : Path.GetFullPath(Path.Combine(Instance.dataFolder, path));
        }

        /// <summary>
        /// Reads each file's tags and length into a row of list (null: the current list).
        /// </summary>
        public void AddMusicFiles(string[] files, PlayList list)
        {
            list = list ?? CurrentList;
            foreach (string file in files)
            {
                string path = GetAbsolutePath(file);
                WaveData wave = WaveData.Load(path);
                string title = wave == null ? Path.GetFileNameWithoutExtension(path) : wave.Title;
                string artist = wave == null ? "" : wave.Artist;
                string name = artist == "" ? title : artist + " - " + title;
                string time = wave == null ? "00:00" : MusicCore.FormatTime(wave.Seconds);
                list.Add(new ListItem(name, path, title, artist, time, 0, list));
            }
            list.Save();
            MusicFilesAddEnd?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Adds the file to the current list when it is not there, then plays it.
        /// </summary>
        public void OpenFile(string path)
        {
            string full = GetAbsolutePath(path);
            ListItem item = CurrentList.FirstOrDefault(a => string.Equals(GetAbsolutePath(a.FileName), full, StringComparison.OrdinalIgnoreCase));
            if (item == null)
            {
                AddMusicFiles(new[] { full }, CurrentList);
                item = CurrentList[CurrentList.Count - 1];
            }
            item.Play(true);
        }

        internal void Play(ListItem item, bool restart)
        {
            string path = GetAbsolutePath(item.FileName);
            if (!restart && MusicCore.PlayState == PlayStates.Pause && string.Equals(MusicCore.FileName, path, StringComparison.OrdinalIgnoreCase))
            {
                current = item;
                MusicCore.Play();
                return;
            }
            current = item;
            if (MusicCore.Open(path))
            {
                MusicCore.Play();
            }
        }

        /// <summary>
        /// Stopped: plays the current row, or the first; otherwise pauses or resumes.
        /// </summary>
        public void PlayOrPause()
        {
            if (MusicCore.PlayState == PlayStates.Play)
            {
                MusicCore.Pause();
            }
            else if (MusicCore.PlayState == PlayStates.Pause)
            {
                MusicCore.Play();
            }
            else if (CurrentList.Count > 0)
            {
                Play(CurrentList.Contains(current) ? current : CurrentList[0], true);
            }
        }

        public void NextTrack()
        {
            if (CurrentList.Count > 0)
            {
                int i = CurrentList.IndexOf(current);
                Play(CurrentList[(i + 1) % CurrentList.Count], true);
            }
        }

        public void PreviousTrack()
        {
            if (CurrentList.Count > 0)
            {
                int i = CurrentList.IndexOf(current);
                Play(CurrentList[i <= 0 ? CurrentList.Count - 1 : i - 1], true);
            }
        }

        /// <summary>
        /// The music service cannot be had: the keyword goes to standard output and is kept.
        /// </summary>
        public void SearchMusicOnline(string keyword)
        {
            Console.WriteLine("SearchMusicOnline: " + keyword);
            SearchedKeywords.Add(keyword);
        }

        /// <summary>
        /// Windows taskbar buttons; nothing to do on X11.
        /// </summary>
        public void InitializeTaskbar(IntPtr handle)
        {
        }

        /// <summary>
        /// Windows hotkey and taskbar messages; nothing to do on X11.
        /// </summary>
        public void DispatchMessage(ref Message m)
        {
        }

        /// <summary>
        /// One file: "list\ttype\tname" starts a list, each
        /// "item\tmusicName\tfileName\ttitle\tsinger\ttime\tcount" line is a row of it.
        /// </summary>
        internal void SaveLists()
        {
            StringBuilder text = new StringBuilder();
            foreach (PlayList list in MusicLists)
            {
                text.Append("list\t" + list.PlayListType + "\t" + list.Name + "\n");
                foreach (ListItem a in list)
                {
                    text.Append(string.Join("\t", "item", a.MusicName, a.FileName, a.Title, a.Singer, a.Time, a.Count) + "\n");
                }
            }
            File.WriteAllText(Path.Combine(dataFolder, ListsFile), text.ToString());
        }

        private void LoadLists(string file)
        {
            PlayList list = null;
            foreach (string line in File.ReadAllLines(file))
            {
                string[] f = line.Split('\t');
                if (f[0] == "list")
                {
                    list = new PlayList { PlayListType = (PlayListTypes)Enum.Parse(typeof(PlayListTypes), f[1]), Name = f[2] };
                    MusicLists.Add(list);
                }
                else if (f[0] == "item")
                {
                    list.Add(new ListItem(f[1], f[2], f[3], f[4], f[5], f[6].ToInt(), list));
                }
            }
        }

        /// <summary>
        /// Items 12 and 13 are left for the skin to insert two of its own before the separator.
        /// </summary>
        private ContextMenuStrip BuildMenu()
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add("播放/暂停", null, (s, e) => PlayOrPause());
            menu.Items.Add("停止", null, (s, e) => MusicCore.Stop(false));
            menu.Items.Add("上一首", null, (s, e) => PreviousTrack());
            menu.Items.Add("下一首", null, (s, e) => NextTrack());
            menu.Items.Add(new ToolStripSeparator());
            menu.Items.Add("新建列表", null, (s, e) => AddList());
            menu.Items.Add("删除列表", null, (s, e) => RemoveCurrentList());
            ToolStripMenuItem switchList = new ToolStripMenuItem("切换列表");
            switchList.DropDownOpening += (s, e) => FillSwitchMenu(switchList);
            FillSwitchMenu(switchList);
            menu.Items.Add(switchList);
            menu.Items.Add("清空列表", null, (s, e) =>
            {
                CurrentList.Clear();
                SaveLists();
                ListCleared?.Invoke(this, EventArgs.Empty);
            });
            menu.Items.Add(new ToolStripSeparator());
            menu.Items.Add("登录", null, (s, e) => MemberManager.SignIn(Environment.UserName, new Bitmap(50, 50)));
            menu.Items.Add("注销", null, (s, e) => MemberManager.SignOut());
            menu.Items.Add(new ToolStripSeparator());
            menu.Items.Add("退出", null, (s, e) => Exit());
            return menu;
        }

        private void AddList()
        {
            MusicLists.Add(new PlayList { Name = "新建列表" + MusicLists.Count, PlayListType = PlayListTypes.Normal });
            SaveLists();
            ListAdded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Only an ordinary list, and never the last ordinary one.
        /// </summary>
        private void RemoveCurrentList()
        {
            if (CurrentList.PlayListType == PlayListTypes.Normal && MusicLists.Count(a => a.PlayListType == PlayListTypes.Normal) > 1)
            {
                MusicLists.Remove(CurrentList);
                CurrentList = MusicLists[0];
                SaveLists();
                ListRemoved?.Invoke(this, EventArgs.Empty);
                ListIdChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void FillSwitchMenu(ToolStripMenuItem menu)
        {
            menu.DropDownItems.Clear();
            foreach (PlayList list in MusicLists)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(list.Name) { Checked = list == CurrentList };
                item.Click += (s, e) =>
                {
                    CurrentList = list;
                    ListIdChanged?.Invoke(this, EventArgs.Empty);
                };
                menu.DropDownItems.Add(item);
            }
        }

        /// <summary>
        /// Raises Exiting, then closes every open skin window.
        /// </summary>
        private void Exit()
        {
            Exiting?.Invoke(this, EventArgs.Empty);
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(a => a is IMainUI).ToList())
            {
                form.Close();
            }
        }
    }
}
