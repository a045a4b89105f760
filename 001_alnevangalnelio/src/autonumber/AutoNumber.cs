/*
 * Holds the settings of an auto-numbering rule as named entries in the property collection
 * inherited from Propertied, exposing each setting as a getter paired with a fluent setter that
 * returns the same instance. Scalar settings go straight to Properties, and getters substitute
 * defaults when an entry is absent: "" for strings, false for flags, 0 for numbers, 6 for Width
 * and Auto for Type. The condition, dependency relationships and tokens live in wrapper
 * collections over nested property sets. These wrappers are rebuilt from existing nested sets in
 * onPropertiesSet, created lazily on the first add, and created for relationships and tokens by
 * IBuild.Prepare. The copy constructor clones the whole property set and can replace the key with
 * a fresh EntityKey.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.configuration;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.autonumber
{
	public class AutoNumber : Propertied, IBuild
	{
		/// <summary>
		/// Property keys under which each setting is stored; nameof makes each key equal its
		/// identifier, so renaming a constant changes the key read from and written to stored
		/// property data.
		/// </summary>
		private static class Names
		{
			public const string AutoNumberConfiguration = nameof(AutoNumberConfiguration);
			public const string AllowDuplicates = nameof(AllowDuplicates);
			public const string Condition = nameof(Condition);
			public const string ConditionDependencyPaths = nameof(ConditionDependencyPaths);
			public const string CurrentValue = nameof(CurrentValue);
			public const string DependencyRelationships = nameof(DependencyRelationships);
			public const string EntityDefAttributeName = nameof(EntityDefAttributeName);
			public const string EntityDefName = nameof(EntityDefName);
			public const string Key = nameof(Key);
			public const string Label = nameof(Label);
			public const string ListName = nameof(ListName);
			public const string OriginalCurrentValue = nameof(OriginalCurrentValue);
			public const string ParentEntityAttribute = nameof(ParentEntityAttribute);
			public const string Prefix = nameof(Prefix);
			public const string PrefixConditional = nameof(PrefixConditional);
			public const string PrefixDependencyPaths = nameof(PrefixDependencyPaths);
			public const string ShareNumberInChildPartitions = nameof(ShareNumberInChildPartitions);
			public const string StartingNumber = nameof(StartingNumber);
			public const string Suffix = nameof(Suffix);
			public const string SuffixConditional = nameof(SuffixConditional);
			public const string SuffixDependencyPaths = nameof(SuffixDependencyPaths);
			public const string Tokens = nameof(Tokens);
			public const string Type = nameof(Type);
			public const string ValidationRegularExpression = nameof(ValidationRegularExpression);
			public const string ValidationLabel = nameof(ValidationLabel);
			public const string Width = nameof(Width);
		}

		// Fields
		private ConditionCollection _condition;
		/// <summary>
		/// These wrappers stay null until created lazily or rebuilt from stored properties; readers
		/// fall back to an empty ordered set rather than forcing creation.
		/// </summary>
		private DependencyRelationshipCollection _dependencyRelationships;
		private AttributeTokenCollection _tokens;

		/// <summary>
		/// An absent entry reads as false.
		/// </summary>
		public bool AllowDuplicates()
		{
			return Properties.BoolOrDefault(Names.AllowDuplicates, false).Value;
		}

		public AutoNumber AllowDuplicates(bool allowDuplicates)
		{
			Properties.Bool(Names.AllowDuplicates, allowDuplicates);
			return this;
		}

		/// <summary>
		/// The single condition is kept as the first entry of a collection; this returns null when
		/// the collection was never created, and the first-or-default result when it has been
		/// cleared.
		/// </summary>
		public Condition Condition()
		{
			var conditions = _condition;

			if (conditions == null)
			{
				return null;
			}

			return conditions.FirstOrDefault();
		}

		/// <summary>
		/// Clears any existing entry before adding, so passing null empties an existing collection
		/// but keeps its nested property set; the collection is only created when a non-null
		/// condition arrives.
		/// </summary>
		public AutoNumber Condition(Condition condition)
		{
			_condition?.Clear();

			if (condition != null)
			{
				if (_condition == null)
				{
					_condition = new ConditionCollection(Properties.New(Names.Condition));
				}

				_condition.Add(condition);
			}

			return this;
		}

		public IEnumerable<string> ConditionDependencyPaths()
		{
			return Properties.Strings(Names.ConditionDependencyPaths, true);
		}

		public AutoNumber ConditionDependencyPaths(IEnumerable<string> conditionDependencyPaths)
		{
			Properties.Strings(Names.ConditionDependencyPaths, conditionDependencyPaths, true);
			return this;
		}

		/// <summary>
		/// Reads 0 when no value is stored.
		/// </summary>
		public long CurrentValue()
		{
			return Properties.LongOrDefault(Names.CurrentValue, 0).Value;
		}

		public AutoNumber CurrentValue(long currentValue)
		{
			Properties.Long(Names.CurrentValue, currentValue);
			return this;
		}

		/// <summary>
		/// Unlike CurrentValue this returns null when absent, so callers can tell an unset value
		/// from zero.
		/// </summary>
		public long? OriginalCurrentValue()
		{
			return Properties.LongOrDefault(Names.OriginalCurrentValue, null);
		}

		public AutoNumber OriginalCurrentValue(long? originalCurrentValue)
		{
			Properties.Long(Names.OriginalCurrentValue, originalCurrentValue);
			return this;
		}

		/// <summary>
		/// Reading never creates the collection; with nothing added yet, the shared empty ordered
		/// instance is returned.
		/// </summary>
		public IOrdered<DependencyRelationship> DependencyRelationships()
		{
			return _dependencyRelationships ?? OrderedHelper<DependencyRelationship>.Empty;
		}

		/// <summary>
		/// Appends one relationship, creating the backing collection and its nested property set on
		/// the first call.
		/// </summary>
		public AutoNumber DependencyRelationship(DependencyRelationship dependencyRelationship)
		{
			createDependencyRelationships();
			_dependencyRelationships.Add(dependencyRelationship);
			return this;
		}

		/// <summary>
		/// String getters return "" instead of null when the entry is absent.
		/// </summary>
		public string EntityDefAttributeName()
		{
			return Properties.String(Names.EntityDefAttributeName) ?? "";
		}

		public AutoNumber EntityDefAttributeName(string entityDefAttributeName)
		{
			Properties.String(Names.EntityDefAttributeName, entityDefAttributeName);
			return this;
		}

		public string EntityDefName()
		{
			return Properties.String(Names.EntityDefName) ?? "";
		}

		public AutoNumber EntityDefName(string entityDefName)
		{
			Properties.String(Names.EntityDefName, entityDefName);
			return this;
		}

		/// <summary>
		/// A new EntityKey is built from the stored string on every call, so changing the returned
		/// object does not change the stored key unless it is written back, which is what ModifyKey
		/// does.
		/// </summary>
		public EntityKey Key()
		{
			return new EntityKey(Properties.String(Names.Key));
		}

		public AutoNumber Key(EntityKey key)
		{
			// A null key is stored as a null string.
			Properties.String(Names.Key, key != null ? key.ToString() : null);
			return this;
		}

		public string Label()
		{
			return Properties.String(Names.Label) ?? "";
		}

		public AutoNumber Label(string label)
		{
			Properties.String(Names.Label, label);
			return this;
		}

		public string ListName()
		{
			return Properties.String(Names.ListName) ?? "";
		}

		public AutoNumber ListName(string listName)
		{
			Properties.String(Names.ListName, listName);
			return this;
		}

		public string ParentEntityAttribute()
		{
			return Properties.String(Names.ParentEntityAttribute) ?? "";
		}

		public AutoNumber ParentEntityAttribute(string parentEntityAttribute)
		{
			Properties.String(Names.ParentEntityAttribute, parentEntityAttribute);
			return this;
		}

		public string Prefix()
		{
			return Properties.String(Names.Prefix) ?? "";
		}

		public AutoNumber Prefix(string prefix)
		{
			Properties.String(Names.Prefix, prefix);
			return this;
		}

		public string PrefixConditional()
		{
			return Properties.String(Names.PrefixConditional) ?? "";
		}

		public AutoNumber PrefixConditional(string prefixConditional)
		{
			Properties.String(Names.PrefixConditional, prefixConditional);
			return this;
		}

		public IEnumerable<string> PrefixDependencyPaths()
		{
			return Properties.Strings(Names.PrefixDependencyPaths, true);
		}

		public AutoNumber PrefixDependencyPaths(IEnumerable<string> prefixDependencyPaths)
		{
			Properties.Strings(Names.PrefixDependencyPaths, prefixDependencyPaths, true);
			return this;
		}

		public bool ShareNumberInChildPartitions()
		{
			return Properties.BoolOrDefault(Names.ShareNumberInChildPartitions, false).Value;
		}

		public AutoNumber ShareNumberInChildPartitions(bool shareNumberInChildPartitions)
		{
			Properties.Bool(Names.ShareNumberInChildPartitions, shareNumberInChildPartitions);
			return this;
		}

		public long StartingNumber()
		{
			return Properties.LongOrDefault(Names.StartingNumber, 0).Value;
		}

		public AutoNumber StartingNumber(long startingNumber)
		{
			Properties.Long(Names.StartingNumber, startingNumber);
			return this;
		}

		public string Suffix()
		{
			return Properties.String(Names.Suffix) ?? "";
		}

		public AutoNumber Suffix(string suffix)
		{
			Properties.String(Names.Suffix, suffix);
			return this;
		}

		public string SuffixConditional()
		{
			return Properties.String(Names.SuffixConditional) ?? "";
		}

		public AutoNumber SuffixConditional(string suffixConditional)
		{
			Properties.String(Names.SuffixConditional, suffixConditional);
			return this;
		}

		public IEnumerable<string> SuffixDependencyPaths()
		{
			return Properties.Strings(Names.SuffixDependencyPaths, true);
		}

		public AutoNumber SuffixDependencyPaths(IEnumerable<string> suffixDependencyPaths)
		{
			Properties.Strings(Names.SuffixDependencyPaths, suffixDependencyPaths, true);
			return this;
		}

		/// <summary>
		/// Same pattern as DependencyRelationships: reading returns the shared empty instance, and
		/// only Token creates the collection.
		/// </summary>
		public IOrdered<AttributeToken> Tokens()
		{
			return _tokens ?? OrderedHelper<AttributeToken>.Empty;
		}

		public AutoNumber Token(AttributeToken token)
		{
			createTokens();
			_tokens.Add(token);
			return this;
		}

		public AutoNumberType Type()
		{
			// Falls back to AutoNumberType.Auto when no type is stored.
			return Properties.EnumOrDefault(Names.Type, AutoNumberType.Auto);
		}

		public AutoNumber Type(AutoNumberType type)
		{
			Properties.Enum(Names.Type, type);
			return this;
		}

		public string ValidationRegularExpression()
		{
			return Properties.String(Names.ValidationRegularExpression) ?? "";
		}

		public AutoNumber ValidationRegularExpression(string validationRegularExpression)
		{
			Properties.String(Names.ValidationRegularExpression, validationRegularExpression);
			return this;
		}

		public string ValidationLabel()
		{
			return Properties.String(Names.ValidationLabel) ?? "";
		}

		public AutoNumber ValidationLabel(string validationLabel)
		{
			Properties.String(Names.ValidationLabel, validationLabel);
			return this;
		}

		public long Width()
		{
			// Falls back to a width of 6 when none is stored.
			return Properties.LongOrDefault(Names.Width, 6).Value;
		}

		public AutoNumber Width(long width)
		{
			Properties.Long(Names.Width, width);
			return this;
		}

		/// <summary>
		/// True when the key parsed from the stored string has an Id of zero.
		/// </summary>
		public bool IsNew => (Key().Id == 0);

		/// <summary>
		/// Builds a new list on each read, concatenating condition, prefix and suffix paths in that
		/// order; duplicates across the three lists are kept.
		/// </summary>
		public List<string> DependencyPaths
		{
			get
			{
				var result = new List<string>();
				result.AddRange(ConditionDependencyPaths());
				result.AddRange(PrefixDependencyPaths());
				result.AddRange(SuffixDependencyPaths());
				return result;
			}
		}

		/// <summary>
		/// Derived only from whether ParentEntityAttribute is non-empty; assignments are discarded,
		/// so change ParentEntityAttribute to change this value.
		/// </summary>
		public bool UseParentAsSeed
		{
			get => !string.IsNullOrEmpty(ParentEntityAttribute());
			set { }
		}

		/// <summary>
		/// Needed because Key() hands out a detached object: read the key, let the callback mutate
		/// it, then store its string form back.
		/// </summary>
		public void ModifyKey(Action<EntityKey> onModify)
		{
			var key = Key();
			onModify(key);
			Key(key);
		}

		// Constructor Property Set
		public AutoNumber() : base(Names.AutoNumberConfiguration)
		{
		}

		// Constructor Properties
		public AutoNumber(PropertyCollection properties) : base(properties)
		{
		}

		// Copy Constructor
		public AutoNumber(AutoNumber autoNumber, bool copyKeys) : this(autoNumber.Properties.Clone())
		{
			// This runs after the chained constructor has installed the cloned properties, so the
			// Key set here overwrites the cloned key string.
			if (!copyKeys)
			{
				// each component has its own key so we must sever the key relationship for the copied object
				Key(new EntityKey());
			}
		}

		/// <summary>
		/// Creates the wrapper only once; later calls reuse it so the nested property set is not
		/// replaced.
		/// </summary>
		void createDependencyRelationships()
		{
			if (_dependencyRelationships == null)
			{
				_dependencyRelationships = new DependencyRelationshipCollection(Properties.New(Names.DependencyRelationships));
			}
		}

		void createTokens()
		{
			if (_tokens == null)
			{
				_tokens = new AttributeTokenCollection(Properties.New(Names.Tokens));
			}
		}

		/// <summary>
		/// After the base handling, each wrapper is rebuilt over its nested property set when that
		/// set exists; a missing set leaves the field untouched, which is null on a fresh object.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			var conditionProperties = Properties.Properties(Names.Condition);

			if (conditionProperties != null)
			{
				_condition = new ConditionCollection(conditionProperties);
			}

			var dependencyRelationshipProperties = Properties.Properties(Names.DependencyRelationships);

			if (dependencyRelationshipProperties != null)
			{
				_dependencyRelationships = new DependencyRelationshipCollection(dependencyRelationshipProperties);
			}

			var tokenProperties = Properties.Properties(Names.Tokens);

			if (tokenProperties != null)
			{
				_tokens = new AttributeTokenCollection(tokenProperties);
			}
		}

		/// <summary>
		/// Forces the relationship and token collections, and their nested property sets, to exist
		/// even when empty; the condition collection is not created here.
		/// </summary>
		void IBuild.Prepare()
		{
			createDependencyRelationships();
			createTokens();
		}
	}
}
