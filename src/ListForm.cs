/*
 * Shows the current play list in a skinned side window and keeps it in step with the player by
 * rebinding whenever the player raises its list events. The constructor subscribes to those events
 * and OnClosed unsubscribes them. Items can be reordered by dragging. Mouse down records a
 * position, an item's mouse move starts the drag, the list's mouse move tracks an insertion index,
 * and mouse up moves the items and writes the new order back to the player's list. A context menu
 * covers delete, sort, locate, details and copying to other lists. A search box filters the list
 * by name or hands the text to an online search, depending on the mode.
 */
using DSkin.Common;
using DSkin.Controls;
using DSkin.DirectUI;
using DSkin.Forms;
using LYPlayer;
using LYPlayer.Music;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace CoolBlack
{
    public partial class ListForm : DSkinForm
    {
        /// <summary>
        /// 首次启动显示
        /// </summary>
        private bool isFirst = true;
        /// <summary>
        /// 主界面
        /// </summary>
        private MainUI main;
        /// <summary>
        /// 查看歌曲信息的窗口
        /// </summary>
        private MusicInfoForm mInfo = new MusicInfoForm();
        /// <summary>
        /// 默认专辑图片
        /// </summary>
        private static System.Drawing.Image DefaultAlbum = Properties.Resources.album;
        /// <summary>
        /// 支持的文件扩展名
        /// </summary>
        private string[] exs;
        /// <summary>
        /// 是否按下鼠标
        /// </summary>
        private bool isMouseDown = false;
        /// <summary>
        /// 正在移动
        /// </summary>
        private bool startMove = false;
        /// <summary>
        /// 移动时的界面
        /// </summary>
        private DragIconForm dif;
        /// <summary>
        /// 移动歌曲时鼠标位置
        /// </summary>
        private int oldTop;
        /// <summary>
        /// 翻转排序
        /// </summary>
        private bool reverse = false;
        /// <summary>
        /// The net and local images double as the search-mode flag: other handlers compare
        /// searchModeButton.NormalImage to these fields by reference, so the button must always be
        /// given one of these two instances.
        /// </summary>
        private System.Drawing.Image net = Properties.Resources.net;
        private System.Drawing.Image local = Properties.Resources.local;
        /// <summary>
        /// 选中项
        /// </summary>
        private DuiBaseControl[] selectedItems = null;
        /// <summary>
        /// 插入的索引
        /// </summary>
        private int insertIndex = -1;

        /// <summary>
        /// 初始化窗口
        /// </summary>
        /// <param name="main">窗口核心</param>
        public ListForm(MainUI main)
        {
            // main must be set before UpdateList below, which reads main.MainPlayer.
            this.main = main;
            InitializeComponent();
            playList.ItemAdded += PlayList_ItemAdded;
            playList.ItemRemoved += PlayList_ItemRemoved;
            // Sets the scroll bar's alpha to 0 while keeping its RGB, so the bar stays hidden
            // until playList_MouseEnter fades it in.
            playList.InnerScrollBar.ScrollBarNormalColor = Color.FromArgb(0x00, playList.InnerScrollBar.ScrollBarNormalColor);
            playList.InnerScrollBar.BackColor = Color.Transparent;
            playList.InnerScrollBar.ShowArrow = false;
            playList.InnerScrollBar.Fillet = true;
            //设置滚动条模板
            playList.Template = typeof(ListItemTemplate);
            // Runs while isFirst is still true, so the first binding never triggers the grow
            // animation in UpdateList.
            UpdateList();
            isFirst = false;
            // Each of these subscriptions is removed again in OnClosed.
            main.MainPlayer.MusicCore.StateChanged += MusicCore_StateChanged;
            main.MainPlayer.MusicFilesAddEnd += MusicKernel_MusicFilesAddEnd;
            main.MainPlayer.ListCleared += MusicKernel_ListCleared;
            main.MainPlayer.ListIdChanged += MusicKernel_ListIdChanged;
            main.MainPlayer.ListAdded += MainPlayer_ListAdded;
            main.MainPlayer.ListRemoved += MainPlayer_ListRemoved;
        }

        /// <summary>
        /// Adding or removing a list changes the targets of the "add to" menu, so the menu is
        /// rebuilt.
        /// </summary>
        private void MainPlayer_ListRemoved(object sender, EventArgs e)
        {
            IniList();
        }

        private void MainPlayer_ListAdded(object sender, EventArgs e)
        {
            IniList();
        }

        /// <summary>
        /// 初始化要添加到列表右键菜单
        /// </summary>
        private void IniList()
        {
            // The submenu is rebuilt from scratch each time, so entries for removed lists
            // disappear and no list appears twice.
            添加到ToolStripMenuItem.DropDownItems.Clear();

            foreach (var item in main.MainPlayer.MusicLists)
            {
                // Desk-lyric and play-later lists are never offered as copy targets.
                if (item.PlayListType == PlayListTypes.DeskLyric || item.PlayListType == PlayListTypes.PlayLater)
                {
                    continue;
                }
                ToolStripMenuItem tsi = 添加到ToolStripMenuItem.DropDownItems.Add(item.Name) as ToolStripMenuItem;
                // The Tag holds the target PlayList. Both the MouseDown handler below and
                // 添加到ToolStripMenuItem_DropDownOpening read it back.
                tsi.Tag = item;
                tsi.MouseDown += (s, e) =>
                {
                    ToolStripMenuItem b = s as ToolStripMenuItem;
                    PlayList list = b.Tag as PlayList;
                    var selected = playList.SelectedItems;
                    for (int i = 0; i < selected.Length; i++)
                    {
                        ListItemTemplate it = selected[i] as ListItemTemplate;
                        // A song is skipped when the target already holds an entry with the same
                        // MusicName. For each other song, a new ListItem is built with the target
                        // list as its owner instead of reusing the displayed item.
                        if (list.FirstOrDefault(a =>
                        a.MusicName == it.ListItem.MusicName) == null)
                        {
                            list.Add(new ListItem(it.ListItem.MusicName,
                                                        it.ListItem.FileName,
                                                        it.ListItem.Title,
                                                        it.ListItem.Singer,
                                                        it.ListItem.Time,
                                                        it.ListItem.Count, list));
                        }
                    }
                    // Saves once after every copy has been made, even when all of the songs were
                    // skipped as duplicates.
                    list.Save();
                    DSkinMessageBox.Show("已将歌曲添加添加到 " + list.Name);
                };
            }
        }

        private void MainPlayer_MusicDownloaded(object sender, EventArgs e)
        {
            UpdateList();
        }

        /// <summary>
        /// 加载窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListForm_Load(object sender, EventArgs e)
        {
            // A filter like "*.mp3;*.flac" becomes ".mp3" and ".flac" after the split and
            // TrimStart. CanAdd and ListForm_DragEnter then match these entries with EndsWith
            // against a lowercased extension.
            exs = MainPlayer.FilterString.Split(';');
            for (int i = 0; i < exs.Length; i++)
            {
                exs[i] = exs[i].TrimStart('*');
            }
            // Starts in list-search mode. From here on the image reference is the mode flag.
            searchModeButton.NormalImage = local;
            IniList();
        }

        private void UpdateList()
        {
            // With no list, or an empty one, a throwaway list holding a single "空列表" placeholder
            // is bound instead. Its empty file name is what makes Control_MouseEnter hide the info
            // window.
            if (main.MainPlayer.CurrentList == null || main.MainPlayer.CurrentList.Count == 0)
            {
                var playList = new PlayList();
                playList.Add(new ListItem("空列表", "", "", "", "^_^", 0, playList));
                this.playList.DataSource = playList;
            }
            else
            {
                // ContentLength is captured before rebinding so the growth of the content can be
                // measured afterwards.
                int height = this.playList.ContentLength;
                // A new list object is assigned as DataSource. If the same object is already
                // bound, DataBind refreshes it instead.
                if (this.playList.DataSource != main.MainPlayer.CurrentList)
                {
                    this.playList.DataSource = main.MainPlayer.CurrentList;
                }
                else
                {
                    this.playList.DataBind();
                }
                var dx = this.playList.ContentLength - height;
                // The window grows only when the content grew, the previous content was shorter
                // than 200 and this is not the constructor's call. The growth is capped at 200.
                // For example, going from 120 to 300 adds 180 to Height, while going from 120 to
                // 500 adds 200.
                if (dx > 0 && height < 200 && !isFirst)
                {
                    int ht = dx > 200 ? 200 : dx;
                    this.DoEffect(Height, Height + ht, 200, nameof(Height), r => { });
                }
            }
            // Caps the window at the full content height plus the drag bar, the search bar and 2,
            // so the user cannot drag it taller than the list.
            MaximumSize = new Size(264, playList.ContentLength + layeredDragBar1.Height + dSkinPictureBox1.Height + 2);
            // Deleting from the list is offered only when a list exists and it is not the
            // desk-lyric list.
            删除选中ToolStripMenuItem.Visible = LYPlayer.MainPlayer.Instance.CurrentList != null && LYPlayer.MainPlayer.Instance.CurrentList.PlayListType != PlayListTypes.DeskLyric;
        }

        private void MusicKernel_ListIdChanged(object sender, EventArgs e)
        {
            UpdateList();
        }

        private void MusicKernel_ListCleared(object sender, EventArgs e)
        {
            UpdateList();
        }

        private void MusicKernel_MusicFilesAddEnd(object sender, EventArgs e)
        {
            UpdateList();
            // Value is the scroll fraction (0 at top, 1 at bottom), so newly appended songs scroll
            // into view.
            playList.Value = 1;
        }

        /// <summary>
        /// Unsubscribes from the player's events, so a closed form no longer receives them.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            main.MainPlayer.ListCleared -= MusicKernel_ListCleared;
            main.MainPlayer.ListIdChanged -= MusicKernel_ListIdChanged;
            main.MainPlayer.MusicCore.StateChanged -= MusicCore_StateChanged;
            main.MainPlayer.MusicFilesAddEnd -= MusicKernel_MusicFilesAddEnd;
            main.MainPlayer.ListAdded -= MainPlayer_ListAdded;
            main.MainPlayer.ListRemoved -= MainPlayer_ListRemoved;
        }

        private void MusicCore_StateChanged(object sender, MusicEventArgs e)
        {
            // BeginInvoke needs a live window handle, so events that arrive before creation or
            // after disposal are dropped. The actual repaint is posted to the UI thread.
            if (IsHandleCreated && !IsDisposed)
            {
                BeginInvoke(new Action(() =>
                 {
                     Invalidate();
                 }));
            }
        }

        /// <summary>
        /// 列表的子项添加事件
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void PlayList_ItemAdded(object sender, DuiControlEventArgs e)
        {
            // Item controls are created by the list's template. These per-item handlers drive the
            // hover info window and the drag start.
            e.Control.MouseEnter += Control_MouseEnter;
            e.Control.MouseDown += Control_MouseDown;
            e.Control.MouseUp += Control_MouseUp;
            e.Control.MouseMove += Control_MouseMove;
        }

        /// <summary>
        /// Handles the ItemRemoved event of the playList control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DuiControlEventArgs"/> instance containing the event data.</param>
        private void PlayList_ItemRemoved(object sender, DuiControlEventArgs e)
        {
            // Detaching here keeps a removed item from still running these handlers.
            e.Control.MouseEnter -= Control_MouseEnter;
            e.Control.MouseDown -= Control_MouseDown;
            e.Control.MouseUp -= Control_MouseUp;
            e.Control.MouseMove -= Control_MouseMove;
        }

        /// <summary>
        /// 移动
        /// </summary>
        private void Control_MouseMove(object sender, DuiMouseEventArgs e)
        {
            var cur = sender as DuiBaseControl;

            // A drag starts only when the button is down, the pointer has moved more than 5 pixels
            // vertically from where it was pressed, the item under it is selected and the current
            // list is non-empty.
            if (isMouseDown && Math.Abs(e.Y - oldTop) > 5 && cur.IsSelected && LYPlayer.MainPlayer.Instance.CurrentList != null && LYPlayer.MainPlayer.Instance.CurrentList.Count > 0)
            {
                // The cursor is clipped to the list's screen rectangle for the whole drag.
                // Control_MouseUp releases it.
                Cursor.Clip = new Rectangle(playList.PointToScreen(new Point()), playList.Size);
                startMove = true;
                arrow.Visible = true;
            }
        }

        /// <summary>
        /// 点下
        /// </summary>
        private void Control_MouseDown(object sender, DuiMouseEventArgs e)
        {
            // oldTop is the reference point for the 5-pixel threshold in Control_MouseMove.
            oldTop = e.Y;
            isMouseDown = true;
        }

        /// <summary>
        /// 弹起
        /// </summary>
        private void Control_MouseUp(object sender, DuiMouseEventArgs e)
        {
            // Clears the drag state first, so it is reset even when no reorder happens.
            Cursor.Clip = Rectangle.Empty;
            startMove = false;
            isMouseDown = false;
            if (dif != null)
            {
                dif.Dispose();
                dif = null;
            }
            // insertIndex is above -1 only after playList_MouseMove has tracked a drag position.
            if (insertIndex > -1)
            {
                ListItemTemplate anchor = null;
                var items = selectedItems;
                if (insertIndex < playList.Items.Count)
                {
                    // The anchor is the first item at or after insertIndex that is not being
                    // dragged. If every item from insertIndex onward is dragged, no anchor is
                    // found and the order stays as it was.
                    for (int i = insertIndex; i >= 0 && i < playList.Items.Count; i++)
                    {
                        if (items.Where(a => a == playList.Items[i]).FirstOrDefault() == null)
                        {
                            anchor = playList.Items[i] as ListItemTemplate;
                            break;
                        }
                    }
                    if (anchor != null)
                    {
                        foreach (var item in items)
                        {
                            playList.Items.Remove(item);
                        }
                        // The anchor's index is read only after the dragged items have been
                        // removed. The dragged items then go in front of it in their original
                        // order. For example, with A B C D E, dragging A and B to index 4 gives
                        // anchor E: removing A and B leaves C D E, E sits at 2, and the result is
                        // C D A B E.
                        int insertAt = playList.Items.IndexOf(anchor);
                        foreach (var item in items)
                        {
                            playList.Items.Insert(insertAt++, item);
                        }
                    }
                }
                else //insertIndex == playList.Items.Count
                {
                    // Dropping below the last midpoint appends the dragged items to the end.
                    foreach (var item in items)
                    {
                        playList.Items.Remove(item);
                    }
                    playList.Items.AddRange(items);
                }
                insertIndex = -1;
                selectedItems = new DuiBaseControl[] { };
                // The player's list is rebuilt from the on-screen order and saved. This is how a
                // drag reorder reaches the stored list.
                LYPlayer.MainPlayer.Instance.CurrentList.Clear();
                LYPlayer.MainPlayer.Instance.CurrentList.AddRange(playList.Items.Select(a => a as ListItemTemplate).Select(a => a.ListItem).ToArray());
                LYPlayer.MainPlayer.Instance.CurrentList.Save();
            }
            arrow.Visible = false;
        }

        /// <summary>
        /// 鼠标划过
        /// </summary>
        private void Control_MouseEnter(object sender, MouseEventArgs e)
        {
            // Every list item is assumed to be a ListItemTemplate, as set through
            // playList.Template in the constructor.
            ListItemTemplate tl = sender as ListItemTemplate;
            if (string.IsNullOrEmpty(tl.FileName))
            {
                mInfo.Hide();
                return;
            }

            var p = tl.LocationToScreen;
            // The info window goes to the right of the item when there is no room for it on the
            // left (screen X smaller than its width). Otherwise it goes to the left.
            if (p.X < mInfo.Width)
            {
                p.Offset(mInfo.Width, 0);
            }
            else
            {
                p.Offset(-mInfo.Width, 0);
            }


            mInfo.Location = p;
            mInfo.Show();
            var v = ((ListItem)tl.RowData).MusicInfo;
            // An empty title is taken to mean the file could not be read, and a fixed message is
            // shown in its place.
            mInfo.MusicName = string.IsNullOrEmpty(v.Title) ? "文件无效，无法播放" : v.Title;
            mInfo.Artist = v.Artist;
            mInfo.Extension = v.Extension;
            mInfo.FileSize = CountSize(v.FileSize);
            // Songs without embedded album art show the shared default image.
            if (v.AlbumArt != null)
                mInfo.Album = v.AlbumArt;
            else
                mInfo.Album = DefaultAlbum;
        }

        /// <summary>
        /// 计算文件大小函数(保留两位小数),size为字节大小
        /// </summary>
        public static string CountSize(long size)
        {
            // The thresholds are powers of 1024: 1048576 is 1024² and 1073741824 is 1024³. For
            // example, 500 gives "500.00 Byte" and 1536 gives "1.50 K". Negative sizes fall into
            // the first branch.
            string m_strSize = "";
            if (size < 1024.00)
                m_strSize = size.ToString("F2") + " Byte";
            else if (size >= 1024.00 && size < 1048576)
                m_strSize = (size / 1024.00).ToString("F2") + " K";
            else if (size >= 1048576 && size < 1073741824)
                m_strSize = (size / 1024.00 / 1024.00).ToString("F2") + " M";
            else if (size >= 1073741824)
                m_strSize = (size / 1024.00 / 1024.00 / 1024.00).ToString("F2") + " G";
            return m_strSize;
        }

        private void playList_MouseLeave(object sender, EventArgs e)
        {
            mInfo.Hide();
            // Fades the scroll bar out by 4 alpha per DoEffect step, starting from its current
            // alpha. It stops once the alpha reaches 4 or below, or when the pointer comes back
            // over the list.
            int start = playList.InnerScrollBar.ScrollBarNormalColor.A;
            DoEffect(() =>
            {
                if (start > 4 && !playList.InnerDuiControl.IsMouseEnter)
                {
                    start -= 4;
                    playList.InnerScrollBar.ScrollBarNormalColor = Color.FromArgb(start, playList.InnerScrollBar.ScrollBarNormalColor);
                    return true;
                }
                return false;
            });
        }

        private void playList_MouseEnter(object sender, EventArgs e)
        {
            // This is the counterpart fade-in: +5 alpha per step up to 250, stopping if the
            // pointer leaves again.
            int start = playList.InnerScrollBar.ScrollBarNormalColor.A;
            DoEffect(() =>
            {
                if (start < 250 && playList.InnerDuiControl.IsMouseEnter)
                {
                    start += 5;
                    playList.InnerScrollBar.ScrollBarNormalColor = Color.FromArgb(start, playList.InnerScrollBar.ScrollBarNormalColor);
                    return true;
                }
                return false;
            });
        }

        /// <summary>
        /// 删除选中歌曲
        /// </summary>
        private void 删除选中ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only the entries are removed from the current list. The files on disk are left
            // alone.
            if (playList.SelectedItems.Length != 0)
            {
                var res = DSkinMessageBox.Show("是否删除选中的歌曲？不删除文件", "删除歌曲", MessageBoxButtons.YesNo);
                if (res == DialogResult.Yes)
                {
                    foreach (ListItemTemplate item in playList.SelectedItems)
                    {
                        main.MainPlayer.CurrentList.Remove(item.RowData as ListItem);
                    }
                    main.MainPlayer.CurrentList.Save();
                    UpdateList();
                }
            }
        }

        /// <summary>
        /// 歌曲详细信息
        /// </summary>
        private void 歌曲信息ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (playList.SelectedItem != null)
            {
                // The details form is opened only for files that still exist. Otherwise a message
                // is shown.
                if (File.Exists(((ListItemTemplate)playList.SelectedItem).FileName))
                {
                    MusicDetailsForm fm = new MusicDetailsForm((((ListItem)((ListItemTemplate)playList.SelectedItem).RowData).MusicInfo));
                    fm.TopMost = true;
                    fm.Show();
                }
                else
                {
                    DSkinMessageBox.Show("文件不存在！");
                }
            }
        }

        /// <summary>
        /// 文件位置
        /// </summary>
        private void 文件位置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (playList.SelectedItem != null)
            {
                ((ListItem)((ListItemTemplate)playList.SelectedItem).RowData).MusicInfo.SelectFile();
            }
        }

        /// <summary>
        /// 文件名排序
        /// </summary>
        private void 文件名ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The reverse flag is shared by all four sort items and flips after every sort, so
            // clicks alternate ascending and descending even across different columns.
            main.MainPlayer.CurrentList.Sort((a, b) => Reverse(a.FileName.CompareTo(b.FileName)));
            UpdateList();
            reverse = !reverse;
        }

        /// <summary>
        /// 标题排序
        /// </summary>
        private void 标题ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            main.MainPlayer.CurrentList.Sort((a, b) => Reverse(a.Title.CompareTo(b.Title)));
            UpdateList();
            reverse = !reverse;
        }

        /// <summary>
        /// 歌手排序
        /// </summary>
        private void 歌手ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            main.MainPlayer.CurrentList.Sort((a, b) => Reverse(a.Singer.CompareTo(b.Singer)));
            UpdateList();
            reverse = !reverse;
        }

        /// <summary>
        /// 时长排序
        /// </summary>
        private void 时长ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            main.MainPlayer.CurrentList.Sort((a, b) => Reverse(a.Time.CompareTo(b.Time)));
            UpdateList();
            reverse = !reverse;
        }

        /// <summary>
        /// 管理是否反转返回值
        /// </summary>
        /// <param name="i">返回值</param>
        /// <returns></returns>
        private int Reverse(int i)
        {
            // When reverse is set, only the sign of i is flipped and the result is normalised to
            // -1, 0 or 1. Otherwise i is returned as is.
            if (reverse)
            {
                if (i > 0)
                {
                    return -1;
                }
                else if (i < 0)
                {
                    return 1;
                }
                return 0;
            }
            return i;
        }
        /// <summary>
        /// 删除文件
        /// </summary>
        private void 删除文件ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (playList.SelectedItems.Length != 0)
            {
                var res = DSkinMessageBox.Show("是否删除选中的歌曲文件？不可恢复！", "删除文件", MessageBoxButtons.YesNo);
                if (res == DialogResult.Yes)
                {
                    foreach (ListItemTemplate item in playList.SelectedItems)
                    {
                        // If the file is the one playing, playback is stopped first
                        // (case-insensitive path match) before the entry is removed and the file
                        // deleted.
                        if (main.MainPlayer.MusicCore.FileName.ToLower() == item.FileName.ToLower())
                        {
                            main.MainPlayer.MusicCore.Stop(true);
                        }
                        main.MainPlayer.CurrentList.Remove(item.RowData as ListItem);
                        try
                        {
                            // Deletion errors are swallowed, so the entry is still dropped from
                            // the list even when the file stays on disk.
                            File.Delete(item.FileName);
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                    main.MainPlayer.CurrentList.Save();
                    UpdateList();
                }
            }
        }

        /// <summary>
        /// 拖放进入
        /// </summary>
        private void ListForm_DragEnter(object sender, DragEventArgs e)
        {
            // Returning without setting Effect leaves the drop refused, so ListForm_DragDrop never
            // runs for the play-later list.
            if (LYPlayer.MainPlayer.Instance.CurrentList.PlayListType == PlayListTypes.PlayLater) return; //不允许将文件添加到待播歌曲列表
            string[] paths = (string[])e.Data.GetData(DataFormats.FileDrop);
            if (paths != null)
            {
                foreach (string path in paths)
                {
                    var fileInfo = new FileInfo(path);
                    // The drop is accepted as soon as any path has a supported extension or is an
                    // existing directory without an extension.
                    if (exs.FirstOrDefault(a => fileInfo.Extension.ToLower().EndsWith(a)) != null ||
                        (!Path.HasExtension(path) && Directory.Exists(path)))
                    {
                        e.Effect = DragDropEffects.Copy;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 拖放
        /// </summary>
        private void ListForm_DragDrop(object sender, DragEventArgs e)
        {
            // Turns dropped paths into a de-duplicated list of supported files.
            string[] paths = (string[])e.Data.GetData(DataFormats.FileDrop);
            if (paths != null)
            {
                List<string> files = new List<string>();
                foreach (string path in paths)
                {
                    if (CanAdd(path))
                    {
                        files.Add(path);
                        continue;
                    }
                    if (!Path.HasExtension(path) && Directory.Exists(path))
                    {
                        // Directory.GetFiles without a search option lists only the folder's top
                        // level. Subfolders are not searched.
                        var fileList = Directory.GetFiles(path);
                        foreach (var file in fileList)
                        {
                            if (CanAdd(file))
                                files.Add(file);
                        }
                    }
                }
                if (files.Count > 0)
                {
                    // Adds the songs through the player, then scrolls to the bottom where they are
                    // expected to appear.
                    MainPlayer.Instance.AddMusicFiles(files.ToArray(), null);
                    playList.Value = 1;
                }
            }
        }

        private bool CanAdd(string fileName)
        {
            var extension = new FileInfo(fileName).Extension.ToLower();
            // A path qualifies when its lowercased extension ends with one of exs and no entry in
            // the current list resolves to the same absolute path, compared case-insensitively.
            if (exs.FirstOrDefault(a => extension.EndsWith(a)) != null &&
                MainPlayer.Instance.CurrentList.FirstOrDefault(a =>
                MainPlayer.GetAbsolutePath(a.FileName).ToLower() ==
                   MainPlayer.GetAbsolutePath(fileName).ToLower()) == null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 定位歌曲
        /// </summary>
        private void 歌曲定位ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Finds the displayed item whose file name or URL matches the playing file,
            // case-insensitively, and keeps its position.
            var v = playList.Items.Select((a, i) => new Pair<ListItemTemplate, int>(a as ListItemTemplate, i)).FirstOrDefault(a =>
              a.Item.FileName.ToLower() == MainPlayer.Instance.MusicCore.FileName.ToLower() ||
              (!string.IsNullOrEmpty(a.Item.ListItem.Url) && a.Item.ListItem.Url.ToLower() == MainPlayer.Instance.MusicCore.FileName.ToLower())
           );
            if (v != null)
            {
                // The index is turned into a scroll fraction. For example, index 5 in 11 items
                // gives 5/10 = 0.5. A single item gives 0, which avoids dividing by zero.
                playList.Value = playList.Items.Count > 1 ? ((double)v.Index) / (playList.Items.Count - 1) : 0;
            }
        }

        private void searchModeButton_MouseDown(object sender, DuiMouseEventArgs e)
        {
            // Switching to online mode shows every item, because the text now feeds the online
            // search instead of the filter.
            if (searchModeButton.NormalImage == local)
            {
                searchModeButton.NormalImage = net;
                searchModeButton.HoverImage = net;
                searchModeButton.PressedImage = net;
                searchModeButton.ToolTip = "点击切换为列表搜索";
                dSkinPictureBox1.InnerDuiControl.ToolTip = "在线歌曲搜索";
                duiLabel1.Text = "在线歌曲搜索";
                foreach (var item in playList.Items)
                {
                    item.Visible = true;
                }
            }
            else
            {
                searchModeButton.NormalImage = local;
                searchModeButton.HoverImage = local;
                searchModeButton.PressedImage = local;
                searchModeButton.ToolTip = "点击切换为在线搜索";
                dSkinPictureBox1.InnerDuiControl.ToolTip = "列表歌曲搜索";
                duiLabel1.Text = "列表歌曲搜索";
                // Switching back to list mode reapplies the filter with whatever text is already
                // in the box.
                var keyword = duiTextBox1.Text.ToLower();
                foreach (ListItemTemplate item in playList.Items)
                {
                    item.Visible = item.MusicName.ToLower().Contains(keyword);
                }
            }
        }

        private void duiTextBox1_TextChanged(object sender, EventArgs e)
        {
            // The label acts as a placeholder and is visible only while the box is empty.
            duiLabel1.Visible = string.IsNullOrEmpty(duiTextBox1.Text);
            if (searchModeButton.NormalImage == local)
            {
                // Uses a case-insensitive substring match on MusicName. An empty keyword matches
                // everything, so clearing the box shows all items.
                var keyword = duiTextBox1.Text.ToLower();
                foreach (ListItemTemplate item in playList.Items)
                {
                    item.Visible = item.MusicName.ToLower().Contains(keyword);
                }
            }
        }

        private void searchButton_MouseClick(object sender, DuiMouseEventArgs e)
        {
            // The button runs an online search only in online mode. In list mode the filtering
            // already happens as the user types.
            if (searchModeButton.NormalImage != local)
            {
                MainPlayer.Instance.SearchMusicOnline(duiTextBox1.Text);
            }
        }

        private void duiTextBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter triggers the same online search as the search button, and only in online mode.
            if (searchModeButton.NormalImage != local && e.KeyCode == Keys.Enter)
            {
                MainPlayer.Instance.SearchMusicOnline(duiTextBox1.Text);
            }
        }

        /// <summary>
        /// 查看更多音质
        /// </summary>
        private void 更多音质ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var sl = playList.SelectedItem as ListItemTemplate;
            if (sl != null)
            {
                // Looks up other quality versions by running an online search for the selected
                // song's name.
                MainPlayer.Instance.SearchMusicOnline(sl.MusicName);
            }
        }

        private void 添加到ToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            var list = main.MainPlayer.CurrentList;
            foreach (ToolStripMenuItem item in 添加到ToolStripMenuItem.DropDownItems)
            {
                // Hides the entry for the list being shown, so songs cannot be copied into the
                // list they came from.
                item.Visible = item.Tag != list;
            }
        }

        private void playList_MouseMove(object sender, MouseEventArgs e)
        {
            if (isMouseDown && startMove)
            {
                // The drag icon and the snapshot of selected items are created once per drag.
                // Control_MouseUp disposes the icon and uses the snapshot.
                if (dif == null || dif.IsDisposed)
                {
                    dif = new DragIconForm();
                    selectedItems = playList.SelectedItems;
                    dif.Text = selectedItems.Length.ToString();
                }
                dif.Show();
                // top converts the pointer into list-content coordinates, the same coordinates as
                // each item's Top.
                var top = e.Y - playList.ListTop;
                var p = MousePosition;
                dif.Location = new Point(p.X - 50, p.Y - 50);
                // insertIndex counts the items whose vertical midpoint lies above the pointer. For
                // example, with items 30 high at 0, 30 and 60, and top at 40, item 0's midpoint 15
                // is passed and item 1's midpoint 45 stops the loop, giving 1.
                insertIndex = 0;
                foreach (var item in playList.Items)
                {
                    if (top < item.Top + item.Height / 2)
                    {
                        arrow.Top = item.LocationToControl.Y + playList.Top - arrow.Height / 2;
                        break;
                    }
                    insertIndex++;
                }
                if (playList.Items.Count > 0)
                {
                    var last = playList.Items[playList.Items.Count - 1];
                    // Below the last item's midpoint, the insertion point becomes the end of the
                    // list and the arrow moves to the last item's bottom edge.
                    if (top > last.Top + last.Height / 2)
                    {
                        arrow.Top = last.LocationToControl.Y + playList.Top - arrow.Height / 2 + last.Height;
                        insertIndex = playList.Items.Count;
                    }
                }
            }
        }
    }
}
