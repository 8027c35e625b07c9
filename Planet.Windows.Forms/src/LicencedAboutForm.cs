using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

using Planet.Windows.Forms.Properties;

namespace Planet.Windows.Forms
{
    public class LicencedAboutForm : FadeForm
    {
        #region Private Fields
        /// <summary>
        /// Starts with the resource value; an empty string leaves the banner without a click link.
        /// </summary>
        private string _planetSiteLink = Resources.DefaultPlanetSite;
        private string _productSiteLink = string.Empty;
        private string _productName = string.Empty;
        private string _productVersion = string.Empty;
        private string _copyrightNotice = string.Empty;
        private AssemblyInformation _primaryAssembly;
        private bool _registered = false;
        private int _daysLeft = 0;
        /// <summary>
        /// Each entry is shown in ComponentList as "Product (Version)". AutoPopulate clears this
        /// list, so components added before that call are lost.
        /// </summary>
        private List<AssemblyInformation> _otherAssemblies = new List<AssemblyInformation>();

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.ToolTip toolTip2;
        private System.Windows.Forms.Label CopyrightLabel;
        private System.Windows.Forms.ListBox ComponentList;
        private System.Windows.Forms.Label ComponentsLabel;
        private System.Windows.Forms.Label ProductLabel;
        private System.Windows.Forms.PictureBox PlanetLogo;
        private System.Windows.Forms.Label DescriptionLabel;
        private System.Windows.Forms.Label RegisterLabel;
        private System.Windows.Forms.TextBox LicenceKey;
        private System.Windows.Forms.Button RegisterButton;
        #endregion

        #region Public Event Definitions
        /// <summary>
        /// The string argument is the licence key text exactly as typed.
        /// </summary>
        public delegate void KeyEnteredEventHandler(object sender, string key);

        [SuppressMessage("Microsoft.Design", "CA1009:DeclareEventHandlersCorrectly")]
        public event KeyEnteredEventHandler RegisterClick;
        #endregion

        #region Public Constructors
        /// <summary>
        /// Fills in nothing; the caller must set the properties or call AutoPopulate before the
        /// form is shown.
        /// </summary>
        public LicencedAboutForm()
        {
            InitializeComponent();
        }

        public LicencedAboutForm(Type primaryType)
        {
            InitializeComponent();
            _primaryAssembly = new AssemblyInformation(primaryType);
            AutoPopulate();
        }

        public LicencedAboutForm(AssemblyInformation primaryComponent)
        {
            InitializeComponent();
            _primaryAssembly = primaryComponent;
            AutoPopulate();
        }
        #endregion

        #region Public Properties
        public string Product
        {
            get { return _productName; }
            set { _productName = value; }
        }

        public string Version
        {
            get { return _productVersion; }
            set { _productVersion = value; }
        }

        public string CopyrightNotice
        {
            get { return _copyrightNotice; }
            set { _copyrightNotice = value; }
        }

        public string PlanetSiteLink
        {
            get { return _planetSiteLink; }
            set { _planetSiteLink = value; }
        }

        public string ProductSiteLink
        {
            get { return _productSiteLink; }
            set { _productSiteLink = value; }
        }

        public bool Registered
        {
            get { return _registered; }
            set { _registered = value; }
        }

        public int DaysLeft
        {
            get { return _daysLeft; }
            set { _daysLeft = value; }
        }

        public Type PrimaryType
        {
            get { return _primaryAssembly == null ? null : _primaryAssembly.ReferenceType; }
            set { _primaryAssembly = new AssemblyInformation(value); }
        }

        public AssemblyInformation PrimaryAssembly
        {
            get { return _primaryAssembly; }
            set { _primaryAssembly = value; }
        }
        #endregion

        #region Public Methods
        public void AddComponentAssemblyInfo(AssemblyInformation componentInformation)
        {
            _otherAssemblies.Add(componentInformation);
        }

        public void AddComponentType(Type componentType)
        {
            _otherAssemblies.Add(new AssemblyInformation(componentType));
        }
        #endregion

