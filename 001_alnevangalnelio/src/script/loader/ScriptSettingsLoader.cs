/*
 * Maps ScriptSettings to and from XML, either as a full element holding Script, a Parameters
 * collection and MethodRedirect entries, or, through CreateInParentXml and CreateFromParentXml, as
 * a compact single value under the parent when only the script text is set.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.parameter.loader;
using alnevan.galnelio.utility;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.script.loader
{
	public class ScriptSettingsLoader : LoaderBase<ScriptSettings>
	{
		public ScriptSettingsLoader() : base("ScriptSettings", "ScriptSettings") { }

		protected override void createFromXml(XElement scriptSettingsXml, ScriptSettings scriptSettings)
		{
			scriptSettings.Script = scriptSettingsXml.GetString("Script");

			var parametersXml = scriptSettingsXml.Element("Parameters");
			if (parametersXml != null)
			{
				var ParameterLoader = new ParameterCollectionLoader();
				// Replaces Parameters with the collection parsed by ParameterCollectionLoader.
				scriptSettings.Parameters = ParameterLoader.CreateFromXml(parametersXml);
			}

			var methodRedirectsXml = scriptSettingsXml.Element("MethodRedirects");
			if (methodRedirectsXml != null)
			{
				foreach (var methodRedirectXml in methodRedirectsXml.Elements("MethodRedirect"))
				{
					var methodRedirect = new MethodRedirect();
					methodRedirect.From = methodRedirectXml.GetString("From");
					methodRedirect.To = methodRedirectXml.GetString("To");
					// Redirects are appended to the existing MethodRedirects collection, which
					// must already be non-null.
					scriptSettings.MethodRedirects.Add(methodRedirect);
				}
			}
		}

		protected override void createXml(ScriptSettings scriptSettings, XElement scriptSettingsXml)
		{
			scriptSettingsXml.SetValue("Script", scriptSettings.Script);
			// Null or empty collections write no child element, so reading back leaves those
			// collections at their defaults.
			if (scriptSettings.Parameters?.Any() == true)
			{
				var ParameterLoader = new ParameterCollectionLoader();
				scriptSettingsXml.Add(ParameterLoader.CreateXml(scriptSettings.Parameters, "Parameters"));
			}
			if (scriptSettings.MethodRedirects?.Any() == true)
			{
				var methodRedirectsXml = new XElement("MethodRedirects");
				foreach (var methodRedirect in scriptSettings.MethodRedirects)
				{
					var methodRedirectXml = new XElement("MethodRedirect");
					methodRedirectXml.SetValue("From", methodRedirect.From);
					methodRedirectXml.SetValue("To", methodRedirect.To);
					methodRedirectsXml.Add(methodRedirectXml);
				}
				scriptSettingsXml.Add(methodRedirectsXml);
			}
		}

		public void CreateInParentXml(XElement parentXml, XName attributeOrElementName, ScriptSettings scriptSettings)
		{
			// With no script text nothing is written, even when parameters or redirects exist.
			if (scriptSettings == null || string.IsNullOrEmpty(scriptSettings.Script))
			{
				return;
			}

			// Both collections are read unguarded and must be non-null. With none of either, only
			// the text is set, e.g. Script "Run" becomes a single value named
			// attributeOrElementName; otherwise a full element of that name is added.
			if (scriptSettings.Parameters.Count == 0 && scriptSettings.MethodRedirects.Count == 0 && !string.IsNullOrEmpty(scriptSettings.Script))
			{
				parentXml.SetValue(attributeOrElementName, scriptSettings.Script);
			}
			else
			{
				parentXml.Add(CreateXml(scriptSettings, attributeOrElementName));
			}
		}

		/// <summary>
		/// Tries the compact form first: a non-empty string value gives settings holding only
		/// Script. Next a child element of that name is parsed in full; with neither,
		/// returnNullIfEmpty chooses null over a new empty ScriptSettings.
		/// </summary>
		public ScriptSettings CreateFromParentXml(XElement parentXml, XName attributeOrElementName, bool returnNullIfEmpty = false)
		{
			var script = parentXml.GetString(attributeOrElementName);
			if (!string.IsNullOrEmpty(script))
			{
				var scriptSettings = new ScriptSettings();
				scriptSettings.Script = script;
				return scriptSettings;
			}

			var scriptSettingsXml = parentXml.Element(attributeOrElementName);
			if (scriptSettingsXml != null)
			{
				return CreateFromXml(scriptSettingsXml);
			}
			if (returnNullIfEmpty)
			{
				return null;
			}
			return new ScriptSettings();
		}
	}
}
