/*
 * Checks DataSaver persistence and the TestClient main form that relies on it. ApplicationSettings
 * is expected to be saved as XML in the application base directory. A [DataSaver]-attributed
 * serializable class is saved to the file the attribute names. Both file paths are fixed, so the
 * constructor and Dispose delete them around every test; File.Delete does nothing when a file is
 * missing. The main form test expects saved values to be applied to the progress bar on Show and
 * the bar's current values to be written back on Close.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using EasyProgressBar;
using TestClient;
using Xunit;

namespace Dratara.Tests
{
    public class TestClientTests : IDisposable
    {
        /// <summary>
        /// The test expects DataSaver to write ApplicationSettings to this path.
        /// </summary>
        private static readonly string SettingsFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ApplicationSettings.xml");
        private static readonly string BinaryFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BinarySettings.bin");

        public TestClientTests()
        {
            Dispose();
        }

        public void Dispose()
        {
            File.Delete(SettingsFile);
            File.Delete(BinaryFile);
        }

        /// <summary>
        /// The file name matches BinaryFile, which is how the tests find and delete it.
        /// </summary>
        [DataSaver("BinarySettings.bin")]
        [Serializable]
        private class BinarySettings
        {
            /// <summary>
            /// The value exists only in a private readonly field behind a getter-only property. The
            /// binary round trip passes only if the format stores fields rather than public
            /// settable properties.
            /// </summary>
            private readonly int digits;

            public BinarySettings(int digits)
            {
                this.digits = digits;
            }

            public int Digits
            {
                get { return digits; }
            }
        }

        private static ApplicationSettings Settings()
        {
            // Alpha, Red, Green and Blue together give the colorizer color, here ARGB 255, 10,
            // 128, 30.
            return new ApplicationSettings(new Point(120, 80))
            {
                DigitCount = 4, ProgressValue = 42, Alpha = 255, Red = 10, Green = 128, Blue = 30,
                IsDigitDrawEnabled = true, IsColorizerEnabled = true, IsTransparencyEnabled = false,
                NumberSide = EasyProgressBar.EasyProgressBar.GradientDigitBox.DigitalNumberLayout.Right,
                BorderStyle = EasyProgressBarBorderStyle.Sunken
            };
        }

        [Fact]
        public void ApplicationSettingsRoundTripAsXml()
        {
            DataSaver.Save(Settings());

            // The saved file must be XML text.
            Assert.StartsWith("<?xml", File.ReadAllText(SettingsFile));
            var loaded = DataSaver.Load<ApplicationSettings>();
            Assert.Equal(new Point(120, 80), loaded.FormLocation);
            Assert.Equal(42, loaded.ProgressValue);
            Assert.Equal(128, loaded.Green);
            Assert.Equal(EasyProgressBar.EasyProgressBar.GradientDigitBox.DigitalNumberLayout.Right, loaded.NumberSide);
            Assert.Equal(EasyProgressBarBorderStyle.Sunken, loaded.BorderStyle);
        }

        [Fact]
        public void TheBinaryFormatStoresThePrivateFields()
        {
            DataSaver.Save(new BinarySettings(7));

            Assert.Equal(7, DataSaver.Load<BinarySettings>().Digits);
        }

        [Fact]
        public void LoadGivesNothingWithoutAFile()
        {
            // With no file on disk, Load returns null rather than throwing.
            Assert.Null(DataSaver.Load<ApplicationSettings>());
        }

        [Fact]
        public void TheMainFormRestoresTheSavedSettingsAndSavesThemOnClosing()
        {
            DataSaver.Save(Settings());
            var form = new MainForm();
            form.Show();
            // The progress bar is a private field, so it is read by reflection.
            var bar = (EasyProgressBar.EasyProgressBar)typeof(MainForm).GetField("progressBar", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

            Assert.Equal(new Point(120, 80), form.Location);
            Assert.Equal(42, bar.Value);
            Assert.Equal(4, bar.DigitCount);
            Assert.Equal(Color.FromArgb(255, 10, 128, 30), bar.ColorizerColor);
            Assert.Equal(EasyProgressBarBorderStyle.Sunken, bar.BorderStyle);

            bar.Value = 77;
            bar.ColorizerColor = Color.FromArgb(200, 1, 2, 3);
            // Closing saves the bar's current state. The new value and color are expected in the
            // file, while DigitCount keeps the loaded 4.
            form.Close();

            var saved = DataSaver.Load<ApplicationSettings>();
            Assert.Equal(77, saved.ProgressValue);
            Assert.Equal(new byte[] { 200, 1, 2, 3 }, new[] { saved.Alpha, saved.Red, saved.Green, saved.Blue });
            Assert.Equal(4, saved.DigitCount);
        }
    }
}
