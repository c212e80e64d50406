// Replacement for the DSkin UI library (forms, animations, message box), written from the
// skin's calls.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DSkin.Animations;
using DSkin.DirectUI;
using DSkin.Forms;

namespace DSkin
{
    public enum TextShowModes
    {
        None
    }

    public static class NativeMethods
    {
        /// <summary>
        /// Moves the window of the handle with the pointer for as long as the left button stays
        /// pressed.
        /// </summary>
        public static void MouseToMoveControl(IntPtr handle)
        {
            Control form = Control.FromHandle(handle);
            Point start = Control.MousePosition;
            Point location = form.Location;
            DSkinForm.Repeat(15, () =>
            {
                if (form.IsDisposed || (Control.MouseButtons & MouseButtons.Left) == 0)
                {
                    return false;
                }
                Point p = Control.MousePosition;
                form.Location = new Point(location.X + p.X - start.X, location.Y + p.Y - start.Y);
                return true;
            });
        }
    }
}

namespace DSkin.Animations
{
    public class AnimationEventArgs : EventArgs
    {
    }

    /// <summary>
    /// A form's show (Asc) or hide animation: it runs over a short time on a timer.
    /// </summary>
    public class Animation
    {
        public event EventHandler<AnimationEventArgs> AnimationStarted;
        public event EventHandler<AnimationEventArgs> AnimationEnd;

        public bool Asc { get; set; }
        public bool IsPlaying { get; private set; }

        public void Start()
        {
            IsPlaying = true;
            if (AnimationStarted != null)
            {
                AnimationStarted(this, new AnimationEventArgs());
            }
            int steps = 10;
            DSkinForm.Repeat(20, () =>
            {
                if (--steps > 0)
                {
                    return true;
                }
                IsPlaying = false;
                if (AnimationEnd != null)
                {
                    AnimationEnd(this, new AnimationEventArgs());
                }
                return false;
            });
        }
    }
}

namespace DSkin.Forms
{
    public enum AnimationTypes
    {
        None,
        QuickFade,
        Scale
    }

    public enum MoveModes
    {
        None
    }

    public class DSkinForm : Form
    {
        private bool shown;
        private bool loaded;
        private bool closeAnimated;

        public DSkinForm()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            StartPosition = FormStartPosition.CenterScreen;
            // A skin window is borderless, and takes drops when its own DragEnter gives an effect.
            FormBorderStyle = FormBorderStyle.None;
            AllowDrop = true;
            Animation = new Animation();
            Animation.AnimationEnd += (s, e) =>
            {
                if (closeAnimated)
                {
                    Close();
                }
            };
        }

        public event EventHandler<PaintEventArgs> LayeredPaintEvent;

        /// <summary>
        /// Raised once, as on .NET; Mono loads a form again each time its handle is recreated.
        /// </summary>
        public new event EventHandler Load;

        public AnimationTypes AnimationType { get; set; }
        public Animation Animation { get; private set; }
        public bool CanResize { get; set; }
        public TextShowModes CaptionShowMode { get; set; }
        public bool DoubleClickMaximized { get; set; }
        public bool DragChangeBackImage { get; set; }
        public bool DrawIcon { get; set; }
        public bool ShowSystemButtons { get; set; }
        public MoveModes MoveMode { get; set; }

        public Control.ControlCollection DUIControls
        {
            get { return Controls; }
        }

        public bool IsPlaying
        {
            get { return Animation.IsPlaying; }
        }

        /// <summary>
        /// Repaints the window with its children.
        /// </summary>
        public new void Invalidate()
        {
            base.Invalidate(true);
        }

        public void MoveForm()
        {
            NativeMethods.MouseToMoveControl(Handle);
        }

        /// <summary>
        /// Moves an int property from one value to another over the given time.
        /// </summary>
        public void DoEffect(int from, int to, int ms, string propertyName, Action<object> done)
        {
            var property = GetType().GetProperty(propertyName);
            DateTime start = DateTime.Now;
            Repeat(15, () =>
            {
                double t = Math.Min(1, (DateTime.Now - start).TotalMilliseconds / ms);
                property.SetValue(this, from + (int)((to - from) * t), null);
                if (t < 1)
                {
                    return true;
                }
                done(this);
                return false;
            });
        }

