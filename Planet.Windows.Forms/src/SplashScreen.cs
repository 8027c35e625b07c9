namespace Planet.Windows.Forms
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Drawing;
	using System.Threading;
	using System.Windows.Forms;

	/// <summary>
	/// Provides a splash screen class that can be used either in a synchronous
	/// or asynchronous manner
	/// </summary>
	public class SplashScreen : Form
	{
		#region [ fields ]

		// we use a ManualResetEvent object
		private ManualResetEvent _eventSignal;

		// progressbar repetition timer
		private System.Windows.Forms.Timer _progressTimer;
		#endregion

		#region [ constructors ]

		/// <summary>
		/// Creates an instance of the SplashScreen class.
		/// </summary>
		public SplashScreen()
			: base()
		{
			// Must run first: it creates SplashProgress, which the timer ticks touch, and sets the
			// BackgroundImage copied below.
			this.InitializeComponent();

			// this image is drawn on a white background - we need to draw it with a different
			// background colour and then make the pixels transparent
			Bitmap logo = new Bitmap(this.BackgroundImage);
			// Every pixel with the colour found at (1, 1) turns transparent, not only the
			// background around the logo.
			logo.MakeTransparent(logo.GetPixel(1, 1));

			// apply the transparent image
			this.BackgroundImage = logo;

			// rounded corners
			this.Region = DrawingHelper.CreateRoundedRectPath(this.ClientRectangle, 40);

			// start timer
			this._progressTimer = new System.Windows.Forms.Timer();
			// 40 ms gives 25 ticks a second, so a full sweep from 0 to 100 takes about 4 seconds.
			this._progressTimer.Interval = 40;
			this._progressTimer.Tick += new EventHandler(this.progressTimer_Tick);
			this._progressTimer.Start();
		}

		private void progressTimer_Tick(object sender, EventArgs e)
		{
			this.SplashProgress.Value++;
			// Wrapping here keeps Value within the default Maximum of 100, since ProgressBar
			// throws when Value goes beyond it.
			if (this.SplashProgress.Value >= 100)
			{
				this.SplashProgress.Value = 0;
			}
		}

		/// <summary>
		/// Gets or sets the event object on which we wait and which signals us.
		/// </summary>
		public ManualResetEvent EventSignal
		{
			get { return this._eventSignal; }
			set
			{
				this._eventSignal = value;
				// The wait is infinite (-1) and fires once. Its callback runs on a thread-pool
				// thread, so closing is marshalled through Invoke to the thread that owns the
				// form.
				ThreadPool.RegisterWaitForSingleObject(this._eventSignal, (sender, state) =>
				{
					// sender is 'this'
					SplashScreen splashScreen = (SplashScreen)sender;

					// kill ourselves.
					splashScreen.Invoke(new MethodInvoker(this.KillMe));
				}, this, -1, true);
			}
		}

		/// <summary>
		/// Causes this form to close.
		/// </summary>
		public void KillMe()
		{
			// stop the progress bar timer and release
			this._progressTimer.Stop();
			// Stopped and disposed before Close so that no Tick reaches the progress bar of a
			// closing form.
			this._progressTimer.Dispose();
			this.Close();
		}
		#endregion

		#region [ static methods ]

		/// <summary>
		/// Displays a splash screen, asynchronously, in its own thread.
		/// </summary>
		/// <param name="terminateSplash">a ManualResetEvent that is monitored for a signal to dispose the splash screen</param>
		/// <returns>a reference to the background thread that is hosting the splash screen</returns>
		public static Thread DisplayAsynchSplash(ManualResetEvent terminateSplash)
		{
			// create a new parameterized thread start instance if not done already
			if (ThreadStarter == null)
			{
				ThreadStarter = new ParameterizedThreadStart(DisplaySplash);
			}

			// create a thread
			Thread splashThread = new Thread(ThreadStarter);
			splashThread.Priority = ThreadPriority.AboveNormal;
			// The thread shows the splash modally and ends once the form closes, so callers can
			// Join it.
			splashThread.Start(terminateSplash);
			return splashThread;
		}
		#endregion

		#region [ overridden methods ]

		/// <summary>
		/// Cleans up IContainer.
		/// </summary>
		/// <param name="disposing"><see langword="true"/> if the IContainer should be collected, 
		/// otherwise, <see langword="false"/></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region [ designer code ]
		private void InitializeComponent()
		{
			this.SplashProgress = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// SplashProgress
			// 
			this.SplashProgress.Location = new System.Drawing.Point(13, 274);
			this.SplashProgress.Name = "SplashProgress";
			this.SplashProgress.Size = new System.Drawing.Size(275, 14);
			this.SplashProgress.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			this.SplashProgress.TabIndex = 0;
			// 
			// SplashScreen
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.BackgroundImage = global::Planet.Windows.Forms.Properties.Resources.ps_top;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.CausesValidation = false;
			this.ClientSize = new System.Drawing.Size(300, 300);
			this.Controls.Add(this.SplashProgress);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SplashScreen";
			this.Opacity = 0.7D;
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SplashScreen";
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion

		#region [ private methods ]

		/// <summary>
		/// Maintains a static reference to the ParameterizedThreadStart delegate
		/// </summary>
		private static ParameterizedThreadStart ThreadStarter;

		/// <summary>
		/// Creates and displays a modal SplashForm.
		/// </summary>
		/// <param name="eventSignal">event object on which we wait and which signals us</param>
		static void DisplaySplash(object eventSignal)
		{
			// create the dialog box
			SplashScreen splashScreen = new SplashScreen();

			// pass the event handler
			splashScreen.EventSignal = eventSignal as ManualResetEvent;

			// run it modally
			splashScreen.ShowDialog();
		}
		#endregion

		#region [ member fields ]
		private System.Windows.Forms.ProgressBar SplashProgress;
		private System.ComponentModel.IContainer components;
		#endregion

	}
}
