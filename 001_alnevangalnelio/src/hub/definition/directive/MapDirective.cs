/*
 * Builds and reads the settings of a map directive and keeps every value in the inherited
 * Properties collection so the directive can be stored and rebuilt. Scalar settings such as paths,
 * flags and enums are read and written directly under keys from Names. Nested objects and ordered
 * lists keep a typed field next to a child property collection that the field wraps. Lists are
 * created on the first add or by IBuild.Prepare, and onPropertiesSet rebuilds the typed fields
 * from whatever child collections are present. Setters return the directive so calls can be
 * chained.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using alnevan.galnelio.app.parts;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.assignment;
using alnevan.galnelio.hub.definition.embeddedworksheet;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.hub.definition.projection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.directive
{
	[Bindable(true)]
	public class MapDirective: Directive, IBuild, IAppPartReference
	{
		/// <summary>
		/// Each list field wraps its own child property collection. It stays null until something
		/// is added, Prepare runs, or onPropertiesSet finds its key.
		/// </summary>
		private AssignmentCollection _assignments;
		private MappingCollection _mappings;
		private ProjectionCollection _projections;
		private MappingFilterCollection _filters;
		private Merge _mergeData;
		private MappingLinkCollection _mappingLinks;

		private EmbeddedWorksheetMapping _worksheet;

		private MapDef _mapDefDefined;

		private MapDirectiveInternal _internalSetting;

		private ConditionCollection _toItemsCondition;

		private PartsReference _partReference;

		#region "Worksheet"

		/// <summary>
		/// Worksheet settings are stored under the literal key "Worksheet" rather than a Names
		/// constant, and onPropertiesSet reads that same key back.
		/// </summary>
		[Bindable(true)]
		public EmbeddedWorksheetMapping Worksheet()
		{
			return _worksheet;
		}

		public MapDirective Worksheet(EmbeddedWorksheetMapping worksheet)
		{
			_worksheet = worksheet;
			// The field and the stored child properties are set together, so a directive rebuilt
			// from Properties gets the same worksheet data.
			Properties.Properties("Worksheet", worksheet?.Properties);

			return this;
		}
		#endregion

		#region "Direction"

		[Bindable(true)]
		public Direction Direction()
		{
			// When the key is unset this reads as Direction.None. The enum is written in full
			// because inside this class the name Direction also refers to these methods.
			return Properties.EnumOrDefault(Names.Direction, alnevan.galnelio.hub.definition.directive.Direction.None);
		}

		public MapDirective Direction(Direction direction)
		{
			Properties.Enum(Names.Direction, direction);
			return this;
		}

		/// <summary>
		/// This flag and the Disable flags below have three states: they return null while the key
		/// is unset, so callers can tell unset apart from false.
		/// </summary>
		[Bindable(false)]
		public bool? ToSelf()
		{
			return Properties.BoolOrDefault(Names.ToSelf, null);
		}

		public MapDirective ToSelf(bool? toSelf)
		{
			Properties.Bool(Names.ToSelf, toSelf);
			return this;
		}

		#endregion

		#region "Map Def"
		[Bindable(true)][MapDefEditor]
		public string MapDef()
		{
			return Properties.String(Names.MapDef);
		}

		public MapDirective MapDef(string mapDef)
		{
			Properties.String(Names.MapDef, mapDef);
			return this;
		}

		/// <summary>
		/// The resolved MapDef object lives only in this field and is never written to Properties.
		/// onPropertiesSet does not restore it, and MapDef() returns only the stored name string.
		/// </summary>
		public MapDef MapDefDefined()
		{
			return _mapDefDefined;
		}

		public MapDirective MapDefDefined(MapDef mapDefDefined)
		{
			_mapDefDefined = mapDefDefined;
			return this;
		}
		#endregion

		#region "From Path"
		[Bindable(true)][PathEditor]
		public string FromPath()
		{
			return Properties.String(Names.FromPath);
		}

		public MapDirective FromPath(string fromPath)
		{
			Properties.String(Names.FromPath, fromPath);
			return this;
		}
		#endregion

		#region "To Path"

		[Bindable(true)][PathEditor]
		public string ToPath()
		{
			return Properties.String(Names.ToPath);
		}

		public MapDirective ToPath(string toPath)
		{
			Properties.String(Names.ToPath, toPath);
			return this;
		}
		#endregion

		#region "From Variable"
		[Bindable(true)][PathEditor]
		public string FromVariable()
		{
			return Properties.String(Names.FromVariable);
		}

		public MapDirective FromVariable(string fromVariable)
		{
			Properties.String(Names.FromVariable, fromVariable);
			return this;
		}
		#endregion

		#region "Merge"
		[Bindable(true)]
		public Merge Merge()
		{
			return _mergeData;
		}

		public MapDirective Merge(Merge mergeData)
		{
			// The child properties go under the "Merge" key. onPropertiesSet wraps that same
			// collection in a new Merge when properties are loaded.
			Properties.Properties(Names.Merge, mergeData?.Properties);
			_mergeData = mergeData;
			return this;
		}
		#endregion

		#region "Disable Persistence"
		[Bindable(true)]
		public bool? DisablePersistence()
		{
			return Properties.BoolOrDefault(Names.DisablePersistence, null);
		}

		public MapDirective DisablePersistence(bool? disablePersistence)
		{
			Properties.Bool(Names.DisablePersistence, disablePersistence);
			return this;
		}
		#endregion

		#region "Disable Data Constraints"
		[Bindable(true)]
		public bool? DisableDataConstraints()
		{
			return Properties.BoolOrDefault(Names.DisableDataConstraints, null);
		}

		public MapDirective DisableDataConstraints(bool? disableDataConstraints)
		{
			Properties.Bool(Names.DisableDataConstraints, disableDataConstraints);
			return this;
		}
		#endregion

		#region "Disable Auto Map"

		[Bindable(true)]
		public bool? DisableAutoMap()
		{
			return Properties.BoolOrDefault(Names.DisableAutoMap, null);
		}

		public MapDirective DisableAutoMap(bool? disableAutoMap)
		{
			Properties.Bool(Names.DisableAutoMap, disableAutoMap);
			return this;
		}
		#endregion

		#region "Internal"
		[Bindable(true)]
		public MapDirectiveInternal Internal()
		{
			return _internalSetting;
		}

		/// <summary>
		/// The internal settings are added to Properties as a whole collection instead of being set
		/// under a key. onPropertiesSet looks for them under "Internal", which is the name the
		/// parameterless MapDirectiveInternal constructor gives its collection.
		/// </summary>
		public MapDirective Internal(MapDirectiveInternal internalSetting)
		{
			_internalSetting = internalSetting;
			Properties.Add(internalSetting.Properties);
			return this;
		}
		#endregion

		#region "Assignment"

		/// <summary>
		/// Appends to the ordered assignment list. On first use this creates the list together with
		/// its "Assignments" child collection.
		/// </summary>
		public MapDirective Assignment(alnevan.galnelio.hub.definition.assignment.Assignment assignment)
		{
			createAssignments();
			_assignments.Add(assignment);
			return this;
		}

		/// <summary>
		/// The child collection is created only here, in Prepare, or when loaded, so a directive
		/// with no assignments has no "Assignments" entry until one of these runs.
		/// </summary>
		private void createAssignments()
		{
			if (_assignments == null)
			{
				_assignments = new AssignmentCollection(Properties.New(Names.Assignments));
			}
		}

		/// <summary>
		/// Removal works on a list that already exists from an add, Prepare, or onPropertiesSet;
		/// unlike the add method, it does not create the list.
		/// </summary>
		public MapDirective RemoveAssignment(alnevan.galnelio.hub.definition.assignment.Assignment assignment)
		{
			_assignments.Remove(assignment);
			return this;
		}

		[Bindable(true)]
		[IsSorted(false)]
		public IOrdered<alnevan.galnelio.hub.definition.assignment.Assignment> Assignments()
		{
			// Until the list exists this returns the shared Empty instance from OrderedHelper, so
			// readers never receive null.
			return _assignments ?? OrderedHelper<alnevan.galnelio.hub.definition.assignment.Assignment>.Empty;
		}
		#endregion

		#region "Mapping"
		/// <summary>
		/// Mappings, projections, filters and mapping links below follow the same lazy create, add
		/// and remove pattern as assignments, each under its own Names key.
		/// </summary>
		public MapDirective Mapping(Mapping mapping)
		{
			createMappings();
			_mappings.Add(mapping);
			return this;
		}

		private void createMappings()
		{
			if (_mappings == null)
			{
				_mappings = new MappingCollection(Properties.New(Names.Mappings));
			}
		}

		public MapDirective RemoveMapping(Mapping mapping)
		{
			_mappings.Remove(mapping);
			return this;
		}

		[Bindable(true)]
		public IOrdered<Mapping> Mappings()
		{
			return _mappings ?? OrderedHelper<Mapping>.Empty;
		}
		#endregion

		#region "Projection"
		public MapDirective Projection(Projection projection)
		{
			createProjections();
			_projections.Add(projection);
			return this;
		}

		private void createProjections()
		{
			if (_projections == null)
			{
				_projections = new ProjectionCollection(Properties.New(Names.Projections));
			}
		}

		public MapDirective RemoveProjection(Projection projection)
		{
			_projections.Remove(projection);
			return this;
		}

		[Bindable(true)]
		public IOrdered<Projection> Projections()
		{
			return _projections ?? OrderedHelper<Projection>.Empty;
		}
		#endregion

		#region "Filters"
		/// <summary>
		/// Despite the plural name, this overload adds a single filter; the parameterless overload
		/// returns the whole list.
		/// </summary>
		public MapDirective Filters(MappingFilter filter)
		{
			createFilters();
			_filters.Add(filter);
			return this;
		}

		private void createFilters()
		{
			if (_filters == null)
			{
				_filters = new MappingFilterCollection(Properties.New(Names.Filters));
			}
		}

		public MapDirective RemoveFilter(MappingFilter filter)
		{
			_filters.Remove(filter);
			return this;
		}

		[Bindable(true)]
		public IOrdered<MappingFilter> Filters()
		{
			return _filters ?? OrderedHelper<MappingFilter>.Empty;
		}
		#endregion

		#region "Mapping Excludes"
		[Bindable(true)]
		public string MappingExcludes()
		{
			return Properties.String(Names.MappingExcludes);
		}

		public MapDirective MappingExcludes(string excludes)
		{
			Properties.String(Names.MappingExcludes, excludes);
			return this;
		}
		#endregion

		#region "Binding Source"

		[Bindable(true)]
		[BindingSourceEditor]
		public string BindingSource()
		{
			return Properties.String(Names.BindingSource);
		}

		public MapDirective BindingSource(string bindingSource)
		{
			Properties.String(Names.BindingSource, bindingSource);
			return this;
		}
		#endregion

		#region "From"
		[Bindable(true)]
		public MapFrom From()
		{
			// When the key is unset this reads as MapFrom.Default.
			return Properties.EnumOrDefault(Names.From, MapFrom.Default);
		}

		public MapDirective From(MapFrom mapFrom)
		{
			Properties.Enum(Names.From, mapFrom);
			return this;
		}
		#endregion

		#region "Items Condition"

		/// <summary>
		/// The collection works as a single-value slot: only its first condition is returned, and
		/// the result is null when the collection is absent or empty.
		/// </summary>
		[Bindable(true)]
		public alnevan.galnelio.hub.condition.Condition ToItemsCondition()
		{
			var conditions = _toItemsCondition;
			return conditions?.FirstOrDefault();
		}

		/// <summary>
		/// Setting replaces any earlier condition. For example, setting A and then B leaves only B,
		/// and setting null afterwards empties the collection so the getter returns null. The
		/// collection is created only when a non-null condition arrives, so passing null on a fresh
		/// directive creates nothing.
		/// </summary>
		public MapDirective ToItemsCondition(alnevan.galnelio.hub.condition.Condition toItemsCondition)
		{
			_toItemsCondition?.Clear();

			if (toItemsCondition != null)
			{
				if (_toItemsCondition == null)
				{
					_toItemsCondition = new ConditionCollection(Properties.New(Names.ToItemsCondition));
				}

				_toItemsCondition.Add(toItemsCondition);
			}

			return this;
		}
		#endregion

		#region "Parts Reference"
		public PartsReference PartReference()
		{
			return _partReference;
		}

		#endregion

		#region "Map Links"
		public MapDirective MappingLink(MappingLink mappingLink)
		{
			createMappingLinks();
			_mappingLinks.Add(mappingLink);
			return this;
		}

		private void createMappingLinks()
		{
			if (_mappingLinks == null)
			{
				_mappingLinks = new MappingLinkCollection(Properties.New(Names.MappingLinks));
			}
		}

		public MapDirective RemoveMappingLink(MappingLink mappingLink)
		{
			_mappingLinks.Remove(mappingLink);
			return this;
		}

		[Bindable(true)]
		public IOrdered<MappingLink> MappingLinks()
		{
			return _mappingLinks ?? OrderedHelper<MappingLink>.Empty;
		}
		#endregion

		/// <summary>
		/// Stored under the literal key "PartReference", the same key onPropertiesSet reads to
		/// rebuild the PartsReference field.
		/// </summary>
		public MapDirective PartReference(PartsReference partReference)
		{
			Properties.Properties("PartReference", partReference?.Properties);
			_partReference = partReference;

			return this;
		}

		/// <summary>
		/// The parameterless constructor names the directive "Map", the string form uses a
		/// caller-supplied name, and the PropertyCollection form wraps existing properties, whose
		/// child collections onPropertiesSet turns into typed fields.
		/// </summary>
		public MapDirective() : base(Names.Map)
		{
		}

		public MapDirective(string name) : base(name)
		{
		}

		public MapDirective(PropertyCollection properties) : base(properties)
		{
		}

		/// <summary>
		/// The base class runs first. Then each child collection found in Properties replaces the
		/// matching field with a wrapper over that collection. A missing key leaves its field
		/// untouched, so on a fresh object the getters return null or the empty list. Worksheet,
		/// PartReference and Internal use literal keys that match their setters.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			var assignments = Properties.Properties(Names.Assignments);
			if (assignments != null)
			{
				_assignments = new AssignmentCollection(assignments);
			}

			var mappings = Properties.Properties(Names.Mappings);
			if (mappings != null)
			{
				_mappings = new MappingCollection(mappings);
			}

			var projections = Properties.Properties(Names.Projections);
			if (projections != null)
			{
				_projections = new ProjectionCollection(projections);
			}

			var filters = Properties.Properties(Names.Filters);
			if (filters != null)
			{
				_filters = new MappingFilterCollection(filters);
			}

			var mergeData = Properties.Properties(Names.Merge);
			if (mergeData != null)
			{
				_mergeData = new Merge(mergeData);
			}

			var partReference = Properties.Properties("PartReference");
			if (partReference != null)
			{
				_partReference = new PartsReference(partReference);
			}

			var worksheet = Properties.Properties("Worksheet");
			if (worksheet != null)
			{
				_worksheet = new EmbeddedWorksheetMapping(worksheet);
			}

			var toItemsCondition = Properties.Properties(Names.ToItemsCondition);
			if (toItemsCondition != null)
			{
				_toItemsCondition = new ConditionCollection(toItemsCondition);
			}

			var internalSetting = Properties.Properties("Internal");
			if (internalSetting != null)
			{
				_internalSetting = new MapDirectiveInternal(internalSetting);
			}

			var mappingLinks = Properties.Properties(Names.MappingLinks);
			if (mappingLinks != null)
			{
				_mappingLinks = new MappingLinkCollection(mappingLinks);
			}
		}

		/// <summary>
		/// Creates all five lists so each one has a child collection even when it is empty. Single
		/// nested objects such as the merge data, worksheet, condition and part reference are not
		/// created here.
		/// </summary>
		void IBuild.Prepare()
		{
			createAssignments();
			createMappings();
			createProjections();
			createFilters();
			createMappingLinks();
		}

		/// <summary>
		/// These are the key strings each setting is stored under; changing one changes which key
		/// existing stored definitions are read from.
		/// </summary>
		private static class Names
		{
			public const string Map = "Map";

			public const string MapDef = "MapDef";
			public const string Assignments = "Assignments";

			public const string Mappings = "Mappings";
			public const string MappingLinks = "MappingLinks";

			public const string Filters = "Filters";

			public const string MappingExcludes = "MappingExcludes";

			public const string Direction = "Direction";

			public const string From = "From";
			public const string BindingSource = "BindingSource";
			public const string DisablePersistence = "DisablePersistence";
			public const string FromPath = "FromPath";
			public const string ToPath = "ToPath";

			public const string ToItemsCondition = "ToItemsCondition";
			public const string Merge = "Merge";
			public const string DisableAutoMap = "DisableAutoMap";
			public const string ToSelf = "ToSelf";
			public const string FromVariable = "FromVariable";
			public const string DisableDataConstraints = "DisableDataConstraints";
			public const string Projections = "Projections";
		}
	}

	/// <summary>
	/// A separate property set for internal map switches. It is named "Internal" when created
	/// fresh, which is the key MapDirective looks for when loading.
	/// </summary>
	public class MapDirectiveInternal: Propertied
	{
		public MapDirectiveInternal() : base("Internal")
		{
		}

		public MapDirectiveInternal(PropertyCollection properties) : base(properties)
		{
		}

		#region "Disable Hub Map"
		[Bindable(true)]
		public bool DisableHubMap()
		{
			// When the key is unset, the default false is returned and then unwrapped to a plain
			// bool.
			return Properties.BoolOrDefault("DisableHubMap", false).Value;
		}

		public MapDirectiveInternal DisableHubMap(bool disable)
		{
			Properties.Bool("DisableHubMap", disable);
			return this;
		}
		#endregion
	}
}