        /// <summary>
        /// Calls the step on a timer until it returns false.
        /// </summary>
        public void DoEffect(Func<bool> step)
        {
            Repeat(15, step);
        }

        internal static void Repeat(int interval, Func<bool> step)
        {
            var timer = new Timer { Interval = interval };
            timer.Tick += (s, e) =>
            {
                if (!step())
                {
                    timer.Dispose();
                }
            };
            timer.Start();
        }

        /// <summary>
        /// A skin keeps its designed pixel sizes: the font-based autoscale is not applied.
        /// </summary>
        protected override bool ScaleChildren
        {
            get { return false; }
        }

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
        }

        /// <summary>
        /// A centred window is placed before Load, so that Load may move it on.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            bool centred = StartPosition == FormStartPosition.CenterScreen;
            if (centred)
            {
                CenterToScreen();
            }
            base.OnLoad(e);
            if (!loaded && Load != null)
            {
                Load(this, e);
            }
            loaded = true;
            if (centred)
            {
                StartPosition = FormStartPosition.Manual;
            }
        }

        /// <summary>
        /// New child windows stack in creation order; once they exist, their stacking is set
        /// back to DSkin's: windowed controls over the DirectUI layer, in collection order (the
        /// first on top), and a later DirectUI control over an earlier one.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            BeginInvoke(new Action(() => Restack(this)));
        }

        private static void Restack(Control control)
        {
            var children = control.Controls.Cast<Control>();
            foreach (Control child in children.OfType<DuiBaseControl>().Concat(children.Where(c => !(c is DuiBaseControl)).Reverse()).ToArray())
            {
                child.BringToFront();
                Restack(child);
            }
        }

        /// <summary>
        /// The size stays within MinimumSize and MaximumSize, also when MaximumSize shrinks.
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            width = MaximumSize.Width > 0 ? Math.Min(width, MaximumSize.Width) : width;
            height = MaximumSize.Height > 0 ? Math.Min(height, MaximumSize.Height) : height;
            base.SetBoundsCore(x, y, Math.Max(width, MinimumSize.Width), Math.Max(height, MinimumSize.Height), specified);
        }

        protected override void OnMaximumSizeChanged(EventArgs e)
        {
            base.OnMaximumSizeChanged(e);
            SetBoundsCore(Left, Top, Width, Height, BoundsSpecified.Size);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (!shown && AnimationType != AnimationTypes.None)
            {
                shown = true;
                Animation.Asc = true;
                Animation.Start();
            }
        }

        /// <summary>
        /// A form with an animation plays it backwards before it really closes.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (!e.Cancel && !closeAnimated && AnimationType != AnimationTypes.None)
            {
                e.Cancel = true;
                closeAnimated = true;
                Animation.Asc = false;
                Animation.Start();
            }
        }

        /// <summary>
        /// With no compositor, what lies behind a transparent window is painted black.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor.A == 255 ? BackColor : Color.Black);
            base.OnPaintBackground(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (LayeredPaintEvent != null)
            {
                LayeredPaintEvent(this, e);
            }
        }
    }

    /// <summary>
    /// A modal box with the text and the buttons asked for; Show returns the answer.
    /// </summary>
    public class DSkinMessageBox : Form
    {
        private DSkinMessageBox(string text, string caption, MessageBoxButtons buttons)
        {
            Text = caption;
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(300, 110);
            Controls.Add(new Label { Text = text, Location = new Point(12, 12), Size = new Size(276, 50) });
            DialogResult[] answers = buttons == MessageBoxButtons.YesNo ? new[] { DialogResult.Yes, DialogResult.No } : new[] { DialogResult.OK };
            for (int i = 0; i < answers.Length; i++)
            {
                Controls.Add(new Button { Text = answers[i].ToString(), DialogResult = answers[i], Location = new Point(120 + 90 * i, 72) });
            }
        }

        public static DialogResult Show(string text)
        {
            return Show(text, "", MessageBoxButtons.OK);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            using (var box = new DSkinMessageBox(text, caption, buttons))
            {
                return box.ShowDialog();
            }
        }
    }
}
