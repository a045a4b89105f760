/*
 * Converts CompiledScript to and from XML: Name, Debug and Timeout go through the utility Get/Set
 * helpers, while Body is held in its own CDATA child element so the script text is kept verbatim.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.script.loader
{
	public class CompiledScriptLoader : LoaderBase<CompiledScript>
	{
		public CompiledScriptLoader() : base("CompiledScript", "CompiledScripts") { }

		protected override void createFromXml(XElement compiledScriptXml, CompiledScript compiledScript)
		{
			compiledScript.Name = compiledScriptXml.GetString("Name");
			XElement bodyXml = compiledScriptXml.Element("Body");
			// Without a Body element the existing Body value is left as it is.
			if (bodyXml != null)
			{
				compiledScript.Body = bodyXml.Value; // CData
			}
			compiledScript.Debug = compiledScriptXml.GetBool("Debug");
			compiledScript.Timeout = compiledScriptXml.GetInt("Timeout");
		}

		protected override void createXml(CompiledScript compiledScript, XElement compiledScriptXml)
		{
			compiledScriptXml.SetValue("Name", compiledScript.Name);
			// Body is always written as a CDATA child, appended after the Name, Debug and Timeout
			// values.
			XElement bodyXml = new XElement("Body");
			bodyXml.Add(new XCData(compiledScript.Body));
			compiledScriptXml.SetValue("Debug", compiledScript.Debug, false);
			compiledScriptXml.SetValue("Timeout", compiledScript.Timeout);
			compiledScriptXml.Add(bodyXml);
		}
	}
}
