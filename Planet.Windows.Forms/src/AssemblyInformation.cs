//
// A class for holding information about an assembly
//
namespace Planet.Windows.Forms
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Globalization;
	using System.Reflection;

	/// <summary>
	/// Describes an assembly and provides quick access to the attributes
	/// that form part of every assembly's attribute list
	/// </summary>
	public sealed class AssemblyInformation
	{
		/// <summary>
		/// Every property reads from this type's assembly on each call, and nothing is cached.
		/// </summary>
		private Type _type;

		#region [ constructors ]

		/// <summary>
		/// Create a new instance of the AssemblyInformation class
		/// </summary>
		public AssemblyInformation()
		{
			// The class is sealed, so GetType() here is always AssemblyInformation. This instance
			// therefore describes the assembly that contains this library.
			this._type = this.GetType();
		}

		/// <summary>
		/// Create a new instance of the AssemblyInformation class based
		/// on a type in an assembly
		/// </summary>
		/// <param name="type">a type that exists within an assembly</param>
		public AssemblyInformation(Type type)
		{
			// A null type is stored as is. Every property except ReferenceType then throws
			// NullReferenceException when read.
			this._type = type;
		}

		#endregion

		#region [ public properties ]

		/// <summary>
		/// Gets the type from which the assembly information is read
		/// </summary>
		internal Type ReferenceType
		{
			get { return this._type; }
		}

		/// <summary>
		/// Gets the name of the associated assembly.
		/// </summary>
		public string AssemblyName
		{
			get { return this._type.Assembly.GetName().Name; }
		}

		/// <summary>
		/// Gets the fully qualified assembly name - i.e. including the version, 
		/// culture and public key token.
		/// </summary>
		public string FullQualifiedAssemblyName
		{
			get { return this._type.Assembly.GetName().FullName; }
		}

		/// <summary>
		/// Gets the full path from which the assembly was loaded
		/// </summary>
		public string CodeBase
		{
			// Assembly.CodeBase gives the location in URI form, not as a plain file path.
			get { return this._type.Assembly.CodeBase; }
		}

		/// <summary>
		/// Gets the string representation of the complete version
		/// </summary>
		public string Version
		{
			get { return this._type.Assembly.GetName().Version.ToString(); }
		}

		/// <summary>
		/// Gets the major version as a string
		/// </summary>
		public string MajorVersion
		{
			get { return this._type.Assembly.GetName().Version.Major.ToString(CultureInfo.InvariantCulture); }
		}

		/// <summary>
		/// Gets the minor version as a string
		/// </summary>
		public string MinorVersion
		{
			get { return this._type.Assembly.GetName().Version.Minor.ToString(CultureInfo.InvariantCulture); }
		}

		/// <summary>
		/// Gets the build number as a string
		/// </summary>
		public string Build
		{
			// System.Version reports -1 for a part it does not define, so this and Revision can
			// yield "-1".
			get { return this._type.Assembly.GetName().Version.Build.ToString(CultureInfo.InvariantCulture); }
		}

		/// <summary>
		/// Gets the revision number as a string
		/// </summary>
		public string Revision
		{
			get { return this._type.Assembly.GetName().Version.Revision.ToString(CultureInfo.InvariantCulture); }
		}

		/// <summary>
		/// Gets the Build and Revision numbers as a string in the format BUILD.REVISION
		/// </summary>
		public string BuildAndRevision
		{
			get { return this.Build + "." + this.Revision; }
		}

		/// <summary>
		/// Gets the Major and Minor version strings as a string in the format 
		/// MAJOR.MINOR
		/// </summary>
		public string MajorAndMinorVersions
		{
			get { return this.MajorVersion + "." + this.MinorVersion; }
		}

		/// <summary>
		/// Gets a string containing the major version, minor version and build number
		/// as read from the version number
		/// </summary>
		public string FriendlyVersionString
		{
			get { return this.MajorAndMinorVersions + " (Build " + this.Build + ")"; }
		}

		/// <summary>
		/// Gets the copyright notice from the assembly
		/// </summary>
		public string Copyright
		{
			get
			{
				// retrieve copyright from assembly - there is only one copyright
				// attribute so can access it directly
				object[] attributes = this._type.Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
				// An absent attribute yields an empty string, and only the first attribute
				// returned is read. Company, Description, Product and Title follow the same rule.
				string copyright = string.Empty;
				if (attributes != null && attributes.Length > 0)
				{
					if (attributes[0] is AssemblyCopyrightAttribute copyrightAttribute)
					{
						copyright = copyrightAttribute.Copyright;
					}
				}
				return copyright;
			}
		}

		/// <summary>
		/// Gets the company for which this assembly has been built
		/// </summary>
		public string Company
		{
			get
			{
				// retrieve company from assembly - there is only one company
				// attribute so can access it directly
				object[] attributes = this._type.Assembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
				string company = string.Empty;
				if (attributes != null && attributes.Length > 0)
				{
					if (attributes[0] is AssemblyCompanyAttribute companyAttribute)
					{
						company = companyAttribute.Company;
					}
				}
				return company;
			}
		}

		/// <summary>
		/// Gets some description
		/// </summary>
		public string Description
		{
			get
			{
				// retrieve description from assembly - there is only one description
				// attribute so can access it directly
				object[] attributes = this._type.Assembly.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
				string description = string.Empty;
				if (attributes != null && attributes.Length > 0)
				{
					if (attributes[0] is AssemblyDescriptionAttribute descriptionAttribute)
					{
						description = descriptionAttribute.Description;
					}
				}
				return description;
			}
		}

		/// <summary>
		/// Gets the name of the product in which this assembly is includes
		/// </summary>
		public string Product
		{
			get
			{
				// retrieve product from assembly - there is only one product
				// attribute so can access it directly
				object[] attributes = this._type.Assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
				string product = string.Empty;
				if (attributes != null && attributes.Length > 0)
				{
					if (attributes[0] is AssemblyProductAttribute productAttribute)
					{
						product = productAttribute.Product;
					}
				}
				return product;
			}
		}

		/// <summary>
		/// Gets the title for this assembly
		/// </summary>
		public string Title
		{
			get
			{
				// retrieve title from assembly - there is only one title
				// attribute so can access it directly
				object[] attributes = this._type.Assembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
				string title = string.Empty;
				if (attributes != null && attributes.Length > 0)
				{
					if (attributes[0] is AssemblyTitleAttribute titleAttribute)
					{
						title = titleAttribute.Title;
					}
				}
				return title;
			}
		}

		#endregion
	}
}
