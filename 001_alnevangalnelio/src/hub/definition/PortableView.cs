/*
 * Describes a view definition as string settings (name, report, label, entity definition and path,
 * usage) plus two optional conditions. The strings live directly in the property collection. Each
 * condition lives in a nested collection under VisibleWhen or AvailableWhen and is mirrored by a
 * cached ConditionCollection field. The condition setters create that nested collection when they
 * first receive a non-null condition and keep at most one condition in it. onPropertiesSet
 * rebuilds both caches from the stored properties, so a loaded view can answer its condition
 * getters.
 */
using System;
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition
{
	[Bindable(true)]
	public class PortableView : Propertied
	{
		private static class Names
		{
			public const string PortableView = "PortableView";
			public const string Name = "Name";
			public const string Report = "Report";
			public const string ReportFQN = "ReportFQN";
			public const string Label = "Label";
			public const string EntityDef = "EntityDef";
			public const string EntityPath = "EntityPath";
			public const string Usage = "Usage";
			public const string VisibleWhen = "VisibleWhen";
			public const string AvailableWhen = "AvailableWhen";
		}

		/// <summary>
		/// Caches over the VisibleWhen and AvailableWhen nested collections. Each is null until a
		/// non-null condition is set or a stored node is found.
		/// </summary>
		private ConditionCollection _visibleWhen;
		private ConditionCollection _availableWhen;

		[Bindable(true)]
		public string Name()
		{
			return Properties.String(Names.Name);
		}

		public PortableView Name(string name)
		{
			Properties.String(Names.Name, name);
			return this;
		}

		[Bindable(true)]
		public string Report()
		{
			return Properties.String(Names.Report);
		}

		public PortableView Report(string report)
		{
			Properties.String(Names.Report, report);
			return this;
		}

		public string ReportFQN()
		{
			return Properties.String(Names.ReportFQN);
		}

		public PortableView ReportFQN(string reportFQN)
		{
			Properties.String(Names.ReportFQN, reportFQN);
			return this;
		}

		[Bindable(true)]
		[LabelEditor]
		public string Label()
		{
			return Properties.String(Names.Label);
		}

		public PortableView Label(string label)
		{
			Properties.String(Names.Label, label);
			return this;
		}

		[Bindable(true)]
		[EntityDefEditor(true, true)]
		public string EntityDef()
		{
			return Properties.String(Names.EntityDef);
		}

		public PortableView EntityDef(string entityDef)
		{
			Properties.String(Names.EntityDef, entityDef);
			return this;
		}

		/// <summary>
		/// The editor attribute names EntityDef, the setting defined just above.
		/// </summary>
		[Bindable(true)]
		[PathEditor("EntityDef", null)]
		public string EntityPath()
		{
			return Properties.String(Names.EntityPath);
		}

		public PortableView EntityPath(string path)
		{
			Properties.String(Names.EntityPath, path);
			return this;
		}

		/// <summary>
		/// The editor lists three candidate values, while the setter accepts any single string.
		/// </summary>
		[Bindable(true)]
		[ValuesEditor(true, new string[]
		{
			"View",
			"Message",
			"Send"
		})]
		public string Usage()
		{
			return Properties.String(Names.Usage);
		}

		public PortableView Usage(string modes)
		{
			Properties.String(Names.Usage, modes);
			return this;
		}

		/// <summary>
		/// Returns the first condition in the cache, or null when there is no cache or the cache is
		/// empty.
		/// </summary>
		public Condition VisibleWhen()
		{
			var conditionCollection = _visibleWhen;
			if (conditionCollection == null) {
				return null;
			}
			return conditionCollection.FirstOrDefault();
		}

		/// <summary>
		/// Replaces rather than appends, because any existing condition is cleared first.
		/// VisibleWhen(a) followed by VisibleWhen(b) leaves only b. VisibleWhen(null) leaves an
		/// empty collection, whose getter then returns null. The nested node is created only when a
		/// non-null condition arrives.
		/// </summary>
		public PortableView VisibleWhen(Condition visibleWhen)
		{
			if (_visibleWhen != null) {
				_visibleWhen.Clear();
			}
			if (visibleWhen != null) {
				if (_visibleWhen == null) {
					_visibleWhen = new ConditionCollection(Properties.New(Names.VisibleWhen));
				}
				_visibleWhen.Add(visibleWhen);
			}
			return this;
		}

		public Condition AvailableWhen()
		{
			var conditionCollection = _availableWhen;
			if (conditionCollection == null) {
				return null;
			}
			return conditionCollection.FirstOrDefault();
		}

		/// <summary>
		/// Follows the same clear-then-add rule as VisibleWhen, applied to the AvailableWhen node.
		/// </summary>
		public PortableView AvailableWhen(Condition availableWhen)
		{
			if (_availableWhen != null) {
				_availableWhen.Clear();
			}
			if (availableWhen != null) {
				if (_availableWhen == null) {
					_availableWhen = new ConditionCollection(Properties.New(Names.AvailableWhen));
				}
				_availableWhen.Add(availableWhen);
			}
			return this;
		}

		public PortableView() : base("PortableView")
		{
		}

		public PortableView(PropertyCollection properties) : base(properties)
		{
		}

		/// <summary>
		/// Base processing runs first. Each cache is rebuilt only when its node exists; otherwise
		/// the field keeps its previous value.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();
			PropertyCollection visibleWhen = Properties.Properties(Names.VisibleWhen);
			if (visibleWhen != null) {
				_visibleWhen = new ConditionCollection(visibleWhen);
			}
			PropertyCollection availableWhen = Properties.Properties(Names.AvailableWhen);
			if (availableWhen != null) {
				_availableWhen = new ConditionCollection(availableWhen);
			}
		}
	}
}
