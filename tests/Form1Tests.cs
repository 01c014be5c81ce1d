/*
 * These tests drive Form1 only through its buttons and its Label1 text. The reader's sensor image
 * is a 48×64 binary PGM in a temp file whose path goes in FPENGINE_SENSOR. Each test writes a
 * finger with PlaceFinger, opens the form with Start, then presses buttons with Click, which pumps
 * events until a final status appears. xUnit builds a new instance per test, so the constructor
 * resets the environment and Dispose removes the form and the file each time.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace vbdemo.Tests
{
    /// <summary>
    /// Drives Form1 by its own buttons and timer against the reader's stand-in (stubs/), whose
    /// sensor is the PGM file named by FPENGINE_SENSOR.
    /// </summary>
    public class Form1Tests : IDisposable
    {
        /// <summary>
        /// The Guid gives each test instance its own sensor file.
        /// </summary>
        private readonly string sensor = Path.Combine(Path.GetTempPath(), "vbdemo-sensor-" + Guid.NewGuid() + ".pgm");
        private Form1 form;

        public Form1Tests()
        {
            Environment.SetEnvironmentVariable("FPENGINE_SENSOR", sensor);
            // With no password set, linking succeeds; StartReportsWhichStepFailed sets one to make
            // the link step fail.
            Environment.SetEnvironmentVariable("FPENGINE_PASSWORD", null);
        }

        public void Dispose()
        {
            form?.Dispose();
            // File.Delete does not throw when the file is absent, so tests that never place a
            // finger still clean up.
            File.Delete(sensor);
        }

        /// <summary>
        /// Gray levels are multiples of 4 from 0 to 252. For example, (5,9) gives (35+27)%64*4 =
        /// 248, and FingerB gives 255-248 = 7 there, so the two fingers differ at every pixel.
        /// </summary>
        private static int FingerA(int x, int y) => (x * 7 + y * 3) % 64 * 4;

        private static int FingerB(int x, int y) => 255 - FingerA(x, y);

        private void PlaceFinger(Func<int, int, int> gray)
        {
            using (var file = File.Create(sensor))
            {
                // P5 is binary PGM: width 48, height 64, maxval 255. The bytes follow row by row
                // with x varying fastest.
                var header = System.Text.Encoding.ASCII.GetBytes("P5\n# finger\n48 64\n255\n");
                file.Write(header, 0, header.Length);
                for (int y = 0; y < 64; y++)
                    for (int x = 0; x < 48; x++)
                        file.WriteByte((byte)gray(x, y));
            }
        }

        private string Start()
        {
            form = new Form1();
            form.Show();
            // Pending messages are handled before the label is read, so it shows the open and link
            // result.
            Application.DoEvents();
            return form.Controls["Label1"].Text;
        }

        /// <summary>Clicks a button, then pumps events until the label shows a final state.</summary>
        private string Click(string button)
        {
            var label = form.Controls["Label1"];
            // The loop stops only when the text has changed from this value and ends in a final
            // status. After 10 seconds it returns whatever the label shows.
            string before = label.Text;
            ((Button)form.Controls[button]).PerformClick();
            for (var until = DateTime.Now.AddSeconds(10); DateTime.Now < until; Thread.Sleep(20))
            {
                Application.DoEvents();
                if (label.Text != before && Regex.IsMatch(label.Text, "(Succeed|Fail|Time Out|Not Ready)$"))
                    break;
            }
            return label.Text;
        }

        [Fact]
        public void StartOpensAndLinksTheReader()
        {
            // The program's own start: Main runs VB's application framework, which shows Form1.
            string label = null;
            // The handler must refer to itself to unsubscribe, so it is declared before it is
            // assigned.
            EventHandler idle = null;
            idle = (sender, e) =>
            {
                // Idle can fire before the main form exists.
                if (Application.OpenForms.Count == 0)
                    return;
                Application.Idle -= idle;
                label = Application.OpenForms[0].Controls["Label1"].Text;
                // Closing the main form ends the message loop, so the Invoke below returns.
                Application.OpenForms[0].Close();
            };
            Application.Idle += idle;
            // This blocks inside the application's message loop until the Idle handler closes the
            // form.
            typeof(Form1).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
            Assert.Equal("Ready", label);
        }

        [Fact]
        public void EnrollSucceedsAndDrawsTheImage()
        {
            // Three images drawn before this Enroll: each device context must have been released.
            PlaceFinger(FingerB);
            Start();
            Click("Button1");
            Click("Button2");
            PlaceFinger(FingerA);
            Assert.Equal("Enrol Fingerprint Template Succeed", Click("Button1"));

            // Client point (10,80) is where the enrolled image is expected. Since the image is
            // gray, its red channel equals FingerA: pixel (5,9) should read 248.
            var at = form.PointToScreen(new Point(10, 80));
            using (var shot = new Bitmap(48, 64))
            {
                using (var g = Graphics.FromImage(shot))
                    g.CopyFromScreen(at, Point.Empty, shot.Size);
                foreach (var p in new[] { new Point(0, 0), new Point(5, 9), new Point(47, 63), new Point(30, 20) })
                    Assert.Equal(FingerA(p.X, p.Y), shot.GetPixel(p.X, p.Y).R);
            }
        }

        [Fact]
        public void MatchSucceedsWithTheEnrolledFinger()
        {
            PlaceFinger(FingerA);
            Start();
            Click("Button1");
            Assert.Equal("Match Succeed", Click("Button2"));
        }

        [Fact]
        public void StartReportsWhichStepFailed()
        {
            Environment.SetEnvironmentVariable("FPENGINE_SENSOR", null);
            // With no sensor path, opening fails and later buttons answer Not Ready.
            Assert.Equal("Open Fingerpirnt Reader Fail", Start());
            Assert.Equal("Not Ready", Click("Button1"));
            form.Dispose();

            Environment.SetEnvironmentVariable("FPENGINE_SENSOR", sensor);
            Environment.SetEnvironmentVariable("FPENGINE_PASSWORD", "1234");
            Assert.Equal("Link Fingerpirnt Reader Fail", Start());
        }

        [Fact]
        public void EnrollTimesOutWithoutAFinger()
        {
            Start();
            // No finger file exists, so enrolling waits until it reports Time Out.
            Assert.Equal("Time Out", Click("Button1"));
        }

        [Fact]
        public void MatchFailsForAnotherFingerOrNothingEnrolled()
        {
            PlaceFinger(FingerA);
            Start();
            // Nothing is enrolled yet; the next click enrolls FingerA, which is still on the
            // sensor.
            Assert.Equal("Match Fail", Click("Button2"));

            Click("Button1");
            PlaceFinger(FingerB);
            Assert.Equal("Match Fail", Click("Button2"));
        }

        [Fact]
        public void ABadImageFailsEnrollAndCapture()
        {
            File.WriteAllText(sensor, "not an image");
            Start();
            Assert.Equal("Enrol Fingerprint Template Fail", Click("Button1"));
            Assert.Equal("Capture Fingerprint Template Fail", Click("Button2"));
        }
    }
}
