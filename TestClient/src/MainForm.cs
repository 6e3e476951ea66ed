/*
 * Shows an EasyProgressBar above a PropertyGrid bound to it, so the bar's properties can be
 * changed at run time. OnLoad applies any ApplicationSettings that DataSaver saved. OnFormClosing
 * saves the form's location and the bar's properties, so the next run starts where this one ended.
 * The colour is stored as four channel values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TestClient
{
    /// <summary>
    /// Shows the progress bar and a PropertyGrid to change it; keeps its settings between runs
    /// </summary>
    public class MainForm : Form
    {
        private EasyProgressBar.EasyProgressBar progressBar;
        private PropertyGrid propertyGrid;

        public MainForm()
        {
            InitializeComponent();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// propertyGrid.SelectedObject is the progress bar, so edits in the grid change the very
        /// values OnFormClosing saves.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBar = new EasyProgressBar.EasyProgressBar();
            this.propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(384, 40);
            this.progressBar.TabIndex = 0;
            // 
            // propertyGrid
            // 
            this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.SelectedObject = this.progressBar;
            this.propertyGrid.TabIndex = 1;
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(384, 461);
            this.Controls.Add(this.propertyGrid);
            this.Controls.Add(this.progressBar);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "TestClient";
            this.ResumeLayout(false);
        }

        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Null when nothing has been saved yet; the bar then keeps its defaults and the form
            // its default Location.
            var settings = DataSaver.Load<ApplicationSettings>();
            if (settings != null)
            {
                // StartPosition is Manual, so this saved Location is where the form opens.
                Location = settings.FormLocation;
                progressBar.Value = settings.ProgressValue;
                progressBar.DigitCount = settings.DigitCount;
                // The colour is rebuilt from its four stored channels; for example Alpha 255, Red
                // 0, Green 128 and Blue 0 give opaque green.
                progressBar.ColorizerColor = Color.FromArgb(settings.Alpha, settings.Red, settings.Green, settings.Blue);
                progressBar.IsDigitDrawEnabled = settings.IsDigitDrawEnabled;
                progressBar.IsColorizerEnabled = settings.IsColorizerEnabled;
                progressBar.IsTransparencyEnabled = settings.IsTransparencyEnabled;
                progressBar.NumberLayout = settings.NumberSide;
                progressBar.BorderStyle = settings.BorderStyle;
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Read once so all four channels come from one Color value.
            var color = progressBar.ColorizerColor;
            // Location goes through the ApplicationSettings constructor and the other values
            // through setters; Save replaces the previous file.
            DataSaver.Save(new ApplicationSettings(Location)
            {
                ProgressValue = progressBar.Value,
                DigitCount = progressBar.DigitCount,
                Alpha = color.A,
                Red = color.R,
                Green = color.G,
                Blue = color.B,
                IsDigitDrawEnabled = progressBar.IsDigitDrawEnabled,
                IsColorizerEnabled = progressBar.IsColorizerEnabled,
                IsTransparencyEnabled = progressBar.IsTransparencyEnabled,
                NumberSide = progressBar.NumberLayout,
                BorderStyle = progressBar.BorderStyle
            });
            // The base call raises FormClosing after saving, so the settings are written even if a
            // handler then cancels the close.
            base.OnFormClosing(e);
        }
    }
}