        #region Event Handlers
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // The rectangle is one pixel smaller than the form because DrawRectangle also covers
            // its right and bottom edges. This gives the borderless window a one-pixel black
            // frame.
            e.Graphics.DrawRectangle(new Pen(Color.Black), new Rectangle(0, 0, Width - 1, Height - 1));
        }

        protected override void OnLoad(EventArgs e)
        {
            // The base call raises Load first, and that is where FadeForm starts its fade-in.
            base.OnLoad(e);

            RefreshLicence();

            if (string.IsNullOrEmpty(_productName))
            {
                ProductLabel.Visible = false;
            }
            else
            {
                ProductLabel.Text = _productName;
                // When AutoPopulate set the version, it already begins with
                // Resources.VersionPrefix; it is added after one space.
                if (!string.IsNullOrEmpty(_productVersion))
                    ProductLabel.Text += " " + _productVersion;
            }

            if (string.IsNullOrEmpty(_copyrightNotice))
            {
                CopyrightLabel.Visible = false;
            }
            else
            {
                CopyrightLabel.Text = _copyrightNotice;
            }

            // Click handlers, hand cursors and tooltips are attached only when a link exists, so
            // an empty link leaves the label or logo inert.
            if (!string.IsNullOrEmpty(_productSiteLink))
            {
                ProductLabel.Cursor = Cursors.Hand;
                this.toolTip2.SetToolTip(ProductLabel, "Click to open your web browser and visit the product home page");
                ProductLabel.Click += new EventHandler(ProductLabel_Click);
            }
            if (!string.IsNullOrEmpty(_planetSiteLink))
            {
                PlanetLogo.Cursor = Cursors.Hand;
                this.toolTip2.SetToolTip(PlanetLogo, "Click to open your web browser and visit the Example Software Web Site");
                PlanetLogo.Click += new EventHandler(PlanetLogo_Click);
            }

            foreach (AssemblyInformation ai in _otherAssemblies)
            {
                this.ComponentList.Items.Add(ai.Product + " (" + ai.Version + ")");
            }
        }

