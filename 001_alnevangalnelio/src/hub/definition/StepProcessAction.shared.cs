/*
 * Extends a step action with process settings: a target app name, several nullable reference flags
 * and an ordered collection of reference filters, all kept in the inherited property collection.
 * The flags are written as plain bools but read through BoolOrDefault with no default, so the
 * getters return bool?. Reference filters are created lazily and reloaded in onPropertiesSet after
 * the base action fields. IBuild.Prepare creates them empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.process;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition
{
	[Bindable(true)]
	[IsCollection( false, new Type[] {} )]
	public class StepProcessAction : StepAction, IBuild
	{
        private static class Names
        {
			public const string TargetAppName = "TargetAppName";
			public const string TargetAppLocked = "TargetAppLocked";
			public const string IncludeInitiatingReference = "IncludeInitiatingReference";
			public const string LockInitiatingReference = "LockInitiatingReference";
			public const string IncludeDestinationReference = "IncludeDestinationReference";
			public const string LockDestinationReference = "LockDestinationReference";
			public const string LockReferences = "LockReferences";
			public const string ReferenceFilters = "ReferenceFilters";
		}
		private ReferenceFilterCollection _referenceFilters;

		[Bindable(true)]
		[PathEditor]
		public string TargetAppName()
		{
			return Properties.String(Names.TargetAppName);
		}

		public StepProcessAction TargetAppName(string defaultEntityFlow)
		{
			Properties.String(Names.TargetAppName, defaultEntityFlow);
			return this;
		}
		[Bindable(true)]
		public bool? TargetAppLocked()
		{
			return Properties.BoolOrDefault(Names.TargetAppLocked);
		}

		public StepProcessAction TargetAppLocked(bool value)
		{
			Properties.Bool(Names.TargetAppLocked, value);
			return this;
		}

		public bool? IncludeInitiatingReference()
		{
			return Properties.BoolOrDefault(Names.IncludeInitiatingReference);
		}

		public StepProcessAction IncludeInitiatingReference(bool destinationDocSelected)
		{
			Properties.Bool(Names.IncludeInitiatingReference, destinationDocSelected);
			return this;
		}
		[Bindable(true)]
		public bool? LockInitiatingReference()
		{
			return Properties.BoolOrDefault(Names.LockInitiatingReference);
		}

		public StepProcessAction LockInitiatingReference(bool lockInitiatinDoc)
		{
			Properties.Bool(Names.LockInitiatingReference, lockInitiatinDoc);
			return this;
		}

		[Bindable(true)]
		public bool? IncludeDestinationReference()
		{
			return Properties.BoolOrDefault(Names.IncludeDestinationReference);
		}

		public StepProcessAction IncludeDestinationReference(bool initDocSelected)
		{
			Properties.Bool(Names.IncludeDestinationReference, initDocSelected);
			return this;
		}
		[Bindable(true)]
		public bool? LockDestinationReference()
		{
			return Properties.BoolOrDefault(Names.LockDestinationReference);
		}

		public StepProcessAction LockDestinationReference(bool lockDestinationDoc)
		{
			Properties.Bool(Names.LockDestinationReference, lockDestinationDoc);
			return this;
		}

		[Bindable(true)]
		public bool? LockReferences()
		{
			return Properties.BoolOrDefault(Names.LockReferences);
		}

		public StepProcessAction LockReferences(bool value)
		{
			Properties.Bool(Names.LockReferences, value);
			return this;
		}

		public StepProcessAction ReferenceFilter( ReferenceFilter filter )
		{
			createFilters();

			_referenceFilters.Add(filter);

			return this;
		}

		private void createFilters()
		{
			if( _referenceFilters == null )
			{
				_referenceFilters = new ReferenceFilterCollection(Properties.New(Names.ReferenceFilters));
			}
		}

		public StepProcessAction RemoveFilter(ReferenceFilter filter)
		{
			// Requires the filters collection to exist already; on a fresh action
			// _referenceFilters is null and this throws.
			_referenceFilters.Remove(filter);

			return this;
		}

		public IOrdered<ReferenceFilter> ReferenceFilters()
		{
			// Returns the live collection when it exists, otherwise an empty placeholder that
			// later additions do not affect.
			return _referenceFilters ?? OrderedHelper<ReferenceFilter>.Empty;
		}

		public StepProcessAction(string name) : base(name)
		{
		}

		public StepProcessAction(PropertyCollection properties) : base(properties)
		{
		}

		// Used by Step.Process to turn any StepAction into a process action built over that
		// action's Properties.
		public StepProcessAction(StepAction process) : base(process.Properties)
		{
		}

		protected override void onPropertiesSet()
		{
			// Base first, so conditions, directives and the other action fields load before the
			// filters.
			base.onPropertiesSet();

			var filterCollection = Properties.Properties(Names.ReferenceFilters);

			if (filterCollection != null)
			{
				_referenceFilters = new ReferenceFilterCollection(filterCollection);
			}
		}

		void IBuild.Prepare()
		{
			// Because this class lists IBuild again, calls through IBuild reach this method
			// instead of StepAction's, so only the filters collection is created here.
			createFilters();
		}
    }
}
