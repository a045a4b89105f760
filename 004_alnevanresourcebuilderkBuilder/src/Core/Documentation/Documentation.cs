/*
 * Reads per-assembly XML documentation files to supply names, plural names and summaries for types
 * and members. GetDocumentation looks up one member by its documentation id and caches the result.
 * GetDocumentations builds a view model tree for the dynamic model types and fills it in one pass
 * over the file. Both locate the file through OpenReader and build their keys with
 * GetMemberElementName.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Threading.Tasks;
using System.Xml;
using alnevan.galnelio.dictionary;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.resourcebuilder.kBuilder.Settings;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;

namespace alnevan.resourcebuilder.kBuilder.Core.Documentation
{
	public static class Documentation
	{
		/// <summary>
		/// The cache is keyed by documentation id, and entries never expire. A member absent from
		/// the file is cached as Empty so it is not searched again.
		/// </summary>
		private static MemoryCache _documentationCache;

		static Documentation()
		{
			var config = new NameValueCollection();
			config.Add("CacheMemoryLimitMegabytes", "1024");

			_documentationCache = new MemoryCache("DocumentationCache", config);
		}

		/// <summary>
		/// Runs on a worker task. It returns one node per concrete, non-[Abstract],
		/// documentation-visible model type, each with a child per browsable property. It returns
		/// an empty sequence when no type qualifies or the file is missing or has no member
		/// elements.
		/// </summary>
		public static Task<IEnumerable<DocumentationInfoViewModel>> GetDocumentations()
		{
			return Task.Factory.StartNew(() =>
				 {
					 var models = DynamicViewModel.GetDynamicModels();
					 var map = new Dictionary<Type, DocumentationInfoViewModel>();
					 // Several view models can share one documentation id, so the lookup keeps a
					 // list per id and every match is updated.
					 var nameMap = new MultiValueDictionary<string, DocumentationInfoViewModel>();

					 foreach (var dm in models.Where(dm => !dm.Item1.IsAbstract && dm.Item1.GetCustomAttribute<AbstractAttribute>() == null && (dm.Item1.GetCustomAttribute<IsDocumentationVisibleAttribute>()?.IsDocumentationVisible ?? true)))
					 {
						 var vm = new DocumentationInfoViewModel { Name = dm.Item1.Name };

						 map.Add(dm.Item1, vm);
						 nameMap.Add(GetMemberElementName(dm.Item1), vm);

						 foreach (var i in dm.Item2.Where(i => i.GetCustomAttribute<BrowsableAttribute>()?.Browsable ?? true))
						 {
							 var childVm = new DocumentationInfoViewModel { Name = i.Name };

							 vm.Children.Add(childVm);
							 var memberName = GetMemberElementName(i.Getter);
							 nameMap.Add(memberName, childVm);
						 }
					 }

					 if (map.Count == 0)
						 return Enumerable.Empty<DocumentationInfoViewModel>();

					 using (var reader = OpenReader(models.First().Item1.Assembly))
					 {
						 if (reader == null)
							 return Enumerable.Empty<DocumentationInfoViewModel>();

						 reader.ReadToDescendant("doc");
						 reader.ReadToDescendant("members");

						 if (!reader.ReadToDescendant("member"))
							 return Enumerable.Empty<DocumentationInfoViewModel>();

						 while (!reader.EOF)
						 {
							 var memberName = reader.GetAttribute("name");

							 if (!string.IsNullOrEmpty(memberName))
							 {
								 var vms = nameMap[memberName];

								 if (vms.Any())
								 {
									 reader.ReadToDescendant("summary");

									 var summary = reader.ReadElementContentAsString().Trim();

									 string name = null;

									 // The name element is optional; when it is absent, the node
									 // keeps its type or property name.
									 if (reader.ReadToNextSibling("name"))
										 name = reader.ReadElementContentAsString().Trim();

									 foreach (var vm in vms)
									 {
										 vm.Name = name ?? vm.Name;
										 vm.Summary = summary;
									 }
								 }
							 }

							 reader.ReadToNextSibling("member");
						 }

						 return map.Values;
					 }
				 }
			);
		}

		/// <summary>
		/// Returns Empty without caching when the file is missing or has no member elements, so the
		/// file is opened again on the next call.
		/// </summary>
		public static DocumentationInfo GetDocumentation(this MemberInfo memberInfo)
		{
			var memberName = GetMemberElementName(memberInfo);

			var docInfo = (DocumentationInfo?)_documentationCache.Get(memberName);

			if (docInfo.HasValue)
				return docInfo.Value;

			Assembly assembly;

			if (memberInfo.MemberType == MemberTypes.TypeInfo)
				assembly = ((Type)memberInfo).Assembly;
			else
				assembly = memberInfo.DeclaringType.Assembly;

			using var reader = OpenReader(assembly);

			if (reader == null) return DocumentationInfo.Empty;

			reader.ReadToDescendant("doc");
			reader.ReadToDescendant("members");

			if (!reader.ReadToDescendant("member"))
				return DocumentationInfo.Empty;

			var hasMember = false;

			while (!reader.EOF)
			{
				if (reader.GetAttribute("name") == memberName)
				{
					hasMember = true;

					break;
				}

				reader.ReadToNextSibling("member");
			}

			if (!hasMember)
			{
				docInfo = DocumentationInfo.Empty;

				_documentationCache.Set(memberName, docInfo, null);

				return docInfo.Value;
			}

			using (var memberReader = reader.ReadSubtree())
			{
				memberReader.Read();
				// Name defaults to the member's own name, so a found entry always has a non-null
				// Name and never equals Empty. Callers rely on this to tell a found entry from a
				// missing one.
				var name = memberInfo.Name;
				string pluralName = null;
				string summary = null;

				while (memberReader.Read())
				{
					if (!memberReader.IsStartElement())
						continue;

					var elementName = memberReader.Name;
					var content = memberReader.ReadElementContentAsString().Trim();

					// Empty elements are skipped so they do not overwrite the defaults.
					if (string.IsNullOrEmpty(content))
						continue;

					switch (elementName)
					{
						case "name":
							name = content;
							break;

						case "pluralname":
							pluralName = content;
							break;

						case "summary":
							summary = content;
							break;
					}
				}

				docInfo = new DocumentationInfo(name, summary, pluralName);

				_documentationCache.Set(memberName, docInfo, null);

				return docInfo.Value;
			}
		}

		/// <summary>
		/// The file sits next to the assembly and is named after it, with a culture suffix for any
		/// setting other than "en". For an assembly named Core and culture code "de", it is
		/// Core_documentation_de.xml. A missing file gives null.
		/// </summary>
		private static XmlReader OpenReader(Assembly assembly)
		{
			var path = System.IO.Path.GetDirectoryName(assembly.Location);
			var cultureCode = string.Empty;

			if (Settings.Settings.CultureCode != "en")
				cultureCode = "_" + Settings.Settings.CultureCode;

			var filepath = System.IO.Path.Combine(path, assembly.GetName().Name + "_documentation" + cultureCode + ".xml");

			if (!System.IO.File.Exists(filepath))
			  return null;

			return XmlReader.Create(filepath);
		}

		/// <summary>
		/// Builds the documentation id: a kind letter, a colon and the dotted full name, such as
		/// "P:Ns.Widget.Size" or "M:Ns.Widget.Resize(System.Int32,System.Int32)". Methods without
		/// parameters get no parentheses.
		/// </summary>
		private static string GetMemberElementName(MemberInfo member)
		{
			string name;

			if (member is Type)
			{
				name = ((Type)member).FullName;
			}
			else
			{
				// For a nested declaring type, only one enclosing type name is added, for example
				// Ns.Outer.Inner.
				var declaringTypeName = $"{member.DeclaringType.Namespace}{(member.DeclaringType.IsNested ? "." + member.DeclaringType.DeclaringType.Name : "")}.{member.DeclaringType.Name}";

				name = $"{declaringTypeName}.{member.Name}";
			}

			char memberTypeChar;

			switch (member.MemberType)
			{
				case MemberTypes.Constructor:
					// A constructor's Name is ".ctor", so "Ns.Widget..ctor" becomes
					// "Ns.Widget.#ctor" before the method case appends the parameters.
					name = name.Replace(".ctor", "#ctor");
					goto case MemberTypes.Method;

				case MemberTypes.Method:
					var parameterTypeNames = string.Join(",", ((MethodBase)member).GetParameters().Cast<ParameterInfo>().Select(x => x.ParameterType.FullName).ToArray());

					memberTypeChar = 'M';

					if (!string.IsNullOrEmpty(parameterTypeNames))
						name = name + "(" + parameterTypeNames + ")";

					break;

				case MemberTypes.Event:
					memberTypeChar = 'E';

					break;

				case MemberTypes.Field:
					memberTypeChar = 'F';

					break;

				case MemberTypes.NestedType:
					name = name.Replace('+', '.');
					goto case MemberTypes.TypeInfo;

				case MemberTypes.TypeInfo:
					memberTypeChar = 'T';

					break;

				case MemberTypes.Property:
					memberTypeChar = 'P';

					break;

				default:
					throw new ArgumentException("Unknown member type", nameof(member));
			}

			return string.Format("{0}:{1}", memberTypeChar, name);
		}
	}

	/// <summary>
	/// Holds the documented name, summary and plural name. Equality compares all three strings, and
	/// Empty is the default value with all three null.
	/// </summary>
	[DebuggerDisplay("{Name}")]
	public struct DocumentationInfo
	{
		public string Name { get; set; }

		public string Summary { get; private set; }

		public string PluralName { get; private set; }

		public DocumentationInfo(string name, string summary, string pluralName)
		{
			Name = name;
			Summary = summary;
			PluralName = pluralName;
		}

		public override int GetHashCode() => (Name?.GetHashCode() ?? 0) + (Summary?.GetHashCode() ?? 0) + (PluralName?.GetHashCode() ?? 0);

		public override bool Equals(object obj) => obj is DocumentationInfo other && this == other;

		public static bool operator ==(DocumentationInfo d1, DocumentationInfo d2) => d1.Name == d2.Name && d1.Summary == d2.Summary && d1.PluralName == d2.PluralName;

		public static bool operator !=(DocumentationInfo d1, DocumentationInfo d2) => d1.Name != d2.Name || d1.Summary != d2.Summary || d1.PluralName != d2.PluralName;

		public static DocumentationInfo Empty { get; } = new DocumentationInfo();
	}

	/// <summary>
	/// Tree node filled by GetDocumentations, with Name and Children from TreeDataBase and Summary
	/// holding the text read from the file.
	/// </summary>
	[DebuggerDisplay("{Name}")]
	public sealed class DocumentationInfoViewModel : TreeDataBase
	{
		public string Summary { get; set; }

		public DocumentationInfoViewModel()
		{
		}

		public DocumentationInfoViewModel(string name, string summary)
		{
			Name = name;
			Summary = summary;
		}
	}
}
