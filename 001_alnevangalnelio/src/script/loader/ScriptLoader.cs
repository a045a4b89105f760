/*
 * Reads and writes Script resources on AppResourceLoaderBase, running the base method first in
 * each direction, then handling Debug, PrependContent, Timeout, Import elements with a Ref, and a
 * CDATA Body. IsEmpty treats a script as empty when it is null or has no name, body or imports.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.utility;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace alnevan.galnelio.script.loader
{
	public class ScriptLoader : AppResourceLoaderBase<Script>
	{
		public ScriptLoader() : base("Script", "Scripts") { }

		public static bool IsEmpty(Script script)
		{
			if (script == null)
			{
				return true;
			}
			// All three must be missing, e.g. a script with only one import is not empty; a null
			// Imports list counts as none.
			if (string.IsNullOrEmpty(script.Name) &&
					string.IsNullOrEmpty(script.Body) &&
					script.Imports?.Any() != true)
			{
				return true;
			}
			return false;
		}

		protected override void createFromXml(XElement scriptXml, Script script)
		{
			base.createFromXml(scriptXml, script);
			script.Debug = scriptXml.GetBool("Debug");
			script.PrependContent = scriptXml.GetBool("PrependContent");
			XElement bodyXml = scriptXml.Element("Body");
			if (bodyXml != null)
			{
				script.Body = bodyXml.Value; // CData
			}

			XElement importsXml = scriptXml.Element("Imports");
			if (importsXml != null)
			{
				foreach (var importXml in importsXml.Elements("Import"))
				{
					// Each Import element adds one ScriptImport; Imports must already exist on the
					// script, since it is not created here.
					script.Imports.Add(new ScriptImport()
					{
						Ref = importXml.GetString("Ref")
					});
				}
			}
			script.Timeout = scriptXml.GetInt("Timeout");
		}

		protected override void createXml(Script script, XElement scriptXml)
		{
			base.createXml(script, scriptXml);

			scriptXml.Add(new XAttribute("Debug", script.Debug));
			scriptXml.Add(new XAttribute("PrependContent", script.PrependContent));
			if (script.Imports != null && script.Imports.Any())
			{
				var importsXml = new XElement("Imports");
				foreach (var scriptImport in script.Imports)
				{
					// A null Ref writes a bare Import element with no attribute.
					importsXml.Add(new XElement("Import", scriptImport.Ref == null ? null : new XAttribute("Ref", scriptImport.Ref)));
				}
				scriptXml.Add(importsXml);
			}
			scriptXml.SetValue("Timeout", script.Timeout);
			// An empty body writes no Body element at all, and anything placed after this return
			// would be skipped for such scripts.
			if (string.IsNullOrEmpty(script.Body))
			{
				return;
			}
			var scriptDataXml = new XElement("Body");
			scriptDataXml.Add(new XCData(script.Body));
			scriptXml.Add(scriptDataXml);
		}
	}
}
