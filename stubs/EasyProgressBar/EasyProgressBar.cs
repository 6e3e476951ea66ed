// Stand-in for the third-party EasyProgressBar control, which no package registry serves. It has
// only the members that TestClient uses, and draws each of them in OnPaint.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EasyProgressBar
{
    public enum EasyProgressBarBorderStyle
    {
        None,
        Flat,
        Raised,
        Sunken
    }

    /// <summary>
    /// Progress bar from 0 to 100 with an optional digit counter
    /// </summary>
    public class EasyProgressBar : Control
    {
        public class GradientDigitBox
        {
            public enum DigitalNumberLayout
            {
                Center,
                Left,
                Right
            }
        }

        private int _value;
        private int _digitCount = 3;
        private bool _isDigitDrawEnabled = true;
        private GradientDigitBox.DigitalNumberLayout _numberLayout;
        private Color _colorizerColor = Color.FromArgb(255, 0, 128, 0);
        private bool _isColorizerEnabled = true;
        private bool _isTransparencyEnabled;
        private EasyProgressBarBorderStyle _borderStyle = EasyProgressBarBorderStyle.Flat;

        public EasyProgressBar()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = SystemColors.Window;
        }

        /// <summary>Progress from 0 to 100</summary>
        public int Value
        {
            get { return _value; }
            set { _value = Math.Max(0, Math.Min(100, value)); Invalidate(); }
        }

        /// <summary>Digits of the counter, from 1 to 10</summary>
        public int DigitCount
        {
            get { return _digitCount; }
            set { _digitCount = Math.Max(1, Math.Min(10, value)); Invalidate(); }
        }

        public bool IsDigitDrawEnabled
        {
            get { return _isDigitDrawEnabled; }
            set { _isDigitDrawEnabled = value; Invalidate(); }
        }

        public GradientDigitBox.DigitalNumberLayout NumberLayout
        {
            get { return _numberLayout; }
            set { _numberLayout = value; Invalidate(); }
        }

        /// <summary>Colour of the progress when the colorizer is on</summary>
        public Color ColorizerColor
        {
            get { return _colorizerColor; }
            set { _colorizerColor = value; Invalidate(); }
        }

        public bool IsColorizerEnabled
        {
            get { return _isColorizerEnabled; }
            set { _isColorizerEnabled = value; Invalidate(); }
        }

        /// <summary>Lets the parent show through the part of the bar not filled</summary>
        public bool IsTransparencyEnabled
        {
            get { return _isTransparencyEnabled; }
            set { _isTransparencyEnabled = value; BackColor = value ? Color.Transparent : SystemColors.Window; }
        }

        public EasyProgressBarBorderStyle BorderStyle
        {
            get { return _borderStyle; }
            set { _borderStyle = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var bounds = ClientRectangle;
            var filled = new Rectangle(bounds.X, bounds.Y, bounds.Width * _value / 100, bounds.Height);
            using (var brush = new SolidBrush(_isColorizerEnabled ? _colorizerColor : SystemColors.Highlight))
            {
                e.Graphics.FillRectangle(brush, filled);
            }
            if (_isDigitDrawEnabled)
            {
                var flags = TextFormatFlags.VerticalCenter | (_numberLayout == GradientDigitBox.DigitalNumberLayout.Left ? TextFormatFlags.Left
                    : _numberLayout == GradientDigitBox.DigitalNumberLayout.Right ? TextFormatFlags.Right : TextFormatFlags.HorizontalCenter);
                TextRenderer.DrawText(e.Graphics, _value.ToString("D" + _digitCount) + "%", Font, bounds, ForeColor, flags);
            }
            switch (_borderStyle)
            {
                case EasyProgressBarBorderStyle.Flat:
                    ControlPaint.DrawBorder(e.Graphics, bounds, SystemColors.ControlDark, ButtonBorderStyle.Solid);
                    break;
                case EasyProgressBarBorderStyle.Raised:
                    ControlPaint.DrawBorder3D(e.Graphics, bounds, Border3DStyle.Raised);
                    break;
                case EasyProgressBarBorderStyle.Sunken:
                    ControlPaint.DrawBorder3D(e.Graphics, bounds, Border3DStyle.Sunken);
                    break;
            }
        }
    }
}
