/*
 * xUnit tests that start the app through App.Run, checking where the main window and list appear,
 * how given file names become list rows, and when a location saved in the config file is restored.
 */
using System.IO;
using System.Windows.Forms;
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
                // Expects the main window centred in the working area but raised 200 pixels; the 0
                // to 1 range allows for integer-division rounding.
                Assert.InRange(app.Main.Top - ((screen.Height - app.Main.Height) / 2 - 200), 0, 1);
                Assert.Equal(app.Main.Left + 33, app.List.Left);
                Assert.Equal(app.Main.Top + 110, app.List.Top);
                // Each given file becomes one numbered row, in the order the files were passed.
                Assert.Equal(new[] { "001 Singer A - Song A 00:03", "002 plain~2 00:02" }, app.Rows());
            }, "a~3~Song A~Singer A.wav", "plain~2.wav");
        }

        [Fact]
        public void SavedLocationIsRestoredOnlyWhenTheWindowFits()
        {
            App.Run(app =>
            {
                File.WriteAllText(App.ConfigPath, "Location=40,50");
                app.Show();
                Assert.Equal(new System.Drawing.Point(40, 50), app.Main.Location);
                // X of 5000 puts the window outside the screen, so the default raised-centre top
                // is expected instead.
                File.WriteAllText(App.ConfigPath, "Location=5000,50");
                app.Show();
                var screen = Screen.FromControl(app.Main).WorkingArea;
                Assert.InRange(app.Main.Top - ((screen.Height - app.Main.Height) / 2 - 200), 0, 1);
            });
        }
    }
}