        [SuppressMessage("Microsoft.Globalization", "CA1300:SpecifyMessageBoxOptions")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "System.Windows.Forms.MessageBox.Show(System.String)")]
        void PlanetLogo_Click(object sender, EventArgs e)
        {
            // The wait cursor covers the time the shell takes to start; it is reset afterwards
            // whether or not the start fails.
            Cursor.Current = Cursors.WaitCursor;
            if (!string.IsNullOrEmpty(_planetSiteLink))
            {
                try
                {
                    // Process.Start hands the link to the shell, which opens it with the default
                    // handler for that kind of link.
                    System.Diagnostics.Process.Start(_planetSiteLink);
                }
                catch
                {
                    // Any failure is reported to the user together with the link instead of being
                    // thrown.
                    MessageBox.Show(Resources.UnableToOpenPrefix + _planetSiteLink);
                }
            }
            Cursor.Current = Cursors.Default;
        }

        [SuppressMessage("Microsoft.Globalization", "CA1300:SpecifyMessageBoxOptions")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        void ProductLabel_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (!string.IsNullOrEmpty(_productSiteLink))
            {
                try
                {
                    System.Diagnostics.Process.Start(_productSiteLink);
                }
                catch
                {
                    MessageBox.Show(Resources.UnableToOpenPrefix + _productSiteLink);
                }
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Public so the host can call it after changing Registered or DaysLeft, for example once
        /// it has handled RegisterClick.
        /// </summary>
        public void RefreshLicence()
        {
            if (_registered)
            {
                DescriptionLabel.Text = Resources.RegisteredCopy;
                LicenceKey.Visible = false;
                RegisterButton.Visible = false;
                // The other branches never make these hidden controls visible again.
                RegisterLabel.Visible = false;
            }
            else if (_daysLeft < 0)
            {
                // A negative count means days since expiry. For example, DaysLeft of -3 is shown
                // as 3 between the expired prefix and suffix.
                DescriptionLabel.Text = Resources.ExpiredEvalPrefix + (DaysLeft * -1).ToString(CultureInfo.InvariantCulture) + Resources.ExpiredEvalSuffix;
            }
            else
            {
                DescriptionLabel.Text = Resources.EvalPrefix + DaysLeft.ToString(CultureInfo.InvariantCulture) + Resources.EvalSuffix;
            }
        }

        public void AutoPopulate()
        {
            if (_primaryAssembly != null)
            {
                _copyrightNotice = _primaryAssembly.Copyright;
                _productName = _primaryAssembly.Product;
                _productVersion = Resources.VersionPrefix + _primaryAssembly.MajorAndMinorVersions;

                // The list is rebuilt as the primary assembly followed by the assembly of this
                // form's own runtime type.
                _otherAssemblies.Clear();
                _otherAssemblies.Add(_primaryAssembly);
                _otherAssemblies.Add(new AssemblyInformation(GetType()));
            }
        }

        [SuppressMessage("Microsoft.Globalization", "CA1300:SpecifyMessageBoxOptions")]
        private void RegisterButton_Click(object sender, EventArgs e)
        {
            // Only emptiness is checked; whether the key is valid is left to RegisterClick
            // subscribers.
            if (LicenceKey.Text.Length > 0)
            {
                // Copying to a local means the null check and the call use the same delegate, even
                // if a subscriber is removed in between.
                KeyEnteredEventHandler handler = RegisterClick;
                if (handler != null)
                {
                    handler(this, LicenceKey.Text);
                }
            }
            else
            {
                MessageBox.Show(Resources.EnterValidKey, Resources.InvalidKeyEntered, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion

        #region Private Methods
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The FadeForm constructor runs before this method, so the Opacity of 1 set here replaces
        /// its starting value of zero. As a result, the fade-in timer finds the form already opaque
        /// on its first tick and stops. OkButton's DialogResult lets it close the form when the
        /// form is shown as a dialog.
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "System.Windows.Forms.ToolTip.SetToolTip(System.Windows.Forms.Control,System.String)")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "System.Windows.Forms.Control.set_Text(System.String)")]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.OkButton = new System.Windows.Forms.Button();
            this.CopyrightLabel = new System.Windows.Forms.Label();
            this.ComponentList = new System.Windows.Forms.ListBox();
            this.ComponentsLabel = new System.Windows.Forms.Label();
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.RegisterButton = new System.Windows.Forms.Button();
            this.ProductLabel = new System.Windows.Forms.Label();
            this.PlanetLogo = new System.Windows.Forms.PictureBox();
            this.DescriptionLabel = new System.Windows.Forms.Label();
            this.RegisterLabel = new System.Windows.Forms.Label();
            this.LicenceKey = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.PlanetLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // OkButton
            // 
            this.OkButton.BackColor = System.Drawing.SystemColors.Control;
            this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.OkButton.Location = new System.Drawing.Point(416, 324);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(75, 23);
            this.OkButton.TabIndex = 15;
            this.OkButton.Text = "OK";
            this.toolTip2.SetToolTip(this.OkButton, "Click to close the dialog");
            this.OkButton.UseVisualStyleBackColor = true;
            // 
            // CopyrightLabel
            // 
            this.CopyrightLabel.AutoSize = true;
            this.CopyrightLabel.BackColor = System.Drawing.Color.Transparent;
            this.CopyrightLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.CopyrightLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.CopyrightLabel.Location = new System.Drawing.Point(8, 324);
            this.CopyrightLabel.Name = "CopyrightLabel";
            this.CopyrightLabel.Size = new System.Drawing.Size(61, 14);
            this.CopyrightLabel.TabIndex = 14;
            this.CopyrightLabel.Text = "Copyright";
            // 
            // ComponentList
            // 
            this.ComponentList.Font = new System.Drawing.Font("Arial", 8.25F);
            this.ComponentList.ForeColor = System.Drawing.Color.RoyalBlue;
            this.ComponentList.FormattingEnabled = true;
            this.ComponentList.ItemHeight = 14;
            this.ComponentList.Location = new System.Drawing.Point(8, 228);
            this.ComponentList.Name = "ComponentList";
            this.ComponentList.Size = new System.Drawing.Size(488, 88);
            this.ComponentList.TabIndex = 13;
            // 
            // ComponentsLabel
            // 
            this.ComponentsLabel.AutoSize = true;
            this.ComponentsLabel.BackColor = System.Drawing.Color.Transparent;
            this.ComponentsLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.ComponentsLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ComponentsLabel.Location = new System.Drawing.Point(8, 196);
            this.ComponentsLabel.Name = "ComponentsLabel";
            this.ComponentsLabel.Size = new System.Drawing.Size(108, 19);
            this.ComponentsLabel.TabIndex = 12;
            this.ComponentsLabel.Text = "Components";
            // 
            // RegisterButton
            // 
            this.RegisterButton.BackColor = System.Drawing.SystemColors.Control;
            this.RegisterButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.RegisterButton.Location = new System.Drawing.Point(385, 168);
            this.RegisterButton.Name = "RegisterButton";
            this.RegisterButton.Size = new System.Drawing.Size(75, 23);
            this.RegisterButton.TabIndex = 19;
            this.RegisterButton.Text = "Register";
            this.toolTip2.SetToolTip(this.RegisterButton, "Click to register product with licence key");
            this.RegisterButton.UseVisualStyleBackColor = true;
            this.RegisterButton.Click += new System.EventHandler(this.RegisterButton_Click);
            // 
            // ProductLabel
            // 
            this.ProductLabel.AutoSize = true;
            this.ProductLabel.BackColor = System.Drawing.Color.Transparent;
            this.ProductLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.ProductLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ProductLabel.Location = new System.Drawing.Point(8, 80);
            this.ProductLabel.Name = "ProductLabel";
            this.ProductLabel.Size = new System.Drawing.Size(70, 19);
            this.ProductLabel.TabIndex = 10;
            this.ProductLabel.Text = "Product";
            // 
            // PlanetLogo
            // 
            this.PlanetLogo.Image = global::Planet.Windows.Forms.Properties.Resources.ps_banner;
            this.PlanetLogo.Location = new System.Drawing.Point(1, 1);
            this.PlanetLogo.Name = "PlanetLogo";
            this.PlanetLogo.Size = new System.Drawing.Size(500, 70);
            this.PlanetLogo.TabIndex = 8;
            this.PlanetLogo.TabStop = false;
            // 
            // DescriptionLabel
            // 
            this.DescriptionLabel.BackColor = System.Drawing.Color.Transparent;
            this.DescriptionLabel.CausesValidation = false;
            this.DescriptionLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.DescriptionLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.DescriptionLabel.Location = new System.Drawing.Point(8, 104);
            this.DescriptionLabel.Name = "DescriptionLabel";
            this.DescriptionLabel.Size = new System.Drawing.Size(488, 64);
            this.DescriptionLabel.TabIndex = 16;
            this.DescriptionLabel.Text = "Expired Evaluation Copy - Please Register";
            this.DescriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // RegisterLabel
            // 
            this.RegisterLabel.BackColor = System.Drawing.Color.Transparent;
            this.RegisterLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.RegisterLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.RegisterLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.RegisterLabel.Location = new System.Drawing.Point(42, 168);
            this.RegisterLabel.Name = "RegisterLabel";
            this.RegisterLabel.Size = new System.Drawing.Size(73, 23);
            this.RegisterLabel.TabIndex = 17;
            this.RegisterLabel.Text = "Licence Key";
            this.RegisterLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LicenceKey
            // 
            this.LicenceKey.Location = new System.Drawing.Point(114, 169);
            this.LicenceKey.Name = "LicenceKey";
            this.LicenceKey.Size = new System.Drawing.Size(264, 20);
            this.LicenceKey.TabIndex = 18;
            // 
            // LicencedAboutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.SystemColors.Highlight;
            this.ClientSize = new System.Drawing.Size(502, 352);
            this.Controls.Add(this.RegisterButton);
            this.Controls.Add(this.LicenceKey);
            this.Controls.Add(this.RegisterLabel);
            this.Controls.Add(this.DescriptionLabel);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.CopyrightLabel);
            this.Controls.Add(this.ComponentList);
            this.Controls.Add(this.ComponentsLabel);
            this.Controls.Add(this.ProductLabel);
            this.Controls.Add(this.PlanetLogo);
            this.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LicencedAboutForm";
            this.Opacity = 1D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.PlanetLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
