/*
 * Runs the real program on its own thread and feeds it keys and mouse events to check what the
 * handlers wired in AppState do. The shared Started fixture starts Main, waits until the message
 * loop goes idle, runs each check on the window's thread through Invoke and closes the window at
 * the end. The tests raise events by calling the form's protected On methods through reflection,
 * and they clear LastKeys first because that state is shared.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using App.KeyInput;
using Xunit;
using ZoneGraphing;
using static App.Tests.AppTests;

namespace App.Tests
{
    /// <summary>
    /// Starts the program as its start does, on a thread of its own, and closes it at the end.
    /// </summary>
    public sealed class Started : IDisposable
    {
        readonly Thread thread;

        public Started()
        {
            var running = new ManualResetEventSlim();
            thread = new Thread(() =>
            {
                // Application.Idle is raised once the message loop has no pending work, which
                // shows the window is up.
                Application.Idle += (sender, e) => running.Set();
                // Main is non-public, so it is found by reflection; the thread stays in this call
                // until Main returns.
                typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            });
            // Windows Forms needs a single-threaded apartment, and the apartment must be set
            // before the thread starts.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Fails the fixture if the window is not running within one minute.
            Assert.True(running.Wait(TimeSpan.FromMinutes(1)));
        }

        /// <summary>
        /// Control.Invoke runs act on the thread that owns the window and returns its result.
        /// </summary>
        public T On<T>(Func<T> act) => (T)AppState.MainWindow.Invoke(act);

        public void Dispose()
        {
            On<object>(() => { AppState.MainWindow.Close(); return null; });
            // Waits for Main to return after the close.
            thread.Join();
        }
    }

    public class WindowTests : IClassFixture<Started>
    {
        readonly Started window;

        public WindowTests(Started window) => this.window = window;

        void Type(string keys) => window.On<object>(() =>
        {
            foreach (char key in keys)
            {
                // OnKeyPress raises the form's KeyPress event, so each character reaches the
                // subscribed handlers as a typed key would, one at a time and in order.
                typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(AppState.MainWindow, new object[] { new KeyPressEventArgs(key) });
            }
            return null;
        });

        void Mouse(string name, MouseButtons button, int x, int y) => window.On<object>(() =>
            typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(AppState.MainWindow, new object[] { new MouseEventArgs(button, 1, x, y, 0) }));

        // What the handlers draw goes to a bitmap in place of the window.
        Bitmap OnBitmap()
        {
            var bitmap = new Bitmap(1300, 700);
            // Handlers draw through AppState.FormGraphics, so pointing it at the bitmap lets
            // GetPixel read their output.
            AppState.FormGraphics = Graphics.FromImage(bitmap);
            AppState.FormGraphics.Clear(Color.White);
            return bitmap;
        }

        [Fact]
        public void The_start_shows_the_titled_window_with_its_label()
        {
            Assert.True(window.On(() => AppState.MainWindow.Controls.Contains(AppState.InfoLabel) && AppState.MainWindow.Visible && AppState.MainWindow.TopMost));
            Assert.Equal($"{ZoneGraphs.token_counter} tokens left so far", window.On(() => AppState.MainWindow.Text));
            Assert.Equal(new Point(50, 50), window.On(() => AppState.InfoLabel.Location));
            Assert.Equal(Color.White, window.On(() => AppState.MainWindow.BackColor));
        }

        [Fact]
        public void A_key_shows_in_the_label_and_joins_the_typed_line()
        {
            AppState.LastKeys = "";
            Type("ab");
            Assert.Equal("b", window.On(() => AppState.InfoLabel.Text));
            Assert.Equal("ab", AppState.LastKeys);
        }

        [Fact]
        public void Backspace_control_keys_and_ctrl_s_take_their_own_paths()
        {
            AppState.LastKeys = "";
            Type("ab\b\u0001");
            // Backspace drops "b", and Ctrl+A is a control key that is not appended, which leaves
            // "a".
            Assert.Equal("a", AppState.LastKeys);
            string file = ZoneGraphs.filenamer("user", "ref");
            string before = Read(file);
            AppState.LastKeys = "";
            // Ctrl+S files the typed line as gSw_FILING does with the same items, appending "text.
            // ", and then clears the typed line.
            Type("c text a b c . user ref\u0013");
            Assert.Equal(before + "text. ", Read(file));
            Assert.Equal("", AppState.LastKeys);
        }

        [Fact]
        public void Enter_analyzes_the_typed_line()
        {
            using (Bitmap bitmap = OnBitmap())
            {
                AppState.LastKeys = "";
                Type("MENU\r");
                // Enter analyzes "MENU", draws its LightGray zone at 10, 510 and clears the typed
                // line; "hello" then gets the DRAW caption.
                Assert.Equal(Color.LightGray.ToArgb(), bitmap.GetPixel(10, 510).ToArgb());
                Assert.Equal("", AppState.LastKeys);
                Type("hello\r");
                Assert.Equal("DRAW (/)", window.On(() => AppState.InfoLabel.Text));
            }
        }

        [Fact]
        public void The_right_button_pages_and_the_left_button_scribbles()
        {
            using (Bitmap bitmap = OnBitmap())
            {
                AppState.LastKeys = "";
                window.On(() => AppState.InfoLabel.Text = "-");
                Mouse("OnMouseDown", MouseButtons.Left, 5, 5);
                Assert.Equal("-", window.On(() => AppState.InfoLabel.Text));
                Mouse("OnMouseDown", MouseButtons.Right, 5, 5);
                // The right button pages back the file for two empty names, and the label shows
                // that file's text.
                Assert.Equal(ZoneGraphs.print_file(".", "", ZoneGraphs.filenamer("", "")), window.On(() => AppState.InfoLabel.Text));
                Mouse("OnMouseMove", MouseButtons.None, 100, 600);
                Mouse("OnMouseMove", MouseButtons.Left, 300, 600);
                Mouse("OnMouseMove", MouseButtons.None, 500, 650);
                // The left-button move draws from 100, 600 to 300, 600, so 200, 600 is black. The
                // move with no button leaves 400, 625, midway to 500, 650, white.
                Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(200, 600).ToArgb());
                Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(400, 625).ToArgb());
            }
        }
    }
}
