/*
 * Models a single action a step offers, again as a fluent wrapper over a property collection.
 * Scalar settings such as Actors, Parameters and Disabled are read and written directly in
 * Properties. Conditions, directives, parameter paths, restriction, confirmation and internal
 * options are cached in fields built over sub-collections. onPropertiesSet, the override of the
 * base hook, rebuilds those fields from the stored keys, and IBuild.Prepare creates the two lazily
 * made collections. The action serves as one of the directive containers returned by
 * Step.GetDirectiveContainers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.hub.parameter;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition
{
	[Bindable(true)]
    public class StepAction : Propertied, IBuild, IDirectiveContainer
	{
        /// <summary>
        /// Keys shared by the setters and onPropertiesSet. Confirmation and Internal use literal
        /// strings instead.
        /// </summary>
        private static class Names
        {
	        public const string StepAction = "StepAction";
			public const string Actors = "Actors";
			public const string Disabled = "Disabled";
			public const string VisibleWhen = "VisibleWhen";
			public const string Directives = "Directives";
			public const string ParameterPaths = "ParameterPaths";
			public const string Parameters = "Parameters";
			public const string Restriction = "Restriction";
		}
		private ConditionCollection _visibleWhen;
		private DirectiveCollection _directives;
		private ParameterPathCollection _parameterPaths;
		private Restriction _restriction;
		private Confirmation _confirmation;
		private StepActionInternal _stepActionInternal;

		public StepAction ParameterPath(ParameterPath parameterPath)
		{
			createParameterPaths();

			_parameterPaths.Add(parameterPath);

			return this;
		}

		private void createParameterPaths()
		{
			if (_parameterPaths == null)
			{
				_parameterPaths = new ParameterPathCollection(Properties.New(Names.ParameterPaths));
			}
		}

		public StepAction RemoveParameterPath(ParameterPath parameterPath)
		{
			// Requires ParameterPath, IBuild.Prepare or loaded data to have created the collection
			// first; otherwise _parameterPaths is null and this throws.
			_parameterPaths.Remove(parameterPath);

			return this;
		}

		[Bindable(true)]
		public IOrdered<ParameterPath> ParameterPaths()
		{
			return _parameterPaths ?? OrderedHelper<ParameterPath>.Empty;
		}

		[Bindable(true)]
		public string Parameters()
		{
			return Properties.String(Names.Parameters);
		}

		public StepAction Parameters(string parameter)
		{
			Properties.String(Names.Parameters, parameter);
			return this;
		}

		[Bindable(true)]
		[ActorsEditor(ActorsEditorAttribute.DefaultActor.Everyone)]
		public string Actors()
		{
			return Properties.String(Names.Actors);
		}

		public StepAction Actors(string actors)
		{
			Properties.String(Names.Actors, actors);
			return this;
		}

		[Bindable(true)]
		public bool Disabled()
		{
			// An absent Disabled key reads as false.
			return Properties.BoolOrDefault(Names.Disabled, false).Value;
		}

		public StepAction Disabled(bool disabled)
		{
			Properties.Bool(Names.Disabled, disabled);
			return this;
		}

		[Bindable(true)]
		public Condition VisibleWhen()
		{
			// VisibleWhen holds at most one condition: the setter clears before adding, and the
			// getter returns the first item, or null when there is none.
			var visibleWhen = _visibleWhen;

			return visibleWhen == null ? null : visibleWhen.FirstOrDefault();
		}

		public StepAction VisibleWhen(Condition visibleWhen)
		{
			// Clearing first gives replace semantics. VisibleWhen(a) then VisibleWhen(b) leaves
			// [b], and VisibleWhen(null) empties the existing collection without removing it, so
			// the getter then returns null.
			_visibleWhen?.Clear();

			if (visibleWhen != null)
			{
				if (_visibleWhen == null)
				{
					// The collection is created only when a non-null condition is first supplied.
					_visibleWhen = new ConditionCollection(Properties.New(Names.VisibleWhen));
				}

				_visibleWhen.Add(visibleWhen);
			}

			return this;
		}

		[Bindable(true)]
		public IOrdered<Directive> Directives()
		{
			var directives = _directives;
			IOrdered<Directive> result;

			if (directives != null)
			{
				result = directives;
			}
			else
			{
				result = OrderedHelper<Directive>.Empty;
			}

			return result;
		}

		public StepAction Directive(Directive directive)
		{
			createDirectives();

			_directives.Add(directive);

			return this;
		}

		[Bindable(true)]
		public Restriction Restriction()
		{
			return _restriction;
		}

		public StepAction Restriction(Restriction restriction)
		{
			_restriction = restriction;
			// Stores the restriction's properties under Restriction so onPropertiesSet can rebuild
			// the field; null clears both.
			Properties.Properties(Names.Restriction, _restriction?.Properties);
			return this;
		}

		public Confirmation Confirmation()
		{
			return _confirmation;
		}

		public StepAction Confirmation(Confirmation confirmation)
		{
			_confirmation = confirmation;
			Properties.Properties("Confirmation", _confirmation?.Properties);
			return this;
		}

		[Bindable(true)]
		public StepActionInternal Internal()
		{
			return _stepActionInternal;
		}

		public StepAction Internal(StepActionInternal stepActionInternal)
		{
			_stepActionInternal = stepActionInternal;
			// Adds the child's collection itself instead of setting a keyed entry. The
			// parameterless StepActionInternal constructor creates it under the name Internal, the
			// key onPropertiesSet reads back.
			Properties.Add(stepActionInternal?.Properties);
			return this;
		}
		public StepAction(string name) : base(name)
		{
		}

		public StepAction(PropertyCollection properties) : base(properties)
		{
		}
		
		protected override void onPropertiesSet()
		{
			// Runs the base logic first. Then each sub-collection present under its key becomes
			// the matching field, and absent keys leave the fields untouched.
			base.onPropertiesSet();

			var visibleWhenCollection = Properties.Properties(Names.VisibleWhen);

			if (visibleWhenCollection != null)
			{
				_visibleWhen = new ConditionCollection(visibleWhenCollection);
			}

			var directiveCollection = Properties.Properties(Names.Directives);

			if (directiveCollection != null)
			{
				_directives = new DirectiveCollection(directiveCollection);
			}

			var parameterPath = Properties.Properties(Names.ParameterPaths);

			if (parameterPath != null)
			{
				_parameterPaths = new ParameterPathCollection(parameterPath);
			}

			var restrictionPath = Properties.Properties(Names.Restriction);

			if (restrictionPath != null)
			{
				_restriction = new Restriction(restrictionPath);
			}

			var confirmationPath = Properties.Properties("Confirmation");

			if (confirmationPath != null)
			{
				_confirmation = new Confirmation(confirmationPath);
			}

			var internalPath = Properties.Properties("Internal");

			if(internalPath != null)
			{
				_stepActionInternal = new StepActionInternal(internalPath);
			}
		}

		private void createDirectives()
		{
			if (_directives == null)
			{
				_directives = new DirectiveCollection(Properties.New(Names.Directives));
			}
		}

		/// <summary>
		/// Creates only the directives and parameter paths collections; VisibleWhen stays null
		/// until a condition is set.
		/// </summary>
		void IBuild.Prepare()
		{
			createDirectives();
			createParameterPaths();
		}
    }
}
