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
	/// Environment setting data
	/// </summary>
	public class EnvironmentSetting
	{
		#region Properties (2) 
		/// <summary>
		/// Environment setting key
		/// </summary>
		public String Key { get; set; }

		/// <summary>
		/// Environment setting value
		/// </summary>
		public String Value { get; set; }
		#endregion Properties 
	}

	/// <summary>
	/// Environment Setting loader
	/// </summary>
	public class EnvironmentSettingLoader : LoaderBase<EnvironmentSetting>
	{
		#region Constructors (2) 
		/// <summary>
		/// Default constructor
		/// </summary>
		public EnvironmentSettingLoader()
			: this(null)
		{ }

		/// <summary>
		/// Constructor to set the session
		/// </summary>
		/// <param name="session">Current session information</param>
		public EnvironmentSettingLoader(SessionInstance session)
			: base(Xml.Setting, Xml.Settings, session)
		{}
		#endregion Constructors 
		#region From LoaderBase: 
		/// <summary>
		/// Create the object from XML.
		/// </summary>
		/// <param name="xml">The Environment Setting XML to use for the create</param>
		/// <param name="setting">The Environment Setting object to populate</param>
		protected override void createFromXml(XElement xml, EnvironmentSetting setting)
		{
			// Key and Value stay strings with no conversion, so callers parse Value themselves.
			setting.Key = xml.GetString(Xml.Key);
			setting.Value = xml.GetString(Xml.Value);
		}

		/// <summary>
		/// Create an XML representation for the setting
		/// </summary>
		/// <param name="setting">The object to create XML from</param>
		/// <param name="xml">The XML to populate from the setting</param>
		protected override void createXml(EnvironmentSetting setting, XElement xml)
		{
			// Uses the same element names that createFromXml reads, so the two methods must change
			// together.
			xml.SetValue(Xml.Key, setting.Key);
			xml.SetValue(Xml.Value, setting.Value);
		}
		#endregion From LoaderBase: 
		/// <summary>
		/// Nested class with public constants to define the Environment Setting XML item
		/// </summary>
		public class Xml
		{
			/// <summary>
			/// Setting names the element for one item and Settings the element for a list. Both are
			/// handed to the loader base in the constructor.
			/// </summary>
			public const String Setting = "EnvironmentSetting";

			public const String Settings = "EnvironmentSettings";

			public const String Key = "Key";

			public const String Value = "Value";
		}
	}
}
