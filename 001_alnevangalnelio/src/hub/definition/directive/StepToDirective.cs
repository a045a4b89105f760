/*
 * Describes a move to another step. It holds a step name or a path to one, four switches that
 * default to off, and an optional parts reference. The switches and names live in the inherited
 * Properties store. The parts reference is kept in two places: as its own properties under the key
 * PartReference, and as a cached object. The setter updates both, and onPropertiesSet rebuilds the
 * cache whenever the store is replaced, so the getter matches the stored data.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.app.parts;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.directive
{
	[Bindable(true)]
	public class StepToDirective : Directive, IAppPartReference
	{
		private static class Names
		{
			public const string StepTo = "StepTo";
			public const string Step = "Step";
			public const string StepPath = "StepPath";
			public const string DisableOnEnterDirectives = "DisableOnEnterDirectives";
			public const string DisableCheckTasks = "DisableCheckTasks";
			public const string DisablePersistence = "DisablePersistence";
			public const string DeferHistory = "DeferHistory";
		}

		/// <summary>
		/// Cached object form of the PartReference entry; PartReference() returns this field
		/// without reading the store.
		/// </summary>
		private PartsReference _partReference;

		[Bindable(true)]
		[StepEditor]
		[DisplayLabel]
		public string Step() { return Properties.String(Names.Step); }

		public StepToDirective Step(string step)
		{
			Properties.String(Names.Step, step);
			return this;
		}

		[Bindable(true)]
		[PathEditor]
		public string StepPath() { return Properties.String(Names.StepPath); }

		public StepToDirective StepPath(string stepPath)
		{
			Properties.String(Names.StepPath, stepPath);
			return this;
		}

		[Bindable(true)]
		public bool DisableOnEnterDirectives() { return Properties.BoolOrDefault(Names.DisableOnEnterDirectives, false).Value; }

		public StepToDirective DisableOnEnterDirectives(bool disable)
		{
			Properties.Bool(Names.DisableOnEnterDirectives, disable);
			return this;
		}

		[Bindable(true)]
		public bool DisableCheckTasks() { return Properties.BoolOrDefault(Names.DisableCheckTasks, false).Value; }

		public StepToDirective DisableCheckTasks(bool disable)
		{
			Properties.Bool(Names.DisableCheckTasks, disable);
			return this;
		}

		[Bindable(true)]
		public bool DisablePersistence() { return Properties.BoolOrDefault(Names.DisablePersistence, false).Value; }

		public StepToDirective DisablePersistence(bool disable)
		{
			Properties.Bool(Names.DisablePersistence, disable);
			return this;
		}

		/// <summary>
		/// Unlike the other switches, DeferHistory is not marked Bindable, but it is stored the
		/// same way with false as the default.
		/// </summary>
		public bool DeferHistory() { return Properties.BoolOrDefault(Names.DeferHistory, false).Value; }

		public StepToDirective DeferHistory(bool defer)
		{
			Properties.Bool(Names.DeferHistory, defer);
			return this;
		}

		public PartsReference PartReference()
		{
			return _partReference;
		}

		/// <summary>
		/// Stores the reference's Properties under the literal key and caches the object. A null
		/// reference passes null to the store and clears the cache. The key string must match the
		/// one onPropertiesSet reads.
		/// </summary>
		public StepToDirective PartReference(PartsReference partReference)
		{
			Properties.Properties("PartReference", partReference?.Properties);
			_partReference = partReference;
			return this;
		}

		/// <summary>
		/// Rebuilds the cached reference after the properties are replaced. When the key is absent
		/// the cached value is cleared.
		/// </summary>
		protected override void onPropertiesSet()
		{
			// The base hook runs first, and only then is the cached reference rebuilt.
			base.onPropertiesSet();

			var jo = Properties.Properties("PartReference");
			if (jo != null)
				_partReference = new PartsReference(jo);
			else
				_partReference = null;
		}

		public StepToDirective() : base(Names.StepTo) { }
		public StepToDirective(PropertyCollection properties) : base(properties) { }
	}
}
