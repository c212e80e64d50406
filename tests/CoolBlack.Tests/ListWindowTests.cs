/*
 * Tests the skin's playlist window through App.Run, with WAV fixtures named by the arguments after
 * each test body. The helpers index rows of the DSkin list box, read a row's private itemState,
 * raise mouse handlers by reflection, find context-menu items one submenu deep by text and read
 * the saved playlists.txt. Most tests call handlers directly; drags, file drops and typing go
 * through real input from xdotool and the drag-source script. Each test then checks the player's
 * lists, the play state, the row texts as painted, or the saved file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.DirectUI;
using LYPlayer;
using LYPlayer.Music;
using Xunit;

namespace CoolBlack.Tests
{
    public class ListWindowTests
    {
        private static DSkinListItemTemplate Row(App app, int i)
        {
            // The cast assumes the item at index i is a list item template; the placeholder row of
            // an empty list passes it too.
            return (DSkinListItemTemplate)app.ListBox.Items[i];
        }

        private static string State(App app, int i)
        {
            // Refresh and a pump let the row pick up the latest play state before its private
            // itemState is read as text, e.g. "Playing".
            app.List.Refresh();
            app.Pump(50);
            return App.Get<object>(Row(app, i), "itemState").ToString();
        }

        private static void Select(App app, params int[] rows)
        {
            foreach (int i in rows)
            {
                // Clicks at (100,10) in each row in order; the delete test relies on rows 0 and 2
                // both staying selected afterwards.
                App.Call(Row(app, i), "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 100, 10, 0));
            }
        }

        private static ToolStripMenuItem Menu(App app, string text)
        {
            var items = app.ListBox.ContextMenuStrip.Items.OfType<ToolStripMenuItem>().ToList();
            // Like HostItem, but over the list box's own menu and only menu items, one submenu
            // level deep.
            items.AddRange(items.SelectMany(i => i.DropDownItems.OfType<ToolStripMenuItem>()).ToList());
            return items.First(i => i.Text == text);
        }

        private static string[] Names(PlayList list)
        {
            return list.Select(i => i.MusicName).ToArray();
        }

        private static string Saved(App app)
        {
            // The player writes its lists here, under the data folder that App passes to
            // MainPlayer.
            return File.ReadAllText(Path.Combine(app.Folder, "data", "playlists.txt"));
        }

        [Fact]
        public void RowsFollowListSwitchClearFilesAddedAndPlayState()
        {
            App.Run(app =>
            {
                // Number, name and the two-second default length of the a.wav fixture.
                Assert.Equal(new[] { "001 a 00:02" }, app.Rows());
                int height = app.List.Height;
                app.Player.AddMusicFiles(new[] { app.Wav("b.wav"), app.Wav("c.wav") }, null);
                Assert.Equal(new[] { "001 a 00:02", "002 b 00:02", "003 c 00:02" }, app.Rows());
                // Value is a 0-to-1 scroll position (row 6 of 12 gives 6/11 in the locate test);
                // after the add it is 1.
                Assert.Equal(1, app.ListBox.Value);
                app.Pump(400);
                // 70 is two added rows of 35 px each, applied once the pump has let the window
                // resize.
                Assert.Equal(height + 70, app.List.Height);
                app.Player.CurrentList[1].Play(true);
                Assert.Equal("Playing", State(app, 1));
                Assert.Equal("Normal", State(app, 0));
                app.Player.PlayOrPause();
                Assert.Equal("Pause", State(app, 1));
                app.HostItem("稍后播放").PerformClick();
                // An empty list shows one placeholder row rather than no rows.
                Assert.Equal(new[] { "001 空列表 ^_^" }, app.Rows());
                app.HostItem("默认列表").PerformClick();
                Assert.Equal(3, app.Rows().Length);
                app.HostItem("清空列表").PerformClick();
                Assert.Equal(new[] { "001 空列表 ^_^" }, app.Rows());
                // With no current list, adding to another list must leave the placeholder shown.
                app.Player.CurrentList = null;
                app.Player.AddMusicFiles(new[] { app.Wav("d.wav") }, app.Player.MusicLists[1]);
                Assert.Equal(new[] { "001 空列表 ^_^" }, app.Rows());
                Select(app, 0);
                foreach (var e in new[] { "OnMouseDown", "OnMouseMove", "OnMouseUp" })
                {
                    // Down at y 10, move and up at y 30: a 20 px drag on the placeholder, which
                    // must change nothing.
                    App.Call(Row(app, 0), e, new MouseEventArgs(MouseButtons.Left, 1, 100, e == "OnMouseDown" ? 10 : 30, 0));
                }
                Assert.Equal(new[] { "001 空列表 ^_^" }, app.Rows());
            }, "a.wav");
        }

        [Fact]
        public void DoubleClickPlaysFromStartAndRowButtonPausesAndResumes()
        {
            App.Run(app =>
            {
                var core = app.Player.MusicCore;
                // Double-click loads the row's file (b~3.wav, a three-second track) and starts it.
                App.Call(Row(app, 1), "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 100, 10, 0));
                Assert.Equal(app.Wav("b~3.wav"), core.FileName);
                Assert.Equal(PlayStates.Play, core.PlayState);
                app.Pump(600);
                Assert.Equal("Playing", State(app, 1));
                var button = Row(app, 1).Controls.OfType<DuiButton>().First();
                App.Call(button, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Assert.Equal(PlayStates.Pause, core.PlayState);
                // After 600 ms of a three-second track Schedule is about 0.2, well above 0.1.
                double at = core.Schedule;
                Assert.True(at > 0.1);
                Assert.Equal("Pause", State(app, 1));
                App.Call(button, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Assert.Equal(PlayStates.Play, core.PlayState);
                // Resuming continues from the paused point, so the position cannot go back.
                Assert.True(core.Schedule >= at);
                // Neither the double-click nor the row's button selects the row.
                Assert.Empty(app.ListBox.SelectedItems);
                App.Call(Row(app, 1), "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 100, 10, 0));
                // A second double-click starts again from the beginning, below the earlier
                // position.
                Assert.True(core.Schedule < at);
            }, "a.wav", "b~3.wav");
        }

        [Fact]
        public void HoverPopupShowsTheFileOrThatItIsInvalid()
        {
            App.Run(app =>
            {
                var info = App.Get<MusicInfoForm>(app.List, "mInfo");
                App.Call(Row(app, 0), "OnMouseEnter", EventArgs.Empty);
                Assert.True(info.Visible);
                Assert.Equal("Song A", info.MusicName);
                Assert.Equal("Singer A", info.Artist);
                Assert.Equal(".wav", info.Extension);
                // A one-second mono 16-bit WAV is about 88 KB, so the size is shown with the K
                // unit.
                Assert.Equal(ListForm.CountSize(new FileInfo(app.Wav("a~1~Song A~Singer A.wav")).Length), info.FileSize);
                Assert.EndsWith(" K", info.FileSize);
                Assert.NotNull(info.Album);
                // The popup sits flush against the list window's left edge.
                Assert.Equal(app.List.Left - info.Width, info.Left);
                App.Call(Row(app, 1), "OnMouseEnter", EventArgs.Empty);
                // bad.mp3 holds the ten bytes of text from Wav, so it is reported as invalid at
                // 10.00 Byte.
                Assert.Equal("文件无效，无法播放", info.MusicName);
                Assert.Equal("10.00 Byte", info.FileSize);
            }, "a~1~Song A~Singer A.wav", "bad.mp3");
        }

        [Fact]
        public void CountSizeStepsUnitsBy1024()
        {
            // Each unit divides by 1024: 1536 / 1024 = 1.50 K, 5242880 = 5 × 1024², 2147483648 = 2
            // × 1024³, which does not fit in an int.
            Assert.Equal("512.00 Byte", ListForm.CountSize(512));
            Assert.Equal("1.50 K", ListForm.CountSize(1536));
            Assert.Equal("5.00 M", ListForm.CountSize(5242880));
            Assert.Equal("2.00 G", ListForm.CountSize(2147483648));
        }

        [Fact]
        public void DeleteSelectedAsksRemovesAndSavesButIsHiddenForDeskLyric()
        {
            App.Run(app =>
            {
                Select(app, 0, 2);
                // Answering No keeps all three songs.
                app.Answer(DialogResult.No, () => Menu(app, "删除选中").PerformClick());
                Assert.Equal(3, app.Player.CurrentList.Count);
                string question = app.Answer(DialogResult.Yes, () => Menu(app, "删除选中").PerformClick());
                Assert.Equal("是否删除选中的歌曲？不删除文件", question);
                Assert.Equal(new[] { "b" }, Names(app.Player.CurrentList));
                Assert.Equal(new[] { "001 b 00:02" }, app.Rows());
                // Only the list entry goes; the saved list loses a.wav while the file stays on
                // disk.
                Assert.DoesNotContain("a.wav", Saved(app));
                Assert.True(File.Exists(Path.Combine(app.Folder, "a.wav")));
                Assert.True(Menu(app, "删除选中").Available);
                // After the host's "桌面歌词" item is clicked, the delete entry is hidden.
                app.HostItem("桌面歌词").PerformClick();
                Assert.False(Menu(app, "删除选中").Available);
            }, "a.wav", "b.wav", "c.wav");
        }

        [Fact]
        public void DeleteFileStopsThePlayingOneAndDeletesTheFiles()
        {
            App.Run(app =>
            {
                app.Player.CurrentList[0].Play(true);
                Select(app, 0);
                string question = app.Answer(DialogResult.Yes, () => Menu(app, "删除文件").PerformClick());
                Assert.Equal("是否删除选中的歌曲文件？不可恢复！", question);
                // Deleting the song that is playing stops playback before the file is removed.
                Assert.Equal(PlayStates.Stop, app.Player.MusicCore.PlayState);
                Assert.False(File.Exists(Path.Combine(app.Folder, "a.wav")));
                Assert.Equal(new[] { "b" }, Names(app.Player.CurrentList));
                Assert.DoesNotContain("a.wav", Saved(app));
            }, "a.wav", "b.wav");
        }

        [Fact]
        public void SongInfoOpensDetailsOrSaysTheFileIsMissing()
        {
            App.Run(app =>
            {
                Menu(app, "歌曲信息").PerformClick();
                // With nothing selected no details form opens.
                Assert.Empty(Application.OpenForms.OfType<MusicDetailsForm>());
                Select(app, 0);
                Menu(app, "歌曲信息").PerformClick();
                var details = Application.OpenForms.OfType<MusicDetailsForm>().Single();
                Assert.Contains("标题：a", details.Controls[0].Text);
                Select(app, 0, 1);
                File.Delete(app.Wav("b.wav"));
                // With a selection that includes the deleted b.wav, a message box reports it
                // missing instead.
                Assert.Equal("文件不存在！", app.Answer(DialogResult.OK, () => Menu(app, "歌曲信息").PerformClick()));
            }, "a.wav", "b.wav");
        }

        [Fact]
        public void FileLocationOpensTheFolder()
        {
            App.Run(app =>
            {
                string bin = Path.Combine(app.Folder, "bin"), log = Path.Combine(app.Folder, "opened");
                Directory.CreateDirectory(bin);
                File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > '" + log + "'\n");
                System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
                string path = Environment.GetEnvironmentVariable("PATH");
                Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
                Select(app, 0);
                Menu(app, "文件位置").PerformClick();
                // PATH is restored right after the click; the opener runs as a separate process,
                // so Until waits for a non-empty log.
                Environment.SetEnvironmentVariable("PATH", path);
                app.Until(() => File.Exists(log) && new FileInfo(log).Length > 0);
                Assert.Equal(app.Folder, File.ReadAllText(log).Trim());
            }, "a.wav");
        }

        [Fact]
        public void SortByEachKeyAlternatesDirection()
        {
            App.Run(app =>
            {
                // "c~1~M~Z1.wav" is file c, one second, title M, artist Z1, shown as "Z1 - M";
                // Substring(4, 6) skips "001 ".
                Menu(app, "文件名").PerformClick();
                Assert.Equal(new[] { "Y2 - N", "X3 - O", "Z1 - M" }, app.Rows().Select(r => r.Substring(4, 6)));
                Menu(app, "标题").PerformClick();
                // Each click flips direction whatever the key: file name ascending (a, b, c),
                // title descending (O, N, M), artist ascending (X3, Y2, Z1), length descending (3,
                // 2, 1 s), then length again ascending.
                Assert.Equal(new[] { "X3 - O", "Y2 - N", "Z1 - M" }, Names(app.Player.CurrentList));
                Menu(app, "歌手").PerformClick();
                Assert.Equal(new[] { "X3 - O", "Y2 - N", "Z1 - M" }, Names(app.Player.CurrentList));
                Menu(app, "时长").PerformClick();
                Assert.Equal(new[] { "X3 - O", "Y2 - N", "Z1 - M" }, Names(app.Player.CurrentList));
                Menu(app, "时长").PerformClick();
                Assert.Equal(new[] { "Z1 - M", "Y2 - N", "X3 - O" }, Names(app.Player.CurrentList));
            }, "c~1~M~Z1.wav", "a~2~N~Y2.wav", "b~3~O~X3.wav");
        }

        [Fact]
        public void LocateScrollsToThePlayingRow()
        {
            // Twelve 0.2-second tracks, enough rows to need scrolling.
            var files = Enumerable.Range(0, 12).Select(i => "t" + i.ToString("00") + "~0.2.wav").ToArray();
            App.Run(app =>
            {
                app.Player.CurrentList[6].Play(true);
                app.ListBox.Value = 0;
                Menu(app, "定位歌曲").PerformClick();
                // Row 6 of rows 0 to 11 gives 6/11 ≈ 0.545; a negative ListTop shows the content
                // has moved up.
                Assert.Equal(6.0 / 11, app.ListBox.Value, 3);
                Assert.True(app.ListBox.ListTop < 0);
            }, files);
        }

        [Fact]
        public void MoreQualitySearchesOnlineForTheRowName()
        {
            App.Run(app =>
            {
                Menu(app, "更多音质").PerformClick();
                // With no selection, no online search is made.
                Assert.Empty(app.Player.SearchedKeywords);
                Select(app, 1);
                Menu(app, "更多音质").PerformClick();
                Assert.Equal(new[] { "b" }, app.Player.SearchedKeywords);
            }, "a.wav", "b.wav");
        }

        [Fact]
        public void AddToCopiesSelectedRowsToOtherListsOnlyOnce()
        {
            App.Run(app =>
            {
                var addTo = Menu(app, "添加到");
                // At first only the default list is offered as a target.
                Assert.Equal(new[] { "默认列表" }, addTo.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                app.HostItem("新建列表").PerformClick();
                Assert.Equal(new[] { "默认列表", "新建列表3" }, addTo.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                // When the drop-down shows, the entry for the current list (index 0) is hidden.
                App.Call(addTo, "OnDropDownShow", EventArgs.Empty);
                Assert.False(addTo.DropDownItems[0].Available);
                Assert.True(addTo.DropDownItems[1].Available);
                var target = app.Player.MusicLists.Last();
                // b is already in the target, so copying a and b must add only a.
                target.Add(new ListItem("b", app.Wav("b.wav"), "b", "", "00:02", 0, target));
                Select(app, 0, 1);
                string said = app.Answer(DialogResult.OK, () => App.Call(addTo.DropDownItems[1], "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0)));
                Assert.Equal("已将歌曲添加添加到 新建列表3", said);
                Assert.Equal(new[] { "b", "a" }, Names(target));
                // The saved text after the new list's name holds a tab-separated item line for a.
                Assert.Contains("item\ta\t", Saved(app).Substring(Saved(app).IndexOf("新建列表3")));
            }, "a.wav", "b.wav");
        }

        [Fact]
        public void DraggingSelectedRowsReordersAndSaves()
        {
            App.Run(app =>
            {
                Select(app, 0);
                // Presses at y 17, halfway down a 35 px row; the timer records the size of the
                // drag icon while the drag is in progress.
                Point row = Row(app, 0).PointToScreen(new Point(100, 17));
                Size icon = Size.Empty;
                var timer = new Timer { Interval = 20, Enabled = true };
                timer.Tick += (s, e) => icon = Application.OpenForms.OfType<DragIconForm>().Select(f => f.Size).DefaultIfEmpty(icon).First();
                // An 80 px drag down moves a from first to last.
                app.Drag(row, 0, 80);
                timer.Dispose();
                Assert.Equal(new Size(40, 40), icon);
                Assert.Equal(new[] { "b", "c", "a" }, Names(app.Player.CurrentList));
                // The selection follows the moved row to its new index.
                Assert.Equal(new[] { Row(app, 2) }, app.ListBox.SelectedItems);
                Assert.Equal(new[] { "001 b 00:02", "002 c 00:02", "003 a 00:02" }, app.Rows());
                // The second line of the saved file holds b's item, the new first song.
                Assert.Contains("item\tb\t", Saved(app).Split('\n')[1]);
            }, "a.wav", "b.wav", "c.wav");
        }

        [Fact]
        public void DroppedFilesAndFoldersAreAddedOnceAndNotToPlayLater()
        {
            App.Run(app =>
            {
                string folder = Path.Combine(app.Folder, "album");
                Directory.CreateDirectory(Path.Combine(folder, "inner"));
                File.Copy(app.Wav("c.wav"), Path.Combine(folder, "c2.wav"));
                File.Copy(app.Wav("c.wav"), Path.Combine(folder, "inner", "deep.wav"));
                File.WriteAllText(Path.Combine(folder, "cover.txt"), "x");
                // A drop with only a non-music file is refused.
                Assert.False(app.DropFiles(app.List, Path.Combine(folder, "cover.txt")));
                Assert.True(app.DropFiles(app.List, app.Wav("a.wav"), app.Wav("b.wav"), folder));
                // a is not added twice; from the folder only the top-level c2.wav is added, not
                // inner/deep.wav or cover.txt.
                Assert.Equal(new[] { "a", "b", "c2" }, Names(app.Player.CurrentList));
                app.HostItem("稍后播放").PerformClick();
                // The list switched to by "稍后播放" refuses drops and stays empty.
                Assert.False(app.DropFiles(app.List, app.Wav("b.wav")));
                Assert.Empty(app.Player.CurrentList);
            }, "a.wav");
        }

        [Fact]
        public void SearchBoxFiltersRowsOrSearchesOnline()
        {
            App.Run(app =>
            {
                var box = App.Get<DuiTextBox>(app.List, "duiTextBox1");
                var mode = App.Get<DuiButton>(app.List, "searchModeButton");
                Point hint = App.Get<DuiLabel>(app.List, "duiLabel1").PointToScreen(new Point(30, 8));
                // Clicks the hint label to focus the box, then types "BE" as real key presses.
                var xdotool = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("xdotool", string.Format("mousemove {0} {1} click 1 sleep 0.3 type BE", hint.X, hint.Y)) { UseShellExecute = false });
                app.Until(() => xdotool.HasExited);
                app.Pump(200);
                // Local filtering ignores case and keeps the row's original number 002.
                Assert.Equal(new[] { "002 beta 00:02" }, app.Rows());
                App.Call(box, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                // Enter in local mode does not search online.
                Assert.Empty(app.Player.SearchedKeywords);
                App.Call(mode, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
                Assert.Equal("在线歌曲搜索", App.Get<DuiLabel>(app.List, "duiLabel1").Text);
                // Online mode shows the hint "在线歌曲搜索" and lifts the filter, so both rows return.
                Assert.Equal(2, app.Rows().Length);
                App.Call(box, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                App.Call(App.Get<DuiButton>(app.List, "searchButton"), "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
                // In online mode Enter and the search button each search for "BE".
                Assert.Equal(new[] { "BE", "BE" }, app.Player.SearchedKeywords);
                App.Call(mode, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
                // Switching back reapplies the local filter.
                Assert.Equal(new[] { "002 beta 00:02" }, app.Rows());
            }, "alpha.wav", "beta.wav");
        }

        [Fact]
        public void ScrollbarFadesInAndOutWithTheMouse()
        {
            App.Run(app =>
            {
                var bar = app.ListBox.InnerScrollBar;
                // The bar is fully transparent at rest, fades to alpha 250 while the mouse is over
                // the list and back to 2 after it leaves; Until waits for each fade.
                Assert.Equal(0, bar.ScrollBarNormalColor.A);
                App.Call(app.ListBox, "OnMouseEnter", EventArgs.Empty);
                app.Until(() => bar.ScrollBarNormalColor.A == 250);
                App.Call(app.ListBox, "OnMouseLeave", EventArgs.Empty);
                app.Until(() => bar.ScrollBarNormalColor.A == 2);
            }, "a.wav");
        }

        [Fact]
        public void BottomBarResizesTheWindowUpToItsContent()
        {
            var files = Enumerable.Range(0, 12).Select(i => "t" + i.ToString("00") + "~0.2.wav").ToArray();
            App.Run(app =>
            {
                int height = app.List.Height;
                var bar = App.Get<DSkinDragBar>(app.List, "layeredDragBar1");
                Point p = bar.PointToScreen(new Point(100, 5));
                app.Drag(p, 0, 50);
                // The window grows by exactly the 50 px dragged.
                Assert.Equal(height + 50, app.List.Height);
                p.Offset(0, 50);
                app.Drag(p, 0, 300);
                // The next 300 px are capped at the content height, 467 px for twelve rows.
                Assert.Equal(12 * 35 + 10 + 35 + 2, app.List.Height);
            }, files);
        }

        [Fact]
        public void ListNameFormOpensWithItsRow()
        {
            App.Run(app =>
            {
                var form = new ListNameForm();
                form.Show();
                // The form and item keep their designed sizes, 43×145 and 35×55.
                Assert.Equal(new Size(43, 145), form.Size);
                var item = new ListNameItem();
                Assert.Equal(new Size(35, 55), item.BackgroundImage.Size);
                form.Controls[0].Controls.Add(item);
                app.Pump(100);
                Assert.True(form.Visible);
            });
        }
    }
}
