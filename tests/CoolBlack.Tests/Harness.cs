/*
 * Runs each test on one shared background STA thread and builds a fresh player and skin window for
 * every test. Run queues a closure that constructs App, runs the test and disposes, while the
 * calling thread blocks and then rethrows any captured exception. The constructor makes a
 * temporary data folder, deletes the config file, clears static events, creates a MainPlayer, adds
 * WAV fixtures and calls Show. Get and Call reach non-public members by reflection, Pump and Until
 * drive the message loop, Drag and DropFiles move the real mouse through xdotool, and Wav writes
 * sine-tone fixtures.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using CoolBlack;
using DSkin.Controls;
using LYPlayer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CoolBlack.Tests
{
    /// <summary>
    /// Runs every test on one UI thread and starts the program as the host's Program.Main does:
    /// a player on a fresh data folder, the given files added, the skin's IMainUI shown.
    /// </summary>
    public sealed class App : IDisposable
    {
        /// <summary>
        /// Work items for the single UI thread; static, so all tests share one thread and its
        /// Windows Forms state, one at a time.
        /// </summary>
        private static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        /// <summary>
        /// Starts the consumer once per process; GetConsumingEnumerable blocks while the queue is
        /// empty, so the thread stays alive between tests.
        /// </summary>
        static App()
        {
            var thread = new Thread(() =>
            {
                foreach (var action in queue.GetConsumingEnumerable())
                {
                    action();
                }
            });
            // Background, so the process can exit while the thread still waits on the queue; STA
            // is what Windows Forms and drag and drop need.
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// Blocks the runner's thread until the queued work ends; failures from the constructor,
        /// the test or Dispose are caught on the UI thread and surface here.
        /// </summary>
        public static void Run(Action<App> test, params string[] files)
        {
            Exception error = null;
            var done = new ManualResetEventSlim();
            queue.Add(() =>
            {
                try
                {
                    using (var app = new App(files))
                    {
                        test(app);
                    }
                }
                catch (Exception e)
                {
                    error = e;
                }
                // Set after the catch, so the waiting thread is released on success and on failure
                // alike.
                done.Set();
            });
            done.Wait();
            if (error != null)
            {
                // Rethrowing through ExceptionDispatchInfo keeps the original stack trace, so the
                // failure points into the test body rather than into Run.
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, so every App gets its own folder and
        /// tests never see each other's files.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "coolblack-" + Guid.NewGuid().ToString("N"));
        public MainPlayer Player;
        public MainUI Main;
        public bool Closed;

        public App(string[] files)
        {
            Directory.CreateDirectory(Folder);
            // Removes settings such as TopMost, Location or ShowAccount written by an earlier
            // test, so every window starts from defaults.
            File.Delete(ConfigPath);
            // Parks the pointer at the screen corner, so no window starts under it; the hover test
            // takes its baseline from this state.
            Cursor.Position = Point.Empty;
            foreach (var e in new[] { "Logined", "Logouted" })
            {
                // Assigning null to the private static event fields drops every handler left by
                // earlier windows, so sign-in, sign-out and exit reach only this test's objects.
                typeof(MemberManager).GetField(e, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            }
            typeof(MainPlayer).GetField("Exiting", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            // Player data lives under Folder/data; the list tests read playlists.txt from there.
            Player = new MainPlayer(Path.Combine(Folder, "data"));
            if (files.Length > 0)
            {
                // Fixture names go through Wav, so they become real files inside Folder before
                // they are added.
                Player.AddMusicFiles(files.Select(Wav).ToArray(), null);
            }
            Show();
        }

        public static string ConfigPath
        {
            // The config sits next to the skin assembly, e.g. CoolBlack.dll plus ".config".
            get { return typeof(MainUI).Assembly.Location + ".config"; }
        }

        /// <summary>
        /// Shows a new skin window on the player, as the start does, and waits for the list.
        /// </summary>
        public void Show()
        {
            Main = new MainUI();
            Main.MainPlayer = Player;
            // Closed lets the exit test wait until the skin reports itself closed.
            Main.UIClosed += (s, e) => Closed = true;
            Main.ShowUI();
            // List is read from a private field and is null until MainUI creates it, hence the
            // null check before Visible; Pump then lets layout settle.
            Until(() => List != null && List.Visible);
            Pump(300);
        }

        public ListForm List
        {
            get { return Get<ListForm>(Main, "listForm"); }
        }

        public DSkinListBox ListBox
        {
            get { return Get<DSkinListBox>(List, "playList"); }
        }

        /// <summary>
        /// The texts each row shows: number, name, time.
        /// </summary>
        public string[] Rows()
        {
            // Refresh and a short pump make the rows repaint before reading; each visible row's
            // child controls are sorted left to right and joined with spaces, e.g. "001 a 00:02".
            List.Refresh();
            Pump(30);
            return ListBox.Items.Where(r => r.Visible).Select(r => string.Join(" ", r.Controls.Cast<Control>().OrderBy(c => c.Left).Select(c => c.Text))).ToArray();
        }

        /// <summary>
        /// An item of the host's menu, or of its 切换列表 submenu.
        /// </summary>
        public ToolStripItem HostItem(string text)
        {
            // Flattens one level only: the top items plus the drop-down children of top menu
            // items. First throws when no text matches, which fails the test.
            var items = Player.MainContextMenuStrip.Items.Cast<ToolStripItem>().ToList();
            items.AddRange(items.OfType<ToolStripMenuItem>().SelectMany(i => i.DropDownItems.Cast<ToolStripItem>()).ToList());
            return items.First(i => i.Text == text);
        }

        public static T Get<T>(object o, string field)
        {
            // Looks up an instance non-public field on the object's runtime type; an unknown name
            // makes GetField return null and the call throw.
            return (T)o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        public static object Call(object o, string method, params object[] args)
        {
            // Takes the first method with this name and parameter count, of any visibility;
            // argument types are not compared.
            return o.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(o, args);
        }

        public void Pump(int ms = 100)
        {
            // Processes messages every 5 ms until the time is up, so timers, animations and
            // callbacks on this thread keep running; a plain Sleep would freeze them.
            var end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        public void Until(Func<bool> condition, int ms = 5000)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (!condition())
            {
                // Fails with "timed out" once the deadline (5000 ms by default) passes; a
                // condition already true returns at once without pumping.
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        /// <summary>
        /// Runs the action while answering the message box it opens; returns the box's text.
        /// </summary>
        public string Answer(DialogResult answer, Action action)
        {
            string text = null;
            // A Windows Forms timer ticks on this thread, so it fires inside the modal loop of the
            // message box that action opens.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var box = Application.OpenForms.OfType<DSkin.Forms.DSkinMessageBox>().FirstOrDefault();
                if (box != null)
                {
                    // Stopped first so a later tick cannot click a second box; clicking the button
                    // whose DialogResult matches closes the box and lets action return. If no box
                    // ever appears, text stays null.
                    timer.Stop();
                    text = box.Controls.OfType<Label>().First().Text;
                    box.Controls.OfType<Button>().First(b => b.DialogResult == answer).PerformClick();
                }
            };
            timer.Start();
            action();
            timer.Dispose();
            return text;
        }

        /// <summary>
        /// Presses the left button at a screen point and drags by (dx, dy), as a user does.
        /// </summary>
        public void Drag(Point from, int dx, int dy)
        {
            Pump(100);
            // Presses, nudges 2 px so the control sees movement, then moves to the target and
            // releases; e.g. from (100,200) with dx 0, dy 80 it goes to (102,202), then (100,280).
            string args = string.Format("mousemove {0} {1} mousedown 1 sleep 0.2 mousemove {2} {3} sleep 0.2 mousemove {4} {5} sleep 0.3 mouseup 1", from.X, from.Y, from.X + 2, from.Y + 2, from.X + dx, from.Y + dy);
            var xdotool = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("xdotool", args) { UseShellExecute = false });
            // Pumping while xdotool runs lets the app handle the real mouse events during the
            // drag.
            Until(() => xdotool.HasExited);
            Pump(200);
        }

        /// <summary>
        /// Drags the paths from the shared drag source (../shared/tools/dragsrc.py beside the
        /// checkout) onto the middle of the window, as from a file manager; true when it was taken.
        /// </summary>
        public bool DropFiles(Control window, params string[] paths)
        {
            // Walks up from the test assembly's folder until a parent holds
            // shared/tools/dragsrc.py.
            string root = Path.GetDirectoryName(new Uri(typeof(App).Assembly.CodeBase).LocalPath);
            while (!File.Exists(Path.Combine(root, "shared", "tools", "dragsrc.py")))
            {
                root = Path.GetDirectoryName(root);
            }
            // The script and every path are quoted, so paths with spaces stay whole; the source
            // window is placed at 0,400.
            var start = new System.Diagnostics.ProcessStartInfo("/usr/bin/python3", "\"" + Path.Combine(root, "shared", "tools", "dragsrc.py") + "\" --at 0,400 \"" + string.Join("\" \"", paths) + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
            var said = new BlockingCollection<string>();
            using (var source = System.Diagnostics.Process.Start(start))
            {
                // Each stdout line is collected; a null line at end of output is stored as an
                // empty string.
                source.OutputDataReceived += (s, e) => said.Add(e.Data ?? "");
                source.BeginOutputReadLine();
                Until(() => said.Contains("ready 0,400"), 10000);
                Point to = window.PointToScreen(new Point(window.Width / 2, window.Height / 2));
                // Presses at 60,430, inside the source window at 0,400, moves to start the drag,
                // then stops 10 px left of the window centre before the centre itself and
                // releases.
                string args = string.Format("mousemove 60 430 mousedown 1 sleep 0.2 mousemove 80 440 sleep 0.2 mousemove {0} {1} sleep 0.3 mousemove {2} {3} sleep 0.3 mouseup 1", to.X - 10, to.Y, to.X, to.Y);
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("xdotool", args) { UseShellExecute = false });
                Until(() => said.Contains("end"), 10000);
                Pump(200);
                source.Kill();
            }
            // The drop counts as taken unless the source printed any line starting with "failed".
            return !said.Any(l => l.StartsWith("failed"));
        }

        /// <summary>
        /// Writes a WAV of a sine tone under the test's folder, with INFO tags when given (name~seconds~title~artist); other names get ten bytes that are no audio.
        /// </summary>
        public string Wav(string name)
        {
            string path = Path.Combine(Folder, name);
            if (File.Exists(path))
            {
                // An existing file is returned unchanged, so repeated calls with the same name
                // give the same path without rewriting it.
                return path;
            }
            if (!name.EndsWith(".wav"))
            {
                // Ten characters of text; the hover test expects exactly "10.00 Byte" for such a
                // file.
                File.WriteAllText(path, "not audio!");
                return path;
            }
            // The name splits on '~': "a~1~Song A~Singer A.wav" gives one second, title "Song A"
            // and artist "Singer A"; "a.wav" gives two seconds and no tags.
            var parts = Path.GetFileNameWithoutExtension(name).Split('~');
            double seconds = parts.Length > 1 ? double.Parse(parts[1]) : 2;
            int rate = 44100, n = (int)(rate * seconds);
            var info = new MemoryStream();
            var w = new BinaryWriter(info);
            if (parts.Length > 3)
            {
                w.Write("INFO".ToCharArray());
                foreach (var tag in new[] { Tuple.Create("INAM", parts[2]), Tuple.Create("IART", parts[3]) })
                {
                    // Appends two NULs, then keeps an even count: "Song A" (6) keeps 8 bytes, a
                    // 5-character text keeps 6. The count uses characters, which match UTF-8 bytes
                    // for ASCII.
                    var bytes = System.Text.Encoding.UTF8.GetBytes(tag.Item2 + "\0\0").Take((tag.Item2.Length + 2) & ~1).ToArray();
                    w.Write(tag.Item1.ToCharArray());
                    w.Write(bytes.Length);
                    w.Write(bytes);
                }
            }
            using (var f = new BinaryWriter(File.Create(path)))
            {
                // The LIST chunk adds its 8-byte header to the INFO payload; 0 when there are no
                // tags, and then no LIST chunk is written.
                int listSize = info.Length > 0 ? 8 + (int)info.Length : 0;
                f.Write("RIFF".ToCharArray());
                // "WAVE" (4) + fmt chunk (8 + 16) + data header (8) + samples + LIST; for two
                // seconds, 88200 samples give 4 + 24 + 8 + 176400 = 176436.
                f.Write(4 + 24 + 8 + n * 2 + listSize);
                f.Write("WAVEfmt ".ToCharArray());
                // PCM format 1, mono, 44100 Hz, byte rate 88200, block align 2, 16-bit samples.
                f.Write(16);
                f.Write((short)1);
                f.Write((short)1);
                f.Write(rate);
                f.Write(rate * 2);
                f.Write((short)2);
                f.Write((short)16);
                f.Write("data".ToCharArray());
                f.Write(n * 2);
                for (int i = 0; i < n; i++)
                {
                    // A 646 Hz sine at amplitude 12000 out of the 16-bit maximum of 32767.
                    f.Write((short)(12000 * Math.Sin(2 * Math.PI * 646 * i / rate)));
                }
                if (listSize > 0)
                {
                    f.Write("LIST".ToCharArray());
                    f.Write((int)info.Length);
                    f.Write(info.ToArray());
                }
            }
            return path;
        }

        public void Dispose()
        {
            // Playback stops before the forms go, then the forms are copied to an array because
            // disposing them changes OpenForms.
            Player.MusicCore.Stop(true);
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
            {
                f.Dispose();
            }
            Pump(50);
            File.Delete(ConfigPath);
            try
            {
                // An IOException, e.g. from a file still held open, is ignored so cleanup cannot
                // fail the test.
                Directory.Delete(Folder, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
