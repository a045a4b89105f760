/*
 * Describes a transport directive whose settings all live in the property collection held by the
 * Directive base. Scalar settings are read and written directly as string or bool entries, and
 * each setter returns the directive so calls can be chained. Nested objects and lists are kept in
 * wrapper fields over nested property collections. onPropertiesSet builds these wrappers from
 * entries already present, while the setters and the lazy create helpers add new entries.
 * IBuild.Prepare creates every list up front. The list getters fall back to an empty ordered list,
 * so callers never receive null.
 */
using alnevan.galnelio.hub.definition.assignment;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.hub.definition.transport;
using alnevan.galnelio.property;
using System;
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.directive.transport;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class TransportDirective : Directive, IBuild
	{
		/// <summary>
		/// Wraps the nested "CompleteDirectives" entry. It stays null until that entry is loaded by
		/// onPropertiesSet, a directive is added, or Prepare runs.
		/// </summary>
		private DirectiveCollection _completeDirectives;
		/// <summary>
		/// The other wrapper fields follow the same pattern, each bound to its own nested key. The
		/// company and partition mapping fields are also assigned directly by their setters.
		/// </summary>
		private AssignmentCollection _assignments;
		private MappingCollection _mappings;
		private MappingCollection _sourceMappings;
		private MappingCollection _fromMappings;
		private TransportCompany _transportCompany;
		private TransportPartitionMapping _transportPartitionMapping;
		private TransportEventCollection _events;

		/// <summary>
		/// Starts a new directive under the name "Transport". No wrapper field exists until a
		/// setter, an add call, Prepare or onPropertiesSet creates one.
		/// </summary>
		public TransportDirective()
			: base(Names.Transport)
		{
		}

		/// <summary>
		/// The constructor body is empty, so the wrapper fields are filled only when
		/// onPropertiesSet runs over the supplied collection.
		/// </summary>
		public TransportDirective(PropertyCollection properties)
			: base(properties)
		{
		}

		[Bindable(true)]
		public TransportCompany TransportCompany()
		{
			// Returns the cached wrapper rather than reading the "Company" entry again. It
			// therefore reflects the last setter call or the last onPropertiesSet.
			return _transportCompany;
		}

		public TransportDirective TransportCompany(TransportCompany transportCompany)
		{
			// The field and the "Company" entry are updated together. Passing null hands null to
			// the property collection as well, so both sides stay in step.
			_transportCompany = transportCompany;
			base.Properties.Properties("Company", (transportCompany == null) ? null : transportCompany.Properties);
			return this;
		}

		[Bindable(true)]
		public TransportPartitionMapping TransportPartitionMapping()
		{
			return _transportPartitionMapping;
		}

		public TransportDirective TransportPartitionMapping(TransportPartitionMapping transportPartitionMapping)
		{
			// Follows the same pairing as the company setter, under the "PartitionMapping" key.
			_transportPartitionMapping = transportPartitionMapping;
			base.Properties.Properties("PartitionMapping", (transportPartitionMapping == null) ? null : transportPartitionMapping.Properties);
			return this;
		}
		[Bindable(true)]
		public string ItemsParentAttribute()
		{
			return base.Properties.String("ItemsParentAttribute");
		}

		public TransportDirective ItemsParentAttribute(string itemsParentAttribute)
		{
			base.Properties.String("ItemsParentAttribute", itemsParentAttribute);
			return this;
		}

		[Bindable(true)]
		[PathEditor]
		public string TransportTargetDomainKeyPath()
		{
			return base.Properties.String("TransportTargetDomainKeyPath");
		}

		public TransportDirective TransportTargetDomainKeyPath(string transportTargetDomainKeyPath)
		{
			base.Properties.String("TransportTargetDomainKeyPath", transportTargetDomainKeyPath);
			return this;
		}

		[Bindable(true)]
		public string TransportTargetSourceAppName()
		{
			return base.Properties.String("TransportTargetSourceAppName");
		}

		public TransportDirective TransportTargetSourceAppName(string TransportTargetSourceAppName)
		{
			base.Properties.String("TransportTargetSourceAppName", TransportTargetSourceAppName);
			return this;
		}

		[Bindable(true)]
		[PathEditor]
		public string SourcePath()
		{
			return base.Properties.String("SourcePath");
		}

		public TransportDirective SourcePath(string sourcePath)
		{
			base.Properties.String("SourcePath", sourcePath);
			return this;
		}

		[Bindable(true)]
		[EntityDefEditor(true, true)]
		public string EntityDef()
		{
			return base.Properties.String("EntityDef");
		}

		public TransportDirective EntityDef(string entityDef)
		{
			base.Properties.String("EntityDef", entityDef);
			return this;
		}

		[Bindable(true)]
		public string HubDef()
		{
			return base.Properties.String("HubDef");
		}

		public TransportDirective HubDef(string hubDef)
		{
			base.Properties.String("HubDef", hubDef);
			return this;
		}

		[Bindable(true)]
		public string Step()
		{
			return base.Properties.String("Step");
		}

		public TransportDirective Step(string step)
		{
			base.Properties.String("Step", step);
			return this;
		}

		[Bindable(true)]
		public string PartitionPath()
		{
			return base.Properties.String("PartitionPath");
		}

		public TransportDirective PartitionPath(string partitionPath)
		{
			base.Properties.String("PartitionPath", partitionPath);
			return this;
		}

		[Bindable(true)]
		public bool ToSource()
		{
			// Returns false when the entry is absent, and the trailing ?? false also turns a null
			// result into false. The getter is therefore never tri-state.
			return base.Properties.BoolOrDefault("ToSource", false) ?? false;
		}

		public TransportDirective ToSource(bool toSource)
		{
			base.Properties.Bool("ToSource", toSource);
			return this;
		}

		[Bindable(true)]
		public bool ToTarget()
		{
			// Follows the same rule as ToSource: false when no entry exists.
			return base.Properties.BoolOrDefault("ToTarget", false) ?? false;
		}

		public TransportDirective ToTarget(bool toTarget)
		{
			base.Properties.Bool("ToTarget", toTarget);
			return this;
		}

		[Bindable(true)]
		public string Seal()
		{
			return base.Properties.String("Seal");
		}

		public TransportDirective Seal(string seal)
		{
			base.Properties.String("Seal", seal);
			return this;
		}

		[Bindable(true)]
		public IOrdered<Assignment> Assignments()
		{
			// Falls back to OrderedHelper's empty list when nothing has been loaded or created, so
			// callers can iterate without a null check. The same fallback applies to every list
			// getter below.
			IOrdered<Assignment> result = _assignments;
			return result ?? OrderedHelper<Assignment>.Empty;
		}

		[Bindable(true)]
		public IOrdered<TransportEvent> Events()
		{
			IOrdered<TransportEvent> result = _events;
			return result ?? OrderedHelper<TransportEvent>.Empty;
		}

		[Bindable(true)]
		public IOrdered<Mapping> Mappings()
		{
			IOrdered<Mapping> result = _mappings;
			return result ?? OrderedHelper<Mapping>.Empty;
		}

		[Bindable(true)]
		public IOrdered<Mapping> SourceMappings()
		{
			IOrdered<Mapping> result = _sourceMappings;
			return result ?? OrderedHelper<Mapping>.Empty;
		}

		[Bindable(true)]
		public IOrdered<Mapping> FromMappings()
		{
			IOrdered<Mapping> result = _fromMappings;
			return result ?? OrderedHelper<Mapping>.Empty;
		}

		[Bindable(true)]
		public string PendingEvent()
		{
			return base.Properties.String("PendingEvent");
		}

		public TransportDirective PendingEvent(string pendingEvent)
		{
			base.Properties.String("PendingEvent", pendingEvent);
			return this;
		}

		[Bindable(true)]
		public string CompleteEvent()
		{
			return base.Properties.String("CompleteEvent");
		}

		public TransportDirective CompleteEvent(string completeEvent)
		{
			base.Properties.String("CompleteEvent", completeEvent);
			return this;
		}

		[Bindable(true)]
		public IOrdered<Directive> CompleteDirectives()
		{
			IOrdered<Directive> result = _completeDirectives;
			return result ?? OrderedHelper<Directive>.Empty;
		}

		public TransportDirective AddCompleteDirective(Directive completeDirective)
		{
			// Creates the nested "CompleteDirectives" entry on first use, so the Add call never
			// meets a null field.
			createCompleteDirectives();
			_completeDirectives.Add(completeDirective);
			return this;
		}

		public TransportDirective RemoveCompleteDirective(Directive completeDirective)
		{
			// The null-conditional call means removing before any directive was added or loaded
			// does nothing and does not create the entry.
			_completeDirectives?.Remove(completeDirective);
			return this;
		}

		protected override void onPropertiesSet()
		{
			// Base handling runs first; then each nested entry that exists is wrapped.
			base.onPropertiesSet();
			PropertyCollection assignments = base.Properties.Properties("Assignments");
			// An absent entry leaves the field as it was rather than clearing it. A wrapper
			// created earlier therefore survives a reload that lacks the key.
			if (assignments != null)
			{
				_assignments = new AssignmentCollection(assignments);
			}
			PropertyCollection events = base.Properties.Properties("Events");
			if (events != null)
			{
				_events = new TransportEventCollection(events);
			}
			PropertyCollection mappings = base.Properties.Properties("Mappings");
			if (mappings != null)
			{
				_mappings = new MappingCollection(mappings);
			}
			PropertyCollection sourceMappings = base.Properties.Properties("SourceMappings");
			if (sourceMappings != null)
			{
				_sourceMappings = new MappingCollection(sourceMappings);
			}
			PropertyCollection fromMappings = base.Properties.Properties("FromMappings");
			if (fromMappings != null)
			{
				_fromMappings = new MappingCollection(fromMappings);
			}
			// Company and partition mapping are rebuilt here too, so their getters match the
			// stored entries after a load.
			PropertyCollection company = base.Properties.Properties("Company");
			if (company != null)
			{
				_transportCompany = new TransportCompany(company);
			}
			PropertyCollection partitionMapping = base.Properties.Properties("PartitionMapping");
			if (partitionMapping != null)
			{
				_transportPartitionMapping = new TransportPartitionMapping(partitionMapping);
			}
			PropertyCollection completeDirectives = base.Properties.Properties("CompleteDirectives");
			if (completeDirectives != null)
			{
				_completeDirectives = new DirectiveCollection(completeDirectives);
			}
		}

		/// <summary>
		/// Each create helper is idempotent. It makes a nested entry through Properties.New only
		/// while its field is null, so an existing wrapper and its items are kept.
		/// </summary>
		private void createAssignments()
		{
			if (_assignments == null)
			{
				_assignments = new AssignmentCollection(base.Properties.New("Assignments"));
			}
		}

		private void createEvents()
		{
			if (_events == null)
			{
				_events = new TransportEventCollection(base.Properties.New("Events"));
			}
		}

		private void createMappings()
		{
			if (_mappings == null)
			{
				_mappings = new MappingCollection(base.Properties.New("Mappings"));
			}
		}

		private void createSourceMappings()
		{
			if (_sourceMappings == null)
			{
				_sourceMappings = new MappingCollection(base.Properties.New("SourceMappings"));
			}
		}

		private void createFromMappings()
		{
			if (_fromMappings == null)
			{
				_fromMappings = new MappingCollection(base.Properties.New("FromMappings"));
			}
		}

		private void createCompleteDirectives()
		{
			if (_completeDirectives == null)
			{
				_completeDirectives = new DirectiveCollection(base.Properties.New("CompleteDirectives"));
			}
		}

		/// <summary>
		/// Makes all six list wrappers exist before building. The company and partition mapping are
		/// not created here and can remain null.
		/// </summary>
		void IBuild.Prepare()
		{
			createAssignments();
			createEvents();
			createMappings();
			createSourceMappings();
			createFromMappings();
			createCompleteDirectives();
		}

		
        /// <summary>
        /// Holds the key strings for the property collection. The company and partition mapping
        /// keys are "Company" and "PartitionMapping", not the member names. The accessors above
        /// write the same strings as literals, so a key changed here must also be changed there.
        /// </summary>
        private static class Names
		{
			public const string Transport = "Transport";

			public const string SourcePath = "SourcePath";

			public const string EntityDef = "EntityDef";

			public const string HubDef = "HubDef";

			public const string Step = "Step";

			public const string PartitionPath = "PartitionPath";

			public const string ItemsParentAttribute = "ItemsParentAttribute";

			public const string Assignments = "Assignments";

			public const string Mappings = "Mappings";

			public const string SourceMappings = "SourceMappings";

			public const string FromMappings = "FromMappings";

			public const string ToSource = "ToSource";

			public const string ToTarget = "ToTarget";

			public const string PendingEvent = "PendingEvent";

			public const string CompleteEvent = "CompleteEvent";

			public const string CompleteDirectives = "CompleteDirectives";

			public const string TransportCompany = "Company";

			public const string TransportPartitionMapping = "PartitionMapping";

			public const string TransportTargetDomainKeyPath = "TransportTargetDomainKeyPath";

			public const string TransportTargetSourceAppName = "TransportTargetSourceAppName";

			public const string Seal = "Seal";

			public const string Events = "Events";
		}
	}
}
