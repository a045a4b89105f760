// Stand-in for the galnelio platform service: only what the requests of 001's services need.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace PlatformService
{
    /// <summary>
    /// Keeps what the commands save, per domain and feature, and answers the commands that read it.
    /// A command "Feature.SaveX" (Set, Update, Add, Create) keeps each XML element among its
    /// parameters, with the save's plain parameters, in place of a kept element of the same name
    /// with the same key attributes and plain parameters, and answers with them. A command
    /// "Feature.GetX" (List, Find) answers with the kept elements of the feature whose attributes
    /// (or saved plain parameters) match its plain parameters; "Feature.DeleteX" (Remove) drops
    /// them. Other commands are accepted and change nothing. Sign-in, entity saves and data gets are not served.
    /// </summary>
    public class PlatformStore
    {
        private static readonly string[] SaveVerbs = { "Save", "Set", "Update", "Add", "Create", "Insert" };
        private static readonly string[] GetVerbs = { "Get", "List", "Find", "Load" };
        private static readonly string[] DeleteVerbs = { "Delete", "Remove" };

        private readonly Dictionary<string, List<XElement>> _kept = new Dictionary<string, List<XElement>>();
        private readonly object _lock = new object();

        /// <summary>Answers every request of one wrapped RequestXml; the content of the Response.</summary>
        public XElement Handle(string service, string domainKey, XElement request, out bool hasErrors)
        {
            var content = new XElement("Content");
            hasErrors = false;

            var executes = request.Element("Executes");
            if (executes != null)
            {
                var results = new XElement("Executes");
                foreach (var execute in executes.Elements("Execute"))
                {
                    results.Add(Execute(service, domainKey, execute));
                }
                content.Add(results);
            }

            foreach (var section in new[] { "Saves", "Gets" })
            {
                var items = request.Element(section);
                if (items != null)
                {
                    var results = new XElement(section);
                    foreach (var item in items.Elements())
                    {
                        results.Add(new XElement(item.Name, new XAttribute("Id", (string)item.Attribute("Id") ?? ""),
                            Wire.Error("Not served", $"The platform stand-in serves commands only, not {section.ToLower()}.")));
                    }
                    content.Add(results);
                }
            }

            return content;
        }

        public XElement Execute(string service, string domainKey, XElement execute)
        {
            var command = (string)execute.Attribute("Command") ?? "";
            var result = new XElement("Execute", new XAttribute("Id", (string)execute.Attribute("Id") ?? ""));
            var parameters = (execute.Element("Parameters")?.Elements() ?? Enumerable.Empty<XElement>())
                .Select(p => new { Name = (string)p.Attribute("Name") ?? "", Value = (string)p.Attribute("Value") ?? "" })
                .ToList();

            var dot = command.IndexOf('.');
            var feature = dot > 0 ? command.Substring(0, dot) : "";
            var verb = command.Substring(dot + 1);

            if (service == "authentication" || feature == "Session")
            {
                result.Add(Wire.Error("Not served", "Sign-in is not served by the platform stand-in."));
                return result;
            }

            var xmlValues = parameters.Select(p => Wire.ParameterXml(p.Value)).Where(x => x != null).ToList();
            var filter = parameters.Where(p => Wire.ParameterXml(p.Value) == null).ToDictionary(p => p.Name, p => p.Value);
            var bucket = domainKey + "/" + feature;

            lock (_lock)
            {
                if (!_kept.TryGetValue(bucket, out var kept))
                {
                    _kept[bucket] = kept = new List<XElement>();
                }

                if (SaveVerbs.Any(verb.StartsWith))
                {
                    foreach (var element in xmlValues)
                    {
                        // The save's plain parameters (an app and data key, say) are kept with the element.
                        element.AddAnnotation(filter);
                        kept.RemoveAll(k => k.Name == element.Name && sameKey(k, element) && matches(k, filter));
                        kept.Add(element);
                    }
                    // The saved items come back, as the controllers rebuild what they saved from the reply.
                    result.Add(new XElement("ResultXml", xmlValues.Select(e => new XElement(e))));
                }
                else if (GetVerbs.Any(verb.StartsWith))
                {
                    result.Add(new XElement("ResultXml", kept.Where(k => matches(k, filter)).Select(k => new XElement(k))));
                }
                else if (DeleteVerbs.Any(verb.StartsWith))
                {
                    kept.RemoveAll(k => matches(k, filter));
                    result.Add(new XElement("ResultXml"));
                }
                else
                {
                    result.Add(new XElement("ResultXml"));
                }
            }

            return result;
        }

        /// <summary>Key attributes: those named Key, Name or ending in "Id".</summary>
        private static bool sameKey(XElement kept, XElement saved)
        {
            var keys = saved.Attributes().Where(a => a.Name.LocalName == "Key" || a.Name.LocalName == "Name" || a.Name.LocalName.EndsWith("Id")).ToList();
            return keys.All(a => (string)kept.Attribute(a.Name) == a.Value);
        }

        /// <summary>
        /// A kept element matches where each parameter it also holds, as an attribute or child or
        /// among the plain parameters of its save, has the same value.
        /// </summary>
        private static bool matches(XElement kept, Dictionary<string, string> filter)
        {
            var saved = kept.Annotation<Dictionary<string, string>>();
            foreach (var parameter in filter)
            {
                var held = (string)kept.Attribute(parameter.Key) ?? (string)kept.Element(parameter.Key)
                    ?? (saved != null && saved.TryGetValue(parameter.Key, out var value) ? value : null);
                if (held != null && !string.Equals(held, parameter.Value, StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
