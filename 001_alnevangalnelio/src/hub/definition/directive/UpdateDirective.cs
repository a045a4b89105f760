/*
 * Describes an update directive with string and nullable-bool settings stored directly in the base
 * property collection. It also holds three nested lists, entity attributes, child directives and a
 * target condition, each wrapped by a field over a nested property collection. onPropertiesSet
 * wraps the nested entries already present, and the add methods and IBuild.Prepare create missing
 * ones on demand. The list getters fall back to an empty ordered list, so callers never get null.
 * SetTargetCondition keeps the target condition collection to at most one item.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using System;
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.hub.definition.directive
{
	[Bindable(true)]
	public class UpdateDirective : Directive, IBuild
	{
		private PropertiedCollection<DirectiveEntityAttribute> _attributes;
		private DirectiveCollection _directives;
		private ConditionCollection _targetConditions;

		[Bindable(true)]
		public Condition TargetCondition()
		{
			// Returns the first stored condition, or null when the collection was never created or
			// is empty.
			return _targetConditions?.FirstOrDefault();
		}

		/// <summary>
		/// On the first call this creates the nested "TargetCondition" entry; later calls clear and
		/// reuse the existing collection. A null argument therefore leaves an empty list, and
		/// TargetCondition() then returns null. For example, setting A and then B leaves only B.
		/// </summary>
		public void SetTargetCondition(Condition condition)
		{
			if (_targetConditions == null)
			{
				_targetConditions = new ConditionCollection(base.Properties.New("TargetCondition"));
			}
			else
			{
				_targetConditions.Clear();
			}
			if (condition != null)
			{
				_targetConditions.Add(condition);
			}
		}

		[Bindable(true)]
		public IOrdered<DirectiveEntityAttribute> Attributes()
		{
			IOrdered<DirectiveEntityAttribute> result = _attributes;
			return result ?? OrderedHelper<DirectiveEntityAttribute>.Empty;
		}

		public UpdateDirective Attribute(DirectiveEntityAttribute attribute)
		{
			// Creates the nested "Attributes" entry on first use.
			createAttributes();
			_attributes.Add(attribute);
			return this;
		}

		[Bindable(true)]
		[IsSorted(false)]
		public IOrdered<Directive> Directives()
		{
			IOrdered<Directive> result = _directives;
			return result ?? OrderedHelper<Directive>.Empty;
		}

		/// <summary>
		/// Adds a child directive, creating the nested "Directives" entry on first use.
		/// RemoveDirective does nothing until that entry exists.
		/// </summary>
		public UpdateDirective Directive(Directive directive)
		{
			createDirectives();
			_directives.Add(directive);
			return this;
		}

		private void createDirectives()
		{
			if (_directives == null)
			{
				_directives = new DirectiveCollection(base.Properties.New("Directives"));
			}
		}

		public UpdateDirective RemoveDirective(Directive directive)
		{
			_directives?.Remove(directive);
			return this;
		}

		[Bindable(true)]
		[EntityDefEditor(true, true)]
		public string EntityDef()
		{
			return base.Properties.String("EntityDef");
		}

		public UpdateDirective EntityDef(string entityDef)
		{
			base.Properties.String("EntityDef", entityDef);
			return this;
		}

		[Bindable(true)]
		public string BindingSource()
		{
			return base.Properties.String("BindingSource");
		}

		public UpdateDirective BindingSource(string bindingSource)
		{
			base.Properties.String("BindingSource", bindingSource);
			return this;
		}

		[Bindable(true)]
		[ExpressionEditor]
		public string Entities()
		{
			return base.Properties.String("Entities");
		}

		public UpdateDirective Entities(string entities)
		{
			base.Properties.String("Entities", entities);
			return this;
		}

		[Bindable(true)]
		[PathEditor]
		public string Path()
		{
			return base.Properties.String("Path");
		}

		public UpdateDirective Path(string path)
		{
			base.Properties.String("Path", path);
			return this;
		}

		[Bindable(true)]
		public bool? DisableDataConstraints()
		{
			// This getter is tri-state: null means the entry is absent, unlike the bool getters
			// that default to false.
			return base.Properties.BoolOrDefault("DisableDataConstraints", null);
		}

		public UpdateDirective DisableDataConstraints(bool? disableDataConstraints)
		{
			base.Properties.Bool("DisableDataConstraints", disableDataConstraints);
			return this;
		}

		public UpdateDirective()
			: base("Update")
		{
		}

		public UpdateDirective(PropertyCollection properties)
			: base(properties)
		{
		}

		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();
			PropertyCollection attributes = base.Properties.Properties("Attributes");
			// Absent entries leave the fields unchanged, so wrappers created earlier survive a
			// reload.
			if (attributes != null)
			{
				_attributes = new PropertiedCollection<DirectiveEntityAttribute>(attributes);
			}
			PropertyCollection targetCondition = base.Properties.Properties("TargetCondition");
			if (targetCondition != null)
			{
				_targetConditions = new ConditionCollection(targetCondition);
			}
			PropertyCollection directives = base.Properties.Properties("Directives");
			if (directives != null)
			{
				_directives = new DirectiveCollection(directives);
			}
		}

		private void createAttributes()
		{
			if (_attributes == null)
			{
				_attributes = new PropertiedCollection<DirectiveEntityAttribute>(base.Properties.New("Attributes"));
			}
		}

		/// <summary>
		/// Creates the attribute and directive lists ahead of building. The target condition is not
		/// created here and stays null until it is set or loaded.
		/// </summary>
		void IBuild.Prepare()
		{
			createAttributes();
			createDirectives();
		}

		
        /// <summary>
        /// Holds the key strings. The accessors repeat them as literals, so both places must change
        /// together.
        /// </summary>
        private static class Names
		{
			public const string Update = "Update";

			public const string Attributes = "Attributes";

			public const string Directives = "Directives";

			public const string Path = "Path";

			public const string Entities = "Entities";

			public const string EntityDef = "EntityDef";

			public const string BindingSource = "BindingSource";

			public const string TargetCondition = "TargetCondition";

			public const string DisableDataConstraints = "DisableDataConstraints";
		}
	}
}
