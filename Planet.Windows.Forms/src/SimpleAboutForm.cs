namespace Planet.Windows.Forms
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Diagnostics.CodeAnalysis;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Displays a simple about dialog with links to the product web site and the 
	/// vendor's web site.
	/// </summary>
	/// <remarks>
	/// This about form does not support changing skins. It is designed to appear in a 
	/// way that compliments the Windows Classic skin. It will also appear 
	/// concordant with Windows 95 and Windows XP, although it does look a little 
	/// 'retro' for some users.
	/// </remarks>
	public class SimpleAboutForm : FadeForm
	{
		#region [ private constants ]

		private IContainer components;
		private PictureBox PlanetLogo;
		private ToolTip toolTip1;
		private Label ClientLabel;
		private Label ProductLabel;
		private Label DescriptionLabel;
		private Label ComponentsLabel;
		private ListBox ComponentList;
		private Label CopyrightLabel;
		private Button OkButton;

		// default link to the vendor's website
		private const string DefaultPlanetSite = "http://www.vendor.example";

		// link to the vendor's website
		private string _planetSiteLink = DefaultPlanetSite;

		// default link to the named product's website
		private string _productSiteLink = string.Empty;

		// the name of the client or company providing this product
		private string _clientName = string.Empty;

		// the name of the product being described
		private string _productName = string.Empty;

		// the version of the product
		private string _productVersion = string.Empty;

		// a description for the product
		private string _productDescription = string.Empty;

		// a copyright notice. Note that there is no native copyright attribute and this
		// cannot be read from the assembly as with other data
		private string _copyrightNotice = string.Empty;

		// the selected component or primary executable for the assembly.
		private AssemblyInformation _primaryAssembly;

		// the other list of components whose versions should be displayed.
		// this list can also contain components (such as AxActiveX controls) that
		// have versions but for which access to the containing assembly is not 
		// available.
		private readonly List<AssemblyInformation> _otherAssemblies = new List<AssemblyInformation>();

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// components owns toolTip1, so disposing it also disposes the tooltip.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region [ Windows Form Designer generated code ]

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		[SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "System.Windows.Forms.ToolTip.SetToolTip(System.Windows.Forms.Control,System.String)")]
		[SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "System.Windows.Forms.Control.set_Text(System.String)")]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.PlanetLogo = new System.Windows.Forms.PictureBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.OkButton = new System.Windows.Forms.Button();
			this.ClientLabel = new System.Windows.Forms.Label();
			this.ProductLabel = new System.Windows.Forms.Label();
			this.DescriptionLabel = new System.Windows.Forms.Label();
			this.ComponentsLabel = new System.Windows.Forms.Label();
			this.ComponentList = new System.Windows.Forms.ListBox();
			this.CopyrightLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.PlanetLogo)).BeginInit();
			this.SuspendLayout();
			// 
			// PlanetLogo
			// 
			this.PlanetLogo.Image = global::Planet.Windows.Forms.Properties.Resources.ps_banner;
			this.PlanetLogo.Location = new System.Drawing.Point(1, 1);
			this.PlanetLogo.Name = "PlanetLogo";
			this.PlanetLogo.Size = new System.Drawing.Size(500, 70);
			this.PlanetLogo.TabIndex = 0;
			this.PlanetLogo.TabStop = false;
			// 
			// OkButton
			// 
			this.OkButton.BackColor = System.Drawing.SystemColors.Control;
			this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OkButton.ForeColor = System.Drawing.SystemColors.ControlText;
			this.OkButton.Location = new System.Drawing.Point(416, 320);
			this.OkButton.Name = "OkButton";
			this.OkButton.Size = new System.Drawing.Size(75, 23);
			this.OkButton.TabIndex = 7;
			this.OkButton.Text = "OK";
			this.toolTip1.SetToolTip(this.OkButton, "Click to close the dialog");
			this.OkButton.UseVisualStyleBackColor = true;
			// 
			// ClientLabel
			// 
			this.ClientLabel.AutoSize = true;
			this.ClientLabel.BackColor = System.Drawing.Color.Transparent;
			this.ClientLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.ClientLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ClientLabel.Location = new System.Drawing.Point(8, 80);
			this.ClientLabel.Name = "ClientLabel";
			this.ClientLabel.Size = new System.Drawing.Size(0, 19);
			this.ClientLabel.TabIndex = 1;
			// 
			// ProductLabel
			// 
			this.ProductLabel.AutoSize = true;
			this.ProductLabel.BackColor = System.Drawing.Color.Transparent;
			this.ProductLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.ProductLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ProductLabel.Location = new System.Drawing.Point(8, 104);
			this.ProductLabel.Name = "ProductLabel";
			this.ProductLabel.Size = new System.Drawing.Size(0, 19);
			this.ProductLabel.TabIndex = 2;
			// 
			// DescriptionLabel
			// 
			this.DescriptionLabel.BackColor = System.Drawing.Color.Transparent;
			this.DescriptionLabel.CausesValidation = false;
			this.DescriptionLabel.Font = new System.Drawing.Font("Arial", 8.25F);
			this.DescriptionLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.DescriptionLabel.Location = new System.Drawing.Point(8, 128);
			this.DescriptionLabel.Name = "DescriptionLabel";
			this.DescriptionLabel.Size = new System.Drawing.Size(488, 64);
			this.DescriptionLabel.TabIndex = 3;
			// 
			// ComponentsLabel
			// 
			this.ComponentsLabel.AutoSize = true;
			this.ComponentsLabel.BackColor = System.Drawing.Color.Transparent;
			this.ComponentsLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.ComponentsLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ComponentsLabel.Location = new System.Drawing.Point(8, 192);
			this.ComponentsLabel.Name = "ComponentsLabel";
			this.ComponentsLabel.Size = new System.Drawing.Size(108, 19);
			this.ComponentsLabel.TabIndex = 4;
			this.ComponentsLabel.Text = "Components";
			// 
			// ComponentList
			// 
			this.ComponentList.Font = new System.Drawing.Font("Arial", 8.25F);
			this.ComponentList.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ComponentList.FormattingEnabled = true;
			this.ComponentList.ItemHeight = 14;
			this.ComponentList.Location = new System.Drawing.Point(8, 224);
			this.ComponentList.Name = "ComponentList";
			this.ComponentList.Size = new System.Drawing.Size(488, 88);
			this.ComponentList.TabIndex = 5;
			// 
			// CopyrightLabel
			// 
			this.CopyrightLabel.AutoSize = true;
			this.CopyrightLabel.BackColor = System.Drawing.Color.Transparent;
			this.CopyrightLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			this.CopyrightLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.CopyrightLabel.Location = new System.Drawing.Point(8, 320);
			this.CopyrightLabel.Name = "CopyrightLabel";
			this.CopyrightLabel.Size = new System.Drawing.Size(61, 14);
			this.CopyrightLabel.TabIndex = 6;
			this.CopyrightLabel.Text = "Copyright";
			// 
			// SimpleAboutForm
			// 
			this.AcceptButton = this.OkButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.BackColor = System.Drawing.SystemColors.Highlight;
			this.ClientSize = new System.Drawing.Size(502, 352);
			this.Controls.Add(this.OkButton);
			this.Controls.Add(this.CopyrightLabel);
			this.Controls.Add(this.ComponentList);
			this.Controls.Add(this.ComponentsLabel);
			this.Controls.Add(this.DescriptionLabel);
			this.Controls.Add(this.ProductLabel);
			this.Controls.Add(this.ClientLabel);
			this.Controls.Add(this.PlanetLogo);
			this.DoubleBuffered = true;
			this.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SimpleAboutForm";
			this.Opacity = 1;
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.PlanetLogo)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		#endregion

		#region [ constructors ]

		/// <summary>
		/// Create an new instance of the SimpleAboutForm class
		/// </summary>
		public SimpleAboutForm()
		{
			// Without a primary assembly every field stays empty except the vendor link, so only
			// what the caller sets appears.
			this.InitializeComponent();
		}

		/// <summary>
		/// Create an new instance of the SimpleAboutForm class with detailed assembly information
		/// </summary>
		public SimpleAboutForm(Type primaryType)
		{
			// AutoPopulate only fills fields and the list. The controls take these values in
			// OnLoad.
			this.InitializeComponent();

			// create 
			this._primaryAssembly = new AssemblyInformation(primaryType);

			// use this to auto-populate the form
			this.AutoPopulate();
		}

		/// <summary>
		/// Create an new instance of the SimpleAboutForm initialized with the given 
		/// primary assembly information.
		/// </summary>
		/// <param name="primaryComponent">information about the primary component</param>
		public SimpleAboutForm(AssemblyInformation primaryComponent)
		{
			this.InitializeComponent();

			// save assembly info
			this._primaryAssembly = primaryComponent;

			// use this to populate the controls
			this.AutoPopulate();
		}

		#endregion

		#region [ event handlers ]

		/// <summary>
		/// Handles the Click event of the logo by opening the vendor's web site.
		/// </summary>
		/// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
		[SuppressMessage("Microsoft.Globalization", "CA1300:SpecifyMessageBoxOptions")]
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		private void PlanetLogo_Click(object sender, EventArgs e)
		{
			// The wait cursor is reset only after Process.Start returns or the error box is
			// closed.
			Cursor.Current = Cursors.WaitCursor;

			// check that a link has been provided
			if (!string.IsNullOrEmpty(this._planetSiteLink))
			{
				try
				{
					// Any exception from launching the link is caught and reported together with
					// the link text.
					Process.Start(this._planetSiteLink);
				}
				catch
				{
					MessageBox.Show(Properties.Resources.UnableToOpenPrefix + this._planetSiteLink);
				}
			}
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Handles the Click event of the product label by opening the product's web site.
		/// </summary>
		/// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
		[SuppressMessage("Microsoft.Globalization", "CA1300:SpecifyMessageBoxOptions")]
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		private void ProductLabel_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;

			// check that a link has been provided
			if (!string.IsNullOrEmpty(this._productSiteLink))
			{
				try
				{
					Process.Start(this._productSiteLink);
				}
				catch
				{
					MessageBox.Show(Properties.Resources.UnableToOpenPrefix + this._productSiteLink);
				}
			}
			Cursor.Current = Cursors.Default;
		}

		#endregion

		#region [ public properties ]

		/// <summary>
		/// Gets or sets the name of the client or company
		/// </summary>
		public string ClientName
		{
			get { return this._clientName; }
			set { this._clientName = value; }
		}

		/// <summary>
		/// Gets or sets the name of the product
		/// </summary>
		public string Product
		{
			get { return this._productName; }
			set { this._productName = value; }
		}

		/// <summary>
		/// Gets or sets the product version
		/// </summary>
		public string Version
		{
			get { return this._productVersion; }
			set { this._productVersion = value; }
		}

		/// <summary>
		/// Gets or sets a short description of the product
		/// </summary>
		public string Description
		{
			get { return this._productDescription; }
			set { this._productDescription = value; }
		}

		/// <summary>
		/// Gets or sets the client's copyright notice
		/// </summary>
		public string CopyrightNotice
		{
			get { return this._copyrightNotice; }
			set { this._copyrightNotice = value; }
		}

		/// <summary>
		/// Gets or sets a link to the vendor's web site. By default, this will be initialized
		/// to the correct link, however with this property, you can set your own link if required
		/// </summary>
		public string PlanetSiteLink
		{
			get { return this._planetSiteLink; }
			set { this._planetSiteLink = value; }
		}

		/// <summary>
		/// Gets or sets a link to the client's site. If left empty, the link will not be displayed
		/// in blue, nor respond to mouse-overs.
		/// </summary>
		public string ProductSiteLink
		{
			get { return this._productSiteLink; }
			set { this._productSiteLink = value; }
		}

		/// <summary>
		/// Gets or sets the Type of the primary assembly.
		/// </summary>
		public Type PrimaryType
		{
			get
			{
				if (this._primaryAssembly == null)
				{
					return null;
				}
				else
				{
					return this._primaryAssembly.ReferenceType;
				}
			}
			// Neither this setter nor PrimaryAssembly repopulates the form, so call AutoPopulate
			// afterwards.
			set { this._primaryAssembly = new AssemblyInformation(value); }
		}

		/// <summary>
		/// Gets or sets the assembly with which this product is identified.
		/// </summary>
		public AssemblyInformation PrimaryAssembly
		{
			get { return this._primaryAssembly; }
			set { this._primaryAssembly = value; }
		}

		#endregion

		/// <summary>
		/// Adds AssemblyInformation to the list of components to appear in 
		/// the components list.
		/// </summary>
		/// <param name="componentInformation">an AssemblyInformation describing the assembly</param>
		public void AddComponentAssemblyInfo(AssemblyInformation componentInformation)
		{
			// Entries added before AutoPopulate runs are removed by its Clear. Only the list as it
			// stands at load is shown.
			this._otherAssemblies.Add(componentInformation);
		}

		/// <summary>
		/// Adds the named type to the list of components to appear in 
		/// the components list.
		/// </summary>
		/// <param name="componentType">a type in the component assembly</param>
		public void AddComponentType(Type componentType)
		{
			// add an AssemblyInformation for it to the list
			this._otherAssemblies.Add(new AssemblyInformation(componentType));
		}

		#region [ overrides ]

		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "We often paint forms without them having been loaded")]
		protected override void OnPaint(PaintEventArgs e)
		{
			// DrawRectangle covers width + 1 pixels, so Width - 1 keeps the right and bottom edges
			// inside the form.
			base.OnPaint(e);

			// draw a rectangle around the border - for some reason the
			// border doesn't show up in the design view
			e.Graphics.DrawRectangle(
				new Pen(Color.Black),
				new Rectangle(0, 0, this.Width - 1, this.Height - 1));
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// set the client's details
			this.ClientLabel.Text = this._clientName;
			// AutoPopulate never fills the client name, so this label shows only when the caller
			// sets ClientName.
			this.ClientLabel.Visible = !string.IsNullOrEmpty(this._clientName);

			// set the product name and version and only display it if non-empty
			if (string.IsNullOrEmpty(this._productName))
			{
				this.ProductLabel.Visible = false;
			}
			else
			{
				this.ProductLabel.Text = this._productName;

				// add version if necessary
				if (!string.IsNullOrEmpty(this._productVersion))
				{
					// With product "Example" and version "Version 2.5" the label reads "Example
					// Version 2.5".
					this.ProductLabel.Text += " " + this._productVersion;
				}
			}

			// set the description and only display it if non-empty
			if (string.IsNullOrEmpty(this._productDescription))
			{
				this.DescriptionLabel.Visible = false;
			}
			else
			{
				this.DescriptionLabel.Text = this._productDescription;
			}

			// set the copyright message and only display it if non-empty
			if (string.IsNullOrEmpty(this._copyrightNotice))
			{
				this.CopyrightLabel.Visible = false;
			}
			else
			{
				this.CopyrightLabel.Text = this._copyrightNotice;
			}

			// set the product site link and enable interaction with the link
			if (!string.IsNullOrEmpty(this._productSiteLink))
			{
				// change the cursor and tip and reset the color
				this.ProductLabel.Cursor = Cursors.Hand;
				this.toolTip1.SetToolTip(this.ProductLabel, "Click to open your web browser and visit the product home page");

				// wire up an event handler
				this.ProductLabel.Click += new EventHandler(this.ProductLabel_Click);
			}

			// set the vendor link and enable interaction with the link
			if (!string.IsNullOrEmpty(this._planetSiteLink))
			{
				// change the cursor and tip
				this.PlanetLogo.Cursor = Cursors.Hand;
				// Click handlers are attached only when a link is set by load time. The handlers
				// check the link again on each click, so clearing it later makes a click do
				// nothing.
				this.toolTip1.SetToolTip(this.PlanetLogo, "Click to open your web browser and visit the Bluegum Labs Web Site");

				// wire up an event handler
				this.PlanetLogo.Click += new EventHandler(this.PlanetLogo_Click);
			}

			// add available components to the list
			foreach (AssemblyInformation component in this._otherAssemblies)
			{
				this.ComponentList.Items.Add(component.Product + " (" + component.Version + ")");
			}
		}

		#endregion
		/// <summary>
		/// Populates the form from a passed assembly
		/// </summary>
		public void AutoPopulate()
		{
			if (this._primaryAssembly != null)
			{
				// copy information from the provided assembly object
				this._copyrightNotice = this._primaryAssembly.Copyright;
				this._productDescription = this._primaryAssembly.Description;
				this._productName = this._primaryAssembly.Product;
				this._productVersion = @"Version " + this._primaryAssembly.MajorAndMinorVersions;

				// clear other assemblies
				this._otherAssemblies.Clear();

				// add primary assembly
				this._otherAssemblies.Add(this._primaryAssembly);

				// add the assembly of this form
				this._otherAssemblies.Add(new AssemblyInformation(this.GetType()));
			}
		}
	}
}
