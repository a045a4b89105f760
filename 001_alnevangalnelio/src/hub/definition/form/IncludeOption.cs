/*
 * Describes a selectable include option with a key, a label, a selected flag and a list of
 * DataExplicit items, all kept in the property collection. The explicit list is created on first
 * add or at Prepare, and it is rebuilt from "Explicits" when properties are set.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.query.explicits;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using System.Collections.Generic;

namespace alnevan.galnelio.hub.definition.form {
	public class IncludeOption : Propertied, IBuild {
		private PropertiedCollection<DataExplicit> _explicits;

		public IOrdered<DataExplicit> Explicits() {
			return _explicits ?? OrderedHelper<DataExplicit>.Empty;
		}

		/// <summary>
		/// Appends to the existing items rather than replacing them.
		/// </summary>
		public IncludeOption Explicits(IEnumerable<DataExplicit> explicits) {
			createExplicits();
			_explicits.AddRange(explicits);

			return this;
		}

		public IncludeOption Explicit(DataExplicit @explicit) {
			createExplicits();
			_explicits.Add(@explicit);
			return this;
		}

		private void createExplicits() {
			if (_explicits == null) {
				_explicits = new PropertiedCollection<DataExplicit>(Properties.New(Names.Explicits));
			}
		}

		public string Label() {
			return Properties.String(Names.Label);
		}

		public IncludeOption Label(string label) {
			Properties.String(Names.Label, label);

			return this;
		}

		public string Key() {
			return Properties.String(Names.Key);
		}

		public IncludeOption Key(string key) {
			Properties.String(Names.Key, key);

			return this;
		}

		public bool IsSelected() {
			// An option with no stored value counts as selected.
			return Properties.BoolOrDefault(Names.IsSelected, true).Value;
		}

		public IncludeOption IsSelected(bool isSelected) {
			Properties.Bool(Names.IsSelected, isSelected);

			return this;
		}

		public IncludeOption() : base(Names.IncludeOption) { }

		public IncludeOption(PropertyCollection properties) : base(properties) { }

		protected override void onPropertiesSet() {
			base.onPropertiesSet();
			// When "Explicits" is absent, the previous list is kept.
			var explicits = Properties.Properties(Names.Explicits);
			if (explicits != null) {
				_explicits = new PropertiedCollection<DataExplicit>(explicits);
			}
		}

		/// <summary>
		/// Ensures the explicit list exists before a build, even when nothing was added.
		/// </summary>
		void IBuild.Prepare() {
			createExplicits();
		}

		/// <summary>
		/// Private, so these keys serve only this class.
		/// </summary>
		private static class Names {
			public const string IncludeOption = "IncludeOption";
			public const string Explicits = "Explicits";
			public const string Label = "Label";
			public const string Key = "Key";
			public const string IsSelected = "IsSelected";
		}
	}
}
