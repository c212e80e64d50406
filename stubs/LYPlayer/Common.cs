// Stand-in for the host player (LYPlayer): the small shared types the skin uses —
// the skin interface, settings file, string helpers, pair, account and the window icon.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace LYPlayer
{
    /// <summary>
    /// What a skin's main window offers the host.
    /// </summary>
    public interface IMainUI
    {
        MainPlayer MainPlayer { get; set; }

        event EventHandler UIClosed;

        void ShowUI();
    }

    /// <summary>
    /// Settings kept as key=value lines; every SetValue writes the file at once.
    /// </summary>
    public class Config
    {
        private readonly string path;
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public Config(string path)
        {
            this.path = path;
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    int i = line.IndexOf('=');
                    if (i > 0)
                    {
                        values[line.Substring(0, i)] = line.Substring(i + 1);
                    }
                }
            }
        }

        public string GetValue(string key)
        {
            string value;
            return values.TryGetValue(key, out value) ? value : null;
        }

        public void SetValue(string key, string value)
        {
            values[key] = value;
            File.WriteAllLines(path, values.Select(a => a.Key + "=" + a.Value));
        }
    }

    public static class StringExtensions
    {
        public static int ToInt(this string s)
        {
            int value;
            return int.TryParse(s, out value) ? value : 0;
        }

        public static bool ToBool(this string s)
        {
            bool value;
            return bool.TryParse(s, out value) && value;
        }
    }

    public class Pair<T1, T2>
    {
        public Pair(T1 item, T2 index)
        {
            Item = item;
            Index = index;
        }

        public T1 Item { get; private set; }

        public T2 Index { get; private set; }
    }

    public class Member
    {
        public string UserName { get; set; }

        public Image Avatar { get; set; }
    }

    /// <summary>
    /// The signed-in account. There is no sign-in service: the host menu signs in the system user.
    /// </summary>
    public static class MemberManager
    {
        public static event EventHandler Logined;

        public static event EventHandler Logouted;

        public static Member Member { get; private set; }

        internal static void SignIn(string userName, Image avatar)
        {
            Member = new Member { UserName = userName, Avatar = avatar };
            Logined?.Invoke(null, EventArgs.Empty);
        }

        internal static void SignOut()
        {
            Member = null;
            Logouted?.Invoke(null, EventArgs.Empty);
        }
    }
}

namespace LYPlayer.Properties
{
    public class Resources
    {
        /// <summary>
        /// A blank 32x32 icon made in code.
        /// </summary>
        public static Icon icon = Icon.FromHandle(new Bitmap(32, 32).GetHicon());
    }
}
