// Stand-in for the galnelio platform service: only what the requests of 001's services need.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace PlatformService
{
    /// <summary>
    /// Keeps what the commands save, per domain, feature and noun (the command name after its
    /// verb), and answers the commands that read it. A command "Feature.SaveX" (Set, Update, Add,
    /// Create) keeps each XML element among its parameters (each item of a list element), with
    /// the save's plain parameters, in place of a kept item of the same name and key, gives an
    /// item whose Key has no Id its Key/@Id, and answers with them. A command "Feature.GetX"
    /// (List, Find, Load) answers with the kept items of "Feature.X" whose attributes, Key
    /// attributes or saved plain parameters match its plain parameters, inside the list element
    /// they were saved in or, for a plural noun, the plural of their name; "Feature.DeleteX"
    /// (Remove) drops them. Session.Create signs in with a profile per domain, Domain.GetDomains
    /// lists the domains of the settings and Partition.GetItems the projects of one;
    /// App.InstallApps and App.UpgradeApps keep whole apps, with their revision and partition,
    /// that App.GetDomainApps, App.GetAppInfo, App.GetEnabledApps and App.GetCompiledAppDef
    /// answer from; AppList.GetAppListsForApp lists the app lists kept for an app. A command for a
    /// domain the settings do not name, or for an app not installed, answers an error; every
    /// other command is refused. Entity saves and data gets go to the EntityStore.
    /// </summary>
    public class PlatformStore
    {
        private static readonly string[] SaveVerbs = { "Save", "Set", "Update", "Add", "Create", "Insert" };
        private static readonly string[] GetVerbs = { "Get", "List", "Find", "Load" };
        private static readonly string[] DeleteVerbs = { "Delete", "Remove" };

        private readonly Dictionary<string, List<XElement>> _kept = new Dictionary<string, List<XElement>>();
        private readonly Dictionary<string, List<XElement>> _installed = new Dictionary<string, List<XElement>>();
        private readonly Dictionary<string, List<XElement>> _projects = new Dictionary<string, List<XElement>>();
        private readonly EntityStore _entities = new EntityStore();
        private readonly object _lock = new object();
        private long _lastId;

        /// <summary>The domains the gateway lists (key, label and projects); one when none is given.</summary>
        public IReadOnlyList<(string Key, string Label, (string Name, string Label)[] Projects)> Domains { get; }

        /// <summary>Each project of a domain gets a new id, its EntityId and PartitionId.</summary>
        public PlatformStore(params (string Key, string Label, (string Name, string Label)[] Projects)[] domains)
        {
            Domains = domains.Length > 0 ? domains : new[] { ("domain-1", "Domain 1", new (string, string)[0]) };
            foreach (var domain in Domains)
            {
                _projects[domain.Key] = domain.Projects.Select(p => new XElement("PartitionItem", new XAttribute("Type", "Project"),
                    new XAttribute("Name", p.Name), new XAttribute("Label", p.Label), new XAttribute("EntityId", ++_lastId),
                    new XAttribute("PartitionId", _lastId), new XAttribute("DomainKey", domain.Key), new XAttribute("DomainPartitionChildCount", 0))).ToList();
            }
        }

        /// <summary>
        /// Answers every request of one wrapped RequestXml; the content of the Response. The
        /// address is the stand-in's own, which the session and domains it hands out point at.
        /// </summary>
        public XElement Handle(string domainKey, string address, XElement request)
        {
            var content = new XElement("Content");
            lock (_lock)
            {
                var executes = request.Element("Executes");
                if (executes != null)
                {
                    content.Add(new XElement("Executes", executes.Elements("Execute").Select(e => Execute(domainKey, address, e))));
                }
                var saves = request.Element("Saves");
                if (saves != null)
                {
                    content.Add(new XElement("Saves", saves.Elements("Save").Select(s => _entities.Save(domainKey, s, () => ++_lastId))));
                }
                var gets = request.Element("Gets");
                if (gets != null)
                {
                    content.Add(new XElement("Gets", gets.Elements("Get").Select(g => _entities.Get(domainKey, g))));
                }
            }
            return content;
        }

        private XElement Execute(string domainKey, string address, XElement execute)
        {
            var command = (string)execute.Attribute("Command") ?? "";
            var result = new XElement("Execute", new XAttribute("Id", (string)execute.Attribute("Id") ?? ""));
            var parameters = (execute.Element("Parameters")?.Elements() ?? Enumerable.Empty<XElement>())
                .Select(p => (Name: (string)p.Attribute("Name") ?? "", Value: (string)p.Attribute("Value") ?? "", Xml: Wire.ParameterXml((string)p.Attribute("Value"))))
                .ToList();
            var filter = parameters.Where(p => p.Xml == null).GroupBy(p => p.Name).ToDictionary(g => g.Key, g => g.Last().Value);
            // The gateway and authentication services send no domain key.
            if (domainKey != "" && !_projects.ContainsKey(domainKey))
            {
                result.Add(Wire.Error("Unknown domain", $"The platform stand-in has no domain {domainKey}."));
                return result;
            }
            var installed = _installed.TryGetValue(domainKey, out var apps) ? apps : _installed[domainKey] = new List<XElement>();
            var named = installed.FirstOrDefault(a => (string)a.Attribute("Name") == filter.GetValueOrDefault("AppName"));
            if (named == null && command is "App.GetCompiledAppDef" or "App.GetAppInfo" or "AppList.GetAppListsForApp")
            {
                result.Add(Wire.Error("Not installed", $"The app {filter.GetValueOrDefault("AppName")} is not installed in domain {domainKey}."));
                return result;
            }

            var dot = command.IndexOf('.');
            var feature = dot > 0 ? command.Substring(0, dot) : "";
            var name = command.Substring(dot + 1);
            var verb = SaveVerbs.Concat(GetVerbs).Concat(DeleteVerbs).FirstOrDefault(name.StartsWith);
            var noun = name.Substring(verb?.Length ?? 0).TrimEnd('s');
            if (!_kept.TryGetValue(domainKey + "/" + feature + "/" + noun, out var kept))
            {
                _kept[domainKey + "/" + feature + "/" + noun] = kept = new List<XElement>();
            }

            switch (command)
            {
                case "Session.Create":
                    result.Add(new XElement("ResultXml", Session(address, filter)));
                    return result;
                case "Domain.GetDomains":
                    result.Add(new XElement("ResultXml", new XElement("Domains", Domains.Select(d => new XElement("Domain",
                        new XElement("Key", d.Key), new XElement("Label", d.Label), new XElement("ServiceUri", address),
                        new XElement("Uri", address), new XElement("ResourceUri", address), new XElement("Cluster", 1))))));
                    return result;
                case "App.InstallApps":
                case "App.UpgradeApps":
                    // An install is revision 1 in the partition asked (0: the domain); an upgrade is one
                    // more, in the partition the app went to.
                    foreach (var app in parameters.Where(p => p.Xml != null).SelectMany(p => p.Xml.Elements("App")))
                    {
                        var old = installed.FirstOrDefault(a => (string)a.Attribute("Name") == (string)app.Attribute("Name"));
                        installed.Remove(old);
                        installed.Add(new XElement("AppInfo", new XAttribute("IsEnabled", true),
                            app.Attributes().Where(a => a.Name.LocalName is "Name" or "Label" or "Description" or "Ref"),
                            new XAttribute("Revision", command == "App.UpgradeApps" ? ((long?)old?.Attribute("Revision") ?? 0) + 1 : 1),
                            new XAttribute("PartitionId", command == "App.UpgradeApps" ? (string)old?.Attribute("PartitionId") ?? "0" : filter.GetValueOrDefault("PartitionId") ?? "0"),
                            new XElement(app)));
                    }
                    result.Add(new XElement("ResultXml"));
                    return result;
                case "App.GetDomainApps":
                    result.Add(new XElement("ResultXml", new XElement("AppInfos", installed.Select(a => new XElement(a.Name, a.Attributes())))));
                    return result;
                case "App.GetAppInfo":
                case "App.Open":
                    result.Add(new XElement("ResultXml", named == null ? null : new XElement(named.Name, named.Attributes())));
                    return result;
                case "App.GetEnabledApps":
                    result.Add(new XElement("ResultXml", new XElement("EnabledApps", installed
                        .Where(a => (string)a.Attribute("PartitionId") is "0" || (string)a.Attribute("PartitionId") == filter.GetValueOrDefault("PartitionId"))
                        .Select(a => new XElement("EnabledApp", a.Attributes().Where(x => x.Name.LocalName is "Name" or "Label" or "Description"))))));
                    return result;
                case "App.GetCompiledAppDef":
                    // "name#revision" of the app, then of each installed app it references.
                    var refs = named.Element("App").Element("Apps")?.Elements("App").Select(r => (string)r.Attribute("Ref")).ToList() ?? new List<string>();
                    var revisions = new[] { named }.Concat(installed.Where(a => refs.Contains((string)a.Attribute("Name"))))
                        .Select(a => (string)a.Attribute("Name") + "#" + (string)a.Attribute("Revision"));
                    result.Add(new XElement("ResultXml", new XElement("CompiledAppDef", new XAttribute("Revisions", string.Join(",", revisions)), new XElement(named.Element("App")))));
                    return result;
                case "AppList.GetAppListsForApp":
                    result.Add(new XElement("ResultXml", new XElement("AppLists",
                        _kept.GetValueOrDefault(domainKey + "/AppList/AppList")?.Where(k => Matches(k, filter)).Select(k => new XElement(k)))));
                    return result;
                case "Partition.GetItems":
                    // Projects lie at the root of their domain and hold no items themselves.
                    var asked = filter.GetValueOrDefault("ItemType", "").Split(',').Select(t => t.Trim());
                    result.Add(new XElement("ResultXml", new XElement("PartitionItems",
                        asked.Contains("Project") && filter.GetValueOrDefault("EntityId") is null or "0" ? _projects[domainKey].Select(p => new XElement(p)) : null)));
                    return result;
            }

            if (SaveVerbs.Contains(verb))
            {
                var saved = parameters.Where(p => p.Xml != null).Select(p => p.Xml).ToList();
                foreach (var item in saved.SelectMany(x => IsList(x) ? x.Elements() : new[] { x }))
                {
                    var key = item.Element("Key");
                    if (key != null && (long?)key.Attribute("Id") is null or 0)
                    {
                        key.SetAttributeValue("Id", ++_lastId);
                    }
                    // The save's plain parameters (an app and data key, say) and the list it came in are kept with the item.
                    item.AddAnnotation(filter);
                    if (IsList(item.Parent))
                    {
                        item.AddAnnotation(item.Parent.Name);
                    }
                    kept.RemoveAll(k => k.Name == item.Name && SameKey(k, item) && Matches(k, filter));
                    kept.Add(item);
                }
                // The saved items come back, as the controllers rebuild what they saved from the reply.
                result.Add(new XElement("ResultXml", saved));
            }
            else if (GetVerbs.Contains(verb))
            {
                var found = kept.Where(k => Matches(k, filter)).ToList();
                result.Add(new XElement("ResultXml", found.GroupBy(k => k.Annotation<XName>() ?? (name.EndsWith("s") ? Plural(k.Name.LocalName) : null))
                    .Select(g => g.Key == null ? (object)g.Select(k => new XElement(k)) : new XElement(g.Key, g.Select(k => new XElement(k))))));
            }
            else if (DeleteVerbs.Contains(verb))
            {
                kept.RemoveAll(k => Matches(k, filter));
                result.Add(new XElement("ResultXml"));
            }
            else
            {
                result.Add(Wire.Error("Not served", $"The platform stand-in does not serve {command}."));
            }
            return result;
        }

        /// <summary>A new session for the user named, pointing at the stand-in itself.</summary>
        private XElement Session(string address, Dictionary<string, string> parameters)
        {
            return new XElement("Session",
                new XAttribute("SessionToken", Guid.NewGuid().ToString()),
                new XAttribute("ServiceVersion", 2),
                new XAttribute("Username", parameters.GetValueOrDefault("UserName") ?? ""),
                new XAttribute("CultureCode", parameters.GetValueOrDefault("CultureCode") ?? ""),
                new XAttribute("GatewayUri", address),
                new XAttribute("GatewayServiceUri", address),
                new XAttribute("DefaultDomainKey", Domains[0].Key),
                new XAttribute("DefaultDomainUri", address),
                new XAttribute("DefaultDomainResourceUri", address),
                new XElement("DomainProfiles", Domains.Select((d, i) => new XElement("DomainProfile",
                    new XAttribute("Key", d.Key + "|0|0"), new XAttribute("Label", d.Label), new XAttribute("IsDefault", i == 0)))));
        }

        /// <summary>A list element: its items share one name, of which its own is the plural.</summary>
        private static bool IsList(XElement element)
        {
            var first = element?.Elements().FirstOrDefault();
            return first != null && element.Name.LocalName == Plural(first.Name.LocalName) && element.Elements().All(e => e.Name == first.Name);
        }

        private static string Plural(string name)
        {
            return name.EndsWith("y") ? name.Substring(0, name.Length - 1) + "ies" : name.EndsWith("s") ? name + "es" : name + "s";
        }

        /// <summary>Key attributes (Key, Name or ending in "Id", and those of the Key child) hold the same values.</summary>
        private static bool SameKey(XElement kept, XElement saved)
        {
            return Keys(saved).All(a => (string)(a.Parent == saved ? kept : kept.Element("Key"))?.Attribute(a.Name) == a.Value);
        }

        private static IEnumerable<XAttribute> Keys(XElement item)
        {
            return item.Attributes().Where(a => a.Name.LocalName == "Key" || a.Name.LocalName == "Name" || a.Name.LocalName.EndsWith("Id"))
                .Concat(item.Element("Key")?.Attributes().Where(a => a.Name.LocalName is "Id" or "PartitionId") ?? Enumerable.Empty<XAttribute>());
        }

        /// <summary>
        /// A kept item matches where each parameter it also holds, as an attribute, child, Key
        /// attribute (EntityId naming the Key's Id) or plain parameter of its save, has the same value.
        /// </summary>
        private static bool Matches(XElement kept, Dictionary<string, string> filter)
        {
            var saved = kept.Annotation<Dictionary<string, string>>();
            var key = kept.Element("Key");
            foreach (var parameter in filter)
            {
                var held = (string)kept.Attribute(parameter.Key) ?? (string)kept.Element(parameter.Key)
                    ?? (string)key?.Attribute(parameter.Key == "EntityId" ? "Id" : parameter.Key)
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
