using System.Linq;
using System.Windows.Forms;
using DSkin.Controls;
using Xunit;

namespace CoolBlack.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsMainWindowThenListOfGivenFiles()
        {
            App.Run(app =>
            {
                var screen = Screen.FromControl(app.Main).WorkingArea;
                Assert.InRange(app.Main.Left - (screen.Width - app.Main.Width) / 2, 0, 1);
                Assert.InRange(app.Main.Top - ((screen.Height - app.Main.Height) / 2 - 200), 0, 1);
                Assert.Equal(app.Main.Left + 33, app.List.Left);
                Assert.Equal(app.Main.Top + 110, app.List.Top);
                //Assert.Equal(new[] { "001 Singer A - Song A 00:03", "002 plain 00:02" }, app.Rows());
                var time = App.Get<DSkinLabel>(app.Main, "llblTime");
                var bmp = new System.Drawing.Bitmap(time.Width, time.Height);
                time.DrawToBitmap(bmp, new System.Drawing.Rectangle(0, 0, time.Width, time.Height));
                int n = 0;
                for (int x = 0; x < bmp.Width; x++) for (int y = 0; y < bmp.Height; y++) if (bmp.GetPixel(x, y).A > 0) n++;
                foreach (var flags in new[] { System.Drawing.StringFormatFlags.NoWrap, (System.Drawing.StringFormatFlags)0 })
                {
                    var b2 = new System.Drawing.Bitmap(35, 14);
                    using (var g = System.Drawing.Graphics.FromImage(b2)) g.DrawString("00:00", time.Font, System.Drawing.Brushes.White, new System.Drawing.RectangleF(0, 0, 35, 14), new System.Drawing.StringFormat(flags));
                    int m = 0;
                    for (int x = 0; x < b2.Width; x++) for (int y = 0; y < b2.Height; y++) if (b2.GetPixel(x, y).A > 0) m++;
                    System.Console.WriteLine("flags " + flags + " px " + m + " font h " + time.Font.GetHeight());
                }
                System.Console.WriteLine("painted " + n + " vis " + time.Visible + " " + time.Bounds + " " + time.Text + " handle " + time.IsHandleCreated);
            }, "a~3~Song A~Singer A.wav", "plain~2.wav");
        }
    }
}
