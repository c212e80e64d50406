// Stand-in for the host player (LYPlayer): the start of the program, the host's part.
// It creates the player, adds the files given as arguments and shows the skin from CoolBlack.dll,
// with a tray icon that shows it again.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace LYPlayer
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            string folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            MainPlayer player = new MainPlayer(Path.Combine(folder, "data"));
            if (args.Length > 0)
            {
                player.AddMusicFiles(args.Select(Path.GetFullPath).ToArray(), null);
            }
            Assembly skin = Assembly.LoadFrom(Path.Combine(folder, "CoolBlack.dll"));
            Type type = skin.GetExportedTypes().First(t => typeof(IMainUI).IsAssignableFrom(t) && !t.IsAbstract);
            IMainUI ui = (IMainUI)Activator.CreateInstance(type);
            ui.MainPlayer = player;
            ui.UIClosed += (s, e) => Application.ExitThread();
            // The tray icon brings the skin back after its close or minimise has hidden it.
            NotifyIcon tray = new NotifyIcon { Icon = Properties.Resources.icon, ContextMenuStrip = player.MainContextMenuStrip, Visible = true };
            tray.MouseClick += (s, e) =>
            {
                if (e.Button == MouseButtons.Left)
                {
                    ui.ShowUI();
                }
            };
            ui.ShowUI();
            Application.Run();
            tray.Dispose();
        }
    }
}
