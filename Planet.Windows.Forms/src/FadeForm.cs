/*
 * Fades a Windows Forms window in after it loads and out when it is closed, and can paint its
 * background as a diagonal gradient. One 50 ms timer drives both fades, and _displayState tells
 * each tick whether to raise or lower Opacity by 0.05. The timer stops once the form is fully
 * opaque or fully transparent. The first close request is cancelled to start the fade-out, and the
 * form closes itself again when it reaches transparency. Where IsOpacitySupported is false, no
 * timer is created and both automatic fades are switched off.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Planet.Windows.Forms
{
    public class FadeForm : Form
    {
        private const double TransparencyValue = 0.0;
        private const double OpaqueValue = 1.0;

        private System.Windows.Forms.Timer _fadeTimer;
        /// <summary>
        /// Keeps its default, Nothing, until Load sets it. OnClosing treats Nothing as "close now",
        /// so a close before Load, or after the fade-out has finished, is not cancelled.
        /// </summary>
        private DisplayState _displayState;
        private System.ComponentModel.IContainer components;
        
        private enum DisplayState
        {
            Nothing,
            FadeUp,
            Visible,
            FadeDown
        };
        
        private bool _autoFadeIn = true;
        public bool AutoFadeIn
        {
            get { return _autoFadeIn; }
            set
            {
                _autoFadeIn = value;
                // Turning fade-in on resets the form to fully transparent so Load can fade it up;
                // turning it off shows the form fully opaque at once.
                Opacity = value ? TransparencyValue : OpaqueValue;
            }
        }

        private bool _autoFadeOut = true;
        public bool AutoFadeOut
        {
            get { return _autoFadeOut; }
            set { _autoFadeOut = value; }
        }

        private bool _gradientFill = true;
        public bool GradientFill
        {
            get { return _gradientFill; }
            set { _gradientFill = value; }
        }

        public FadeForm()
        {
            InitializeComponent();

            // The timer exists only in this branch, so the code that starts it depends on both
            // auto flags being false whenever opacity is unsupported.
            if (IsOpacitySupported)
            {
                Opacity = TransparencyValue;
                _autoFadeIn = true;
                _autoFadeOut = true;

                _fadeTimer = new System.Windows.Forms.Timer(components);
                // At 0.05 per 50 ms tick, a full fade takes about 20 ticks, roughly one second.
                _fadeTimer.Interval = 50;
                _fadeTimer.Tick += new EventHandler(FadeTick);
            }
            else
            {
                _autoFadeIn = false;
                _autoFadeOut = false;
                Opacity = OpaqueValue;
            }

            this.Load += new EventHandler(FadeForm_Load);
        }

        void FadeForm_Load(object sender, EventArgs e)
        {
            if (_autoFadeIn)
            {
                _fadeTimer.Enabled = true;
                _displayState = DisplayState.FadeUp;
            }
            else
            {
                _displayState = DisplayState.Visible;
            }
        }
        
        public static bool IsOpacitySupported
        {
            get
            {
                // Any OS major version above 4 is treated as able to show a translucent window.
                return System.Environment.OSVersion.Version.Major > 4;
            }
        }

        void FadeTick(object sender, EventArgs e)
        {
            // Ticks that arrive in the Visible or Nothing states do nothing.
            switch (_displayState)
            {
                case DisplayState.FadeUp:
                    DoFadeIn();
                    break;
                case DisplayState.FadeDown:
                    DoFadeDown();
                    break;
            }
        }

        private void DoFadeIn()
        {
            if (Opacity < 0.99)
            {
                Opacity += 0.05;
                // Update repaints straight away so each step is seen before the next tick.
                this.Update();
            }
            else
            {
                _fadeTimer.Stop();
                _displayState = DisplayState.Visible;
            }
        }
        private void DoFadeDown()
        {
            if (Opacity > 0.01)
            {
                Opacity -= 0.05;
                this.Update();
            }
            else if (_displayState != DisplayState.Nothing)
            {
                // The state becomes Nothing before Close is called, so the OnClosing call that
                // Close triggers lets the close through instead of starting another fade. The
                // guard above also stops late ticks from closing the form twice.
                _displayState = DisplayState.Nothing;
                _fadeTimer.Stop();
                this.Close();
            }
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (_autoFadeOut && _displayState != DisplayState.Nothing)
            {
                // Cancel this close; DoFadeDown calls Close again once the form is transparent.
                e.Cancel = true;
                _displayState = DisplayState.FadeDown;
                _fadeTimer.Start();
            }

            base.OnClosing(e);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (_gradientFill)
            {
                Graphics g = e.Graphics;
                // Blends from BackColor at the top left to the system window colour at the bottom
                // right of the client area.
                System.Drawing.Drawing2D.LinearGradientBrush lgbFill = new System.Drawing.Drawing2D.LinearGradientBrush(ClientRectangle, BackColor, SystemColors.Window, System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal);
                g.FillRectangle(lgbFill, ClientRectangle);
            }
            else
            {
                base.OnPaintBackground(e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "System.Windows.Forms.Control.set_Text(System.String)")]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "FadeForm";
        }
    }
}
