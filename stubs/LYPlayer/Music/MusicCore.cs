// Stand-in for the host player (LYPlayer): its audio engine. A 16-bit PCM WAV reader takes the
// place of the decoder; there is no sound device, so a clock advances the position while playing.
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace LYPlayer.Music
{
    public enum PlayStates
    {
        Play,
        Pause,
        Stop,
        MediaEnded
    }

    public class MusicEventArgs : EventArgs
    {
        public MusicEventArgs(PlayStates playState)
        {
            PlayState = playState;
        }

        public PlayStates PlayState { get; private set; }
    }

    public class TagInfo
    {
        public TagInfo(string title, string artist)
        {
            Title = title;
            Artist = artist;
        }

        public string Title { get; private set; }

        public string Artist { get; private set; }
    }

    public class MusicCore
    {
        private readonly Stopwatch clock = new Stopwatch();
        private readonly Timer timer;
        private WaveData wave;
        private double startSeconds;

        /// <summary>
        /// Create on the UI thread: the end-of-track timer runs on its message loop.
        /// </summary>
        public MusicCore()
        {
            FileName = "";
            PlayState = PlayStates.Stop;
            TagsInfo = new TagInfo("", "");
            Volume = 50;
            timer = new Timer { Interval = 50 };
            timer.Tick += Timer_Tick;
            timer.Start();
        }

        public event EventHandler<MusicEventArgs> StateChanged;

        public event EventHandler MediaEnded;

        public event EventHandler CreateStreamStart;

        public event EventHandler CreateStreamFailed;

        public string FileName { get; private set; }

        public PlayStates PlayState { get; private set; }

        public TagInfo TagsInfo { get; private set; }

        /// <summary>
        /// 0 to 100.
        /// </summary>
        public int Volume { get; set; }

        public bool Silence { get; set; }

        private double Length
        {
            get
            {
                return wave == null ? 0 : wave.Seconds;
            }
        }

        private double Position
        {
            get
            {
                return Math.Min(startSeconds + clock.Elapsed.TotalSeconds, Length);
            }
        }

        /// <summary>
        /// Position over length, 0 to 1; setting it seeks.
        /// </summary>
        public double Schedule
        {
            get
            {
                return Length == 0 ? 0 : Position / Length;
            }
            set
            {
                startSeconds = Math.Max(0, Math.Min(1, value)) * Length;
                if (clock.IsRunning)
                {
                    clock.Restart();
                }
                else
                {
                    clock.Reset();
                }
            }
        }

        public string GetFormatTime()
        {
            return FormatTime(Position);
        }

        internal static string FormatTime(double seconds)
        {
            int s = (int)seconds;
            return (s / 60).ToString("00") + ":" + (s % 60).ToString("00");
        }

        /// <summary>
        /// Stops at the start; raises CreateStreamStart, or CreateStreamFailed when the file
        /// cannot be read.
        /// </summary>
        internal bool Open(string fileName)
        {
            clock.Reset();
            startSeconds = 0;
            SetState(PlayStates.Stop);
            FileName = fileName;
            wave = WaveData.Load(fileName);
            TagsInfo = wave == null
                ? new TagInfo(Path.GetFileNameWithoutExtension(fileName), "")
                : new TagInfo(wave.Title, wave.Artist);
            EventHandler handler = wave == null ? CreateStreamFailed : CreateStreamStart;
            handler?.Invoke(this, EventArgs.Empty);
            return wave != null;
        }

        internal void Play()
        {
            if (wave != null && PlayState != PlayStates.Play)
            {
                clock.Start();
                SetState(PlayStates.Play);
            }
        }

        internal void Pause()
        {
            if (PlayState == PlayStates.Play)
            {
                clock.Stop();
                SetState(PlayStates.Pause);
            }
        }

        /// <summary>
        /// Stops at position 0; closeFile also lets go of the file.
        /// </summary>
        public void Stop(bool closeFile)
        {
            clock.Reset();
            startSeconds = 0;
            if (closeFile)
            {
                wave = null;
                FileName = "";
                TagsInfo = new TagInfo("", "");
            }
            SetState(PlayStates.Stop);
        }

        /// <summary>
        /// 512 magnitudes of the FFT of the 1024 mono samples at the position, scaled by 1/1024;
        /// all zero when not playing.
        /// </summary>
        public float[] GetFFTData()
        {
            const int n = 1024;
            float[] result = new float[n / 2];
            if (PlayState != PlayStates.Play)
            {
                return result;
            }
            double[] re = new double[n];
            double[] im = new double[n];
            int start = (int)(Position * wave.SampleRate);
            for (int i = 0; i < n && start + i < wave.Samples.Length; i++)
            {
                re[i] = wave.Samples[start + i];
            }
            Fft(re, im);
            for (int k = 0; k < n / 2; k++)
            {
                result[k] = (float)(Math.Sqrt(re[k] * re[k] + im[k] * im[k]) / n);
            }
            return result;
        }

        /// <summary>
        /// In-place iterative radix-2 FFT; the length must be a power of two.
        /// </summary>
        private static void Fft(double[] re, double[] im)
        {
            int n = re.Length;
            for (int i = 1, j = 0; i < n; i++)
            {
                int bit = n >> 1;
                for (; (j & bit) != 0; bit >>= 1)
                {
                    j ^= bit;
                }
                j ^= bit;
                if (i < j)
                {
                    double t = re[i]; re[i] = re[j]; re[j] = t;
                    t = im[i]; im[i] = im[j]; im[j] = t;
                }
            }
            for (int len = 2; len <= n; len <<= 1)
            {
                double angle = -2 * Math.PI / len;
                for (int i = 0; i < n; i += len)
                {
                    for (int k = 0; k < len / 2; k++)
                    {
                        double wr = Math.Cos(angle * k);
                        double wi = Math.Sin(angle * k);
                        int a = i + k;
                        int b = a + len / 2;
                        double xr = re[b] * wr - im[b] * wi;
                        double xi = re[b] * wi + im[b] * wr;
                        re[b] = re[a] - xr;
                        im[b] = im[a] - xi;
                        re[a] += xr;
                        im[a] += xi;
                    }
                }
            }
        }

        private void SetState(PlayStates state)
        {
            if (PlayState != state)
            {
                PlayState = state;
                StateChanged?.Invoke(this, new MusicEventArgs(state));
            }
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            if (PlayState == PlayStates.Play && startSeconds + clock.Elapsed.TotalSeconds >= Length)
            {
                clock.Reset();
                startSeconds = Length;
                SetState(PlayStates.MediaEnded);
                MediaEnded?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// A 16-bit PCM WAV file read into memory as mono samples (-1 to 1) with its INFO tags.
    /// </summary>
    internal class WaveData
    {
        public float[] Samples { get; private set; }

        public int SampleRate { get; private set; }

        public string Title { get; private set; }

        public string Artist { get; private set; }

        public double Seconds
        {
            get
            {
                return (double)Samples.Length / SampleRate;
            }
        }

        /// <summary>
        /// Null when the file is missing or is not 16-bit PCM WAV. Title falls back to the file
        /// name without extension, Artist to "".
        /// </summary>
        public static WaveData Load(string fileName)
        {
            try
            {
                using (BinaryReader r = new BinaryReader(File.OpenRead(fileName)))
                {
                    string riff = Id(r);
                    r.ReadInt32();
                    if (riff != "RIFF" || Id(r) != "WAVE")
                    {
                        return null;
                    }
                    WaveData w = new WaveData { Title = Path.GetFileNameWithoutExtension(fileName), Artist = "" };
                    int format = 0, channels = 0, bits = 0;
                    byte[] data = null;
                    Stream s = r.BaseStream;
                    while (s.Position + 8 <= s.Length)
                    {
                        string id = Id(r);
                        int size = r.ReadInt32();
                        long next = s.Position + size + (size & 1);
                        if (id == "fmt ")
                        {
                            format = r.ReadInt16();
                            channels = r.ReadInt16();
                            w.SampleRate = r.ReadInt32();
                            r.ReadBytes(6);
                            bits = r.ReadInt16();
                        }
                        else if (id == "data")
                        {
                            data = r.ReadBytes(size);
                        }
                        else if (id == "LIST" && Id(r) == "INFO")
                        {
                            while (s.Position + 8 <= next)
                            {
                                string tag = Id(r);
                                int length = r.ReadInt32();
                                string value = Encoding.UTF8.GetString(r.ReadBytes(length)).TrimEnd('\0').Trim();
                                s.Position += length & 1;
                                if (tag == "INAM" && value != "")
                                {
                                    w.Title = value;
                                }
                                else if (tag == "IART")
                                {
                                    w.Artist = value;
                                }
                            }
                        }
                        s.Position = next;
                    }
                    if (format != 1 || bits != 16 || channels < 1 || w.SampleRate < 1 || data == null || data.Length < 2 * channels)
                    {
                        return null;
                    }
                    int frames = data.Length / (2 * channels);
                    w.Samples = new float[frames];
                    for (int f = 0; f < frames; f++)
                    {
                        int sum = 0;
                        for (int c = 0; c < channels; c++)
                        {
                            sum += BitConverter.ToInt16(data, (f * channels + c) * 2);
                        }
                        w.Samples[f] = sum / (32768f * channels);
                    }
                    return w;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static string Id(BinaryReader r)
        {
            return Encoding.ASCII.GetString(r.ReadBytes(4));
        }
    }
}
