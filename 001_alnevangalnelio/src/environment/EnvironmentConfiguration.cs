using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.controller;
using alnevan.galnelio.loader;
using alnevan.galnelio.service;
using alnevan.galnelio.utility;
using alnevan.galnelio.session;

namespace alnevan.galnelio.environment
{
	/// <summary>
	/// Platform environment configuration information
	/// </summary>
	public class Configuration
	{
		#region Properties (3)

		/// <summary>
		/// Authentication URL
		/// </summary>
		public String AuthenticationUrl { get; set; }

		/// <summary>
		/// Service version information
		/// </summary>
		public int ServiceVersion { get; set; }

		/// <summary>
		/// Alnevan build version.  Example: 3.0.1.48
		/// </summary>
		public String Build { get; set; }
		#endregion Properties
	}

	/// <summary>
	/// Platform environment configuration loader implementation
	/// </summary>
	public class ConfigurationLoader : LoaderBase<Configuration>
	{
		#region Constructors (1)

		/// <summary>
		/// Default constructor
		/// </summary>
		public ConfigurationLoader()
			: base(Xml.Configuration, Xml.Configurations)
		{ }

		#endregion

		#region From LoaderBase:

		/// <summary>
		/// Create the object from XML.
		/// </summary>
		/// <param name="configurationXml">The Configuration XML to use for the create</param>
		/// <param name="configuration">The Configuration object to populate</param>
		protected override void createFromXml(XElement configurationXml, Configuration configuration)
		{
			// Each value is read from the child named by the matching Xml constant, so the read
			// and write methods must keep using the same names.
			configuration.AuthenticationUrl = configurationXml.GetString(Xml.AuthenticationUrl);
			configuration.ServiceVersion = configurationXml.GetInt(Xml.ServiceVersion);
			configuration.Build = configurationXml.GetString(Xml.Build);
		}

		/// <summary>
		/// Create an XML representation for the configuration
		/// </summary>
		/// <param name="configuration">The object to create XML from</param>
		/// <param name="configurationXml">The XML to populate from the configuration</param>
		protected override void createXml(Configuration configuration, XElement configurationXml)
		{
			configurationXml.SetValue(Xml.AuthenticationUrl, configuration.AuthenticationUrl);
			// ServiceVersion is the only field written with a third argument, 0; the two string
			// fields are written with name and value alone.
			configurationXml.SetValue(Xml.ServiceVersion, configuration.ServiceVersion, 0);
			configurationXml.SetValue(Xml.Build, configuration.Build);
		}
		#endregion

		/// <summary>
		/// These names are shared by createFromXml and createXml. Renaming one changes the XML
		/// format both ways, so XML written under the old name would no longer load.
		/// </summary>
		public static class Xml
		{
			public const String Configuration = "Configuration";
			public const String Configurations = "Configurations";

			public const String AuthenticationUrl = "AuthenticationUrl";
			public const String ServiceVersion = "ServiceVersion";
			public const String Build = "Build";
		}
	}
}
