/*
 * Tests the skin's main window, reaching private controls through reflection and checking the
 * player, the config file and painted pixels. C reads a named field of MainUI. Click raises
 * OnClick and OnMouseClick for a left click, but OnMouseDown and OnMouseUp for other buttons, so a
 * handler on either path can be tested. Brightness and Bar read pixels from DrawToBitmap output,
 * and the drag and drop tests use the harness's real-mouse helpers.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.DirectUI;
using LYPlayer.Music;
using Xunit;

namespace CoolBlack.Tests
{
    public class MainWindowTests
    {
        private static T C<T>(App app, string name)
        {
            return App.Get<T>(app.Main, name);
        }

        private static void Click(Control c, MouseButtons button = MouseButtons.Left)
        {
            // Every synthetic click lands at (2,2) inside the control.
            var e = new MouseEventArgs(button, 1, 2, 2, 0);
            if (button == MouseButtons.Left)
            {
                App.Call(c, "OnClick", EventArgs.Empty);
                App.Call(c, "OnMouseClick", e);
                return;
            }
            App.Call(c, "OnMouseDown", e);
            App.Call(c, "OnMouseUp", e);
        }

        [Fact]
        public void PlayButtonPlaysAndPausesWithLeftClickOnly()
        {
            App.Run(app =>
            {
                var play = C<DSkinCheckBox>(app, "LbtnPlay");
                // A right click must not start playback; only a left click toggles play and pause.
                Click(play, MouseButtons.Right);
                Assert.Equal(PlayStates.Stop, app.Player.MusicCore.PlayState);
                Click(play);
                Assert.Equal(PlayStates.Play, app.Player.MusicCore.PlayState);
                Assert.True(play.Checked);
                Click(play);
                Assert.Equal(PlayStates.Pause, app.Player.MusicCore.PlayState);
                Assert.False(play.Checked);
            }, "a.wav");
        }

        [Fact]
        public void NextAndPreviousWrapAroundTheList()
        {
            App.Run(app =>
            {
                var name = C<DSkinLabel>(app, "llblMusicName");
                // The first Next from a stopped player plays the first song; then b, then back to
                // a, and Previous from a wraps to b.
                C<DSkinButton>(app, "lbtnNext").PerformClick();
                Assert.Equal("a", name.Text);
                C<DSkinButton>(app, "lbtnNext").PerformClick();
                Assert.Equal("b", name.Text);
                C<DSkinButton>(app, "lbtnNext").PerformClick();
                Assert.Equal("a", name.Text);
                C<DSkinButton>(app, "lbtnPrevious").PerformClick();
                Assert.Equal("b", name.Text);
            }, "a.wav", "b.wav");
        }

        [Fact]
        public void TitleArtistAndCaptionFollowStreamStartFailureAndEnd()
        {
            App.Run(app =>
            {
                var name = C<DSkinLabel>(app, "llblMusicName");
                var artist = C<DSkinLabel>(app, "llblArtist");
                string caption = null;
                // Only the first caption other than the default and the first non-empty artist are
                // kept, because both change again before the asserts run.
                app.Main.TextChanged += (s, e) => caption = caption ?? (app.Main.Text != "灵音播放器" ? app.Main.Text : null);
                string shownArtist = null;
                artist.TextChanged += (s, e) => shownArtist = shownArtist ?? (artist.Text != "" ? artist.Text : null);
                C<DSkinButton>(app, "lbtnNext").PerformClick();
                // The name label shows artist and title together while the artist label is empty.
                Assert.Equal("Singer A - Song A", name.Text);
                Assert.Equal("", artist.Text);
                // The one-second track ends and the player moves on to bad.mp3, which fails; the
                // name falls back to the file name and the caption to the default.
                app.Until(() => app.Player.MusicCore.FileName.EndsWith("bad.mp3"));
                Assert.Equal("bad", name.Text);
                Assert.Equal("灵音播放器", app.Main.Text);
                Assert.Equal("Song A - 灵音播放器", caption);
                Assert.Equal("Singer A", shownArtist);
            }, "a~1~Song A~Singer A.wav", "bad.mp3");
        }

        [Fact]
        public void SeekBarAndTimeFollowTheTrackAndReleaseSeeks()
        {
            App.Run(app =>
            {
                var bar = C<DSkinTrackBar>(app, "ltbMusicTime");
                app.Player.PlayOrPause();
                app.Pump(1300);
                Assert.Equal("00:01", C<DSkinLabel>(app, "llblTime").Text);
                // 1.3 s of a 10-second track is about 13 on the 0 to 100 bar.
                Assert.InRange(bar.Value, 10, 25);
                // Pressing at x 8 + 71 puts the thumb at 50, the middle.
                App.Call(bar, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 8 + 71, 7, 0));
                app.Pump(100);
                Assert.Equal(50, bar.Value);
                App.Call(bar, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 8 + 71, 7, 0));
                // The seek happens on release: 0.5 of 10 s reads "00:05".
                Assert.InRange(app.Player.MusicCore.Schedule, 0.5, 0.52);
                Assert.Equal("00:05", app.Player.MusicCore.GetFormatTime());
            }, "a~10.wav");
        }

        [Fact]
        public void VolumeDragAndMuteReachThePlayerAndComeBack()
        {
            App.Run(app =>
            {
                var volume = C<DSkinTrackBar>(app, "ltbSound");
                var mute = C<DSkinCheckBox>(app, "soundCkb");
                // Pressing at y 5 + 9 on the volume bar gives 75.
                App.Call(volume, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 7, 5 + 9, 0));
                App.Call(volume, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 7, 5 + 9, 0));
                Assert.Equal(75, app.Player.MusicCore.Volume);
                app.Player.MusicCore.Volume = 20;
                // A volume set on the player shows on the bar after a short pump.
                app.Pump(150);
                Assert.Equal(20, volume.Value);
                Click(mute);
                Assert.True(app.Player.MusicCore.Silence);
                app.Pump(150);
                // While muted, the checkbox reads unchecked after the pump.
                Assert.False(mute.Checked);
            });
        }

        [Fact]
        public void LyricsStartHiddenAndToggle()
        {
            App.Run(app =>
            {
                var lyrics = C<DSkinCheckBox>(app, "lrcCkb");
                Assert.False(app.Player.LyricVisible);
                Assert.False(lyrics.Checked);
                Click(lyrics);
                Assert.True(app.Player.LyricVisible);
                Assert.True(lyrics.Checked);
            });
        }

        [Fact]
        public void EqButtonTogglesTheEqualizer()
        {
            App.Run(app =>
            {
                C<DSkinButton>(app, "lbEQ").PerformClick();
                Assert.True(app.Player.EQFormVisible);
                C<DSkinButton>(app, "lbEQ").PerformClick();
                Assert.False(app.Player.EQFormVisible);
            });
        }

        [Fact]
        public void RightClickOnListButtonHidesAndShowsTheList()
        {
            App.Run(app =>
            {
                var button = C<DSkinCheckBox>(app, "listCkb");
                Click(button);
                Assert.True(app.List.Visible);
                Click(button, MouseButtons.Right);
                // A right click starts the hide animation; IsPlaying is true while it runs, and
                // Until waits for it to finish.
                Assert.True(app.List.IsPlaying);
                app.Until(() => !app.List.Visible);
                Assert.False(button.Checked);
                Click(button, MouseButtons.Right);
                app.Until(() => app.List.Visible && !app.List.IsPlaying);
                Assert.True(button.Checked);
            });
        }

        [Fact]
        public void CloseHidesMinimiseMinimisesOrHidesAndShowUIRestores()
        {
            App.Run(app =>
            {
                C<DSkinButton>(app, "lbtnClose").PerformClick();
                // Close hides the main window and the list alike; ShowUI brings both back.
                Assert.False(app.Main.Visible);
                Assert.False(app.List.Visible);
                app.Main.ShowUI();
                Assert.True(app.Main.Visible);
                Assert.True(app.List.Visible);
                C<DSkinButton>(app, "lbtnMin").PerformClick();
                // Minimise keeps the window visible while the taskbar icon is shown.
                Assert.True(app.Main.Visible);
                app.Main.ShowUI();
                // Item 13 turns the taskbar icon off; then minimise hides both windows.
                app.Main.ContextMenuStrip.Items[13].PerformClick();
                Assert.False(app.Main.ShowInTaskbar);
                C<DSkinButton>(app, "lbtnMin").PerformClick();
                Assert.False(app.Main.Visible);
                Assert.False(app.List.Visible);
            });
        }

        [Fact]
        public void OnTopChoiceIsInsertedIntoHostMenuAndSaved()
        {
            App.Run(app =>
            {
                var items = app.Main.ContextMenuStrip.Items;
                // The skin uses the host's own menu instance and inserts its two items at 12 and
                // 13, before the final exit item.
                Assert.Same(app.Player.MainContextMenuStrip, app.Main.ContextMenuStrip);
                Assert.Equal("最前端", items[12].Text);
                Assert.Equal("任务栏显示图标", items[13].Text);
                Assert.Equal("退出", items[items.Count - 1].Text);
                items[13].PerformClick();
                Assert.False(app.Main.ShowInTaskbar);
                items[13].PerformClick();
                Assert.True(app.Main.ShowInTaskbar);
                // Two clicks restore the taskbar icon and its check mark.
                Assert.True(((ToolStripMenuItem)items[13]).Checked);
                items[12].PerformClick();
                // TopMost starts on, so one click turns it off and writes TopMost=False, which a
                // new window reads back.
                Assert.False(app.Main.TopMost);
                Assert.Contains("TopMost=False", File.ReadAllLines(App.ConfigPath));
                app.Show();
                Assert.False(app.Main.TopMost);
            });
        }

        [Fact]
        public void DroppedMusicFileOpensAndOtherFilesAreRefused()
        {
            App.Run(app =>
            {
                string text = app.Wav("notes.txt");
                // A drop with only a text file is refused.
                Assert.False(app.DropFiles(app.Main, text));
                Assert.True(app.DropFiles(app.Main, text, app.Wav("b~30.wav"), app.Wav("c.wav")));
                Assert.Equal(app.Wav("b~30.wav"), app.Player.MusicCore.FileName);
                Assert.Equal(PlayStates.Play, app.Player.MusicCore.PlayState);
                // The first music file dropped is opened and played; only it joins the list, not
                // c.wav.
                Assert.Equal(new[] { "a", "b~30" }, app.Player.CurrentList.Select(i => i.MusicName));
            }, "a.wav");
        }

        /// <summary>
        /// The brightest pixel of the control as painted on the window.
        /// </summary>
        private static int Brightness(Control c)
        {
            // The largest red value over all pixels of the control as drawn.
            using (var bmp = new Bitmap(c.Width, c.Height))
            {
                c.DrawToBitmap(bmp, new Rectangle(0, 0, c.Width, c.Height));
                int max = 0;
                for (int x = 0; x < bmp.Width; x++)
                {
                    for (int y = 0; y < bmp.Height; y++)
                    {
                        max = Math.Max(max, bmp.GetPixel(x, y).R);
                    }
                }
                return max;
            }
        }

        [Fact]
        public void HoverFadesTextDownAndBackUp()
        {
            App.Run(app =>
            {
                var name = C<DSkinLabel>(app, "llblMusicName");
                app.Pump(1000);
                int full = Brightness(name);
                Cursor.Position = new Point(app.Main.Left + 10, app.Main.Top + 10);
                app.Pump(1000);
                // With the pointer inside the window the text fades to 40 to 60 % of full
                // brightness, then returns exactly once the pointer leaves.
                Assert.InRange(Brightness(name), full * 4 / 10, full * 6 / 10);
                Cursor.Position = Point.Empty;
                app.Pump(1000);
                Assert.Equal(full, Brightness(name));
            });
        }

        /// <summary>
        /// Height in pixels of spectrum bar i, read off the painted window.
        /// </summary>
        private static int Bar(Bitmap bmp, int i)
        {
            int h = 0;
            // Counts lit pixels upward from y 84 in column 183 + 3i, e.g. x 186 for bar 1.
            while (bmp.GetPixel(183 + 3 * i, 84 - h).R > 0)
            {
                h++;
            }
            return h;
        }

        [Fact]
        public void SpectrumBarsRiseWhileATrackPlays()
        {
            App.Run(app =>
            {
                var bmp = new Bitmap(app.Main.Width, app.Main.Height);
                app.Main.DrawToBitmap(bmp, new Rectangle(Point.Empty, app.Main.Size));
                // While idle the bar is one pixel high.
                Assert.Equal(1, Bar(bmp, 1));
                app.Player.PlayOrPause();
                app.Pump(200);
                bmp = new Bitmap(app.Main.Width, app.Main.Height);
                app.Main.DrawToBitmap(bmp, new Rectangle(Point.Empty, app.Main.Size));
                // During playback bar 1 rises to 10 to 50 px and stands above bar 19.
                Assert.InRange(Bar(bmp, 1), 10, 50);
                Assert.True(Bar(bmp, 1) > Bar(bmp, 19));
            }, "a~5.wav");
        }

        [Fact]
        public void AccountShowsAfterSignInHidesOnDoubleClickAndSignOut()
        {
            App.Run(app =>
            {
                var avatar = C<DuiPictureBox>(app, "duiAvatar");
                var user = C<DuiLabel>(app, "duiUserName");
                var show = C<DSkinButton>(app, "duiShowAvatar");
                app.HostItem("登录").PerformClick();
                // Signing in shows only the show-account button; clicking it shows the avatar and
                // the user name and writes ShowAccount=True.
                Assert.True(show.Visible);
                Assert.False(avatar.Visible);
                show.PerformClick();
                Assert.True(avatar.Visible);
                Assert.Equal(Environment.UserName, user.Text);
                Assert.Contains("ShowAccount=True", File.ReadAllLines(App.ConfigPath));
                // A double-click on the user name hides the account again and writes
                // ShowAccount=False.
                App.Call(user, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 1, 1, 0));
                Assert.False(avatar.Visible);
                Assert.True(show.Visible);
                Assert.Contains("ShowAccount=False", File.ReadAllLines(App.ConfigPath));
                app.HostItem("注销").PerformClick();
                Assert.False(show.Visible);
            });
        }

        [Fact]
        public void DraggingTheTimeLabelOrTheUserNameMovesTheWindow()
        {
            App.Run(app =>
            {
                Point start = app.Main.Location;
                // Dragging at (215,92) inside the window moves it by the full 40,30.
                app.Drag(new Point(start.X + 215, start.Y + 92), 40, 30);
                Assert.Equal(new Point(start.X + 40, start.Y + 30), app.Main.Location);
                // Written before Show so the new window starts with the account shown.
                File.WriteAllText(App.ConfigPath, "ShowAccount=True");
                app.Show();
                app.HostItem("登录").PerformClick();
                app.Pump(200);
                start = app.Main.Location;
                app.Drag(new Point(start.X + 65, start.Y + 20), 30, 20);
                // Dragging the user name by 30,20 is expected to move the window by 28,18.
                Assert.Equal(new Point(start.X + 28, start.Y + 18), app.Main.Location);
            });
        }

        [Fact]
        public void ExitSavesLocationClosesListFirstAndTellsTheHost()
        {
            App.Run(app =>
            {
                app.Main.Location = new Point(60, 70);
                bool listClosedFirst = false;
                // Records whether the list window is already disposed when the main window's
                // FormClosed fires.
                app.Main.FormClosed += (s, e) => listClosedFirst = app.List.IsDisposed;
                app.HostItem("退出").PerformClick();
                app.Until(() => app.Closed);
                Assert.True(listClosedFirst);
                // The exit writes the location, and a new window opens there again.
                Assert.Contains("Location=60,70", File.ReadAllLines(App.ConfigPath));
                app.Show();
                Assert.Equal(new Point(60, 70), app.Main.Location);
            });
        }
    }
}
