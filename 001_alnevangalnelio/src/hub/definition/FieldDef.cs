/*
 * Holds the settings of one field definition. These are flags for resizing, sorting, searching and
 * grouping, along with path, name, label, data tag, enum-typed data, field and attribute types,
 * currency type, and two nested objects for editing and a lookup list. Scalar values live in the
 * property collection, and enums are stored as their names and parsed back with a given default.
 * Edit and LookupList are cached in fields and also written as child collections, and
 * onPropertiesSet rebuilds the caches from those children. FullLabel, NameAndDataType, Culturize
 * and ApplyDataTag derive the label from these values or rewrite it.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.hub.view;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.ui;
using alnevan.galnelio.utility;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition
{
	[Bindable(true)]
	public class FieldDef : Propertied
	{
		#region IsResizable

		[Bindable(true)]
		public bool? IsResizable()
		{
			// No default is passed here, so the nullable result is returned as it is and callers
			// must handle a null. The setters accept null as well.
			return Properties.BoolOrDefault(Names.IsResizable);
		}

		public FieldDef IsResizable(bool? isResizable)
		{
			Properties.Bool(Names.IsResizable, isResizable);

			return this;
		}
		#endregion

		#region IsSortable

		[Bindable(true)]
		public bool? IsSortable()
		{
			return Properties.BoolOrDefault(Names.IsSortable);
		}

		public FieldDef IsSortable(bool? isSortable)
		{
			Properties.Bool(Names.IsSortable, isSortable);

			return this;
		}
		#endregion

		#region IsSearchable

		[Bindable(true)]
		public bool? IsSearchable()
		{
			return Properties.BoolOrDefault(Names.IsSearchable);
		}

		public FieldDef IsSearchable(bool? isSearchable)
		{
			Properties.Bool(Names.IsSearchable, isSearchable);

			return this;
		}
		#endregion

		#region Path

		[Bindable(true)]
		[PathEditor]
		public string Path()
		{
			return Properties.String(Names.Path);
		}

		public FieldDef Path(string path)
		{
			Properties.String(Names.Path, path);

			return this;
		}
		#endregion

		#region Name

		[Bindable(true)]
		public string Name()
		{
			return Properties.String(Names.Name);
		}

		public FieldDef Name(string name)
		{
			Properties.String(Names.Name, name);

			return this;
		}
		#endregion

		#region Label

		[Bindable(true)]
		[LabelEditor]
		public string Label()
		{
			return Properties.String(Names.Label);
		}

		public FieldDef Label(string label)
		{
			Properties.String(Names.Label, label);

			return this;
		}
		#endregion

		#region DataTag

		[Bindable(true)]
		[DataTagEditor]
		public string DataTag()
		{
			return Properties.String(Names.DataTag);
		}

		public FieldDef DataTag(string dataTag)
		{
			Properties.String(Names.DataTag, dataTag);

			return this;
		}
		#endregion

		#region DataType

		[Bindable(false)]
		public EntityAttributeDataType DataType()
		{
			// The enum is kept as its name string, which the setter below writes with ToString and
			// Parse turns back into the enum. Unknown is the default handed to Parse.
			return EnumHelper<EntityAttributeDataType>.Parse(Properties.String(Names.DataType), EntityAttributeDataType.Unknown);
		}

		public FieldDef DataType(EntityAttributeDataType dataType)
		{
			Properties.String(Names.DataType, dataType.ToString());

			return this;
		}
		#endregion

		#region FieldType

		[Bindable(true)]
		public FieldType FieldType()
		{
			// definition.FieldType is qualified because, inside this class, the simple name
			// FieldType in an expression refers to the method of that name rather than to the
			// enum.
			return EnumHelper<FieldType>.Parse(Properties.String(Names.FieldType), definition.FieldType.Default);
		}

		public FieldDef FieldType(FieldType fieldType)
		{
			Properties.String(Names.FieldType, fieldType.ToString());

			return this;
		}
		#endregion

		#region Edit

		private FieldDefEdit _edit;

		[Bindable(true)]
		public FieldDefEdit Edit()
		{
			// _edit mirrors the Edit child collection. The setter writes both, and onPropertiesSet
			// rebuilds it from the child.
			return _edit;
		}

		public FieldDef Edit(FieldDefEdit edit)
		{
			// Both the stored child and the cached object are updated, so the getter and the
			// property collection agree. A null edit writes null as the child.
			Properties.Properties(Names.Edit, edit != null ? edit.Properties : null);
			_edit = edit;

			return this;
		}
		#endregion
		#region LookupList

		private LookupList _lookupList;


		[Bindable(false)]
		public LookupList LookupList()
		{
			return _lookupList;
		}

		public FieldDef LookupList(LookupList lookupList)
		{
			// Same pattern as Edit: the LookupList child collection and the cached object are set
			// together, and null is written through as null.
			Properties.Properties(Names.LookupList, lookupList != null ? lookupList.Properties : null);
			_lookupList = lookupList;

			return this;
		}
		#endregion
		#region LinkedEntityDefName

		[Bindable(false)]
		public string LinkedEntityDefName()
		{
			return Properties.String(Names.LinkedEntityDefName);
		}

		public FieldDef LinkedEntityDefName(string linkedEntityDefName)
		{
			Properties.String(Names.LinkedEntityDefName, linkedEntityDefName);

			return this;
		}
		#endregion

		#region IsGroupable

		[Bindable(true)]
		public bool? IsGroupable()
		{
			return Properties.BoolOrDefault(Names.IsGroupable);
		}

		public FieldDef IsGroupable(bool? isGroupable)
		{
			Properties.Bool(Names.IsGroupable, isGroupable);

			return this;
		}
		#endregion

		#region AttributeType

		[Bindable(false)]
		public EntityAttributeType AttributeType()
		{
			return EnumHelper<EntityAttributeType>.Parse(Properties.String(Names.AttributeType), EntityAttributeType.Default);
		}

		public FieldDef AttributeType(EntityAttributeType attributeType)
		{
			Properties.String(Names.AttributeType, attributeType.ToString());

			return this;
		}
		#endregion

		#region CurrencyType

		[Bindable(false)]
		public CurrencyType CurrencyType()
		{
			// CurrencyType uses Enum/EnumOrDefault with a literal key that matches
			// Names.CurrencyType. The visual.CurrencyType qualifier is needed because the method
			// name hides the type, and Document is the fallback.
			return Properties.EnumOrDefault<CurrencyType>("CurrencyType", visual.CurrencyType.Document);
		}

		public FieldDef CurrencyType(CurrencyType currencyType)
		{
			Properties.Enum("CurrencyType", currencyType);

			return this;
		}
		#endregion
        #region IsDynamic

        public bool IsDynamic()
        {
            // IsDynamic reads as false when no value is stored.
            return Properties.BoolOrDefault("IsDynamic", false).Value;
        }

        public FieldDef IsDynamic(bool isDynamic)
        {
            Properties.Bool("IsDynamic", isDynamic, false);

            return this;
        }
        #endregion

        /// <summary>
        /// This is a plain property that is not kept in the property collection, and it only
        /// changes what FullLabel returns.
        /// </summary>
        public bool IncludeDataTypeInFullLabel { get; set; }

		public string FullLabel
		{
			get
			{
				// With the flag on, a label "Amount" and a data type named X give "Amount (X)".
				// With the flag off, the bare label is returned.
				if(!IncludeDataTypeInFullLabel)
				{
					return Label();
				}

				return $"{Label()} ({DataType()})";
			}
		}

		public string NameAndDataType
		{
			get
			{
				// Joins the name and the data type name with a plus, so a name "Total" and a type
				// named X give "Total+X".
				return $"{Name()}+{DataType()}";
			}
		}

		#region constructors

		public FieldDef() : base(Names.FieldDef)
		{
		}

		public FieldDef(PropertyCollection properties) : base(properties)
		{
		}
		#endregion
		#region ITokenize Members

		public void Culturize(Func<string, string> tokenizer)
		{
			// The current label is run through the tokenizer and written back, and a null label is
			// passed to the tokenizer as it is.
			Label(tokenizer(Label()));
		}
		#endregion

		public void ApplyDataTag(DataTag dataTag)
		{
			// A given data tag always overwrites the label. Without one, a label is made only when
			// none exists and a DataTag string is set: DataTag "Price" yields the label "{Price}",
			// because the doubled braces in the interpolated string produce literal braces.
			if(dataTag != null)
			{
				Label(dataTag.Label);
			}
			else
			{
				if(string.IsNullOrEmpty(Label()) && !string.IsNullOrEmpty(DataTag()))
				{
					Label($"{{{DataTag()}}}");
				}
			}
		}

		#region Overrides

		/// <summary>
		/// Rebuilds the LookupList and Edit caches from their child collections. When a child is
		/// absent, the cached object is left as it was rather than cleared.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			PropertyCollection lookupListProperties = Properties.Properties(Names.LookupList);

			if(lookupListProperties != null)
			{
				_lookupList = new LookupList(lookupListProperties);
			}

			PropertyCollection fieldDefEditProperties = Properties.Properties(Names.Edit);

			if(fieldDefEditProperties != null)
			{
				_edit = new FieldDefEdit(fieldDefEditProperties);
			}
		}
		#endregion
		#region internals

		/// <summary>
		/// Keys of the entries in the property collection. CurrencyType and IsDynamic are also read
		/// and written with literal strings that equal these constants.
		/// </summary>
		static class Names
		{
			public const string FieldDef = "FieldDef";

			public const string Path = "Path";

			public const string Name = "Name";

			public const string Label = "Label";

			public const string IsResizable = "IsResizable";

			public const string IsSortable = "IsSortable";

			public const string IsGroupable = "IsGroupable";

			public const string IsSearchable = "IsSearchable";

			public const string DataTag = "DataTag";

			public const string DataType = "DataType";

			public const string FieldType = "FieldType";

			public const string LinkedEntityDefName = "LinkedEntityDefName";

			public const string LookupList = "LookupList";

			public const string AttributeType = "AttributeType";

			public const string Edit = "Edit";

			public const string CurrencyType = "CurrencyType";

            public const string IsDynamic = "IsDynamic";
        }
		#endregion
	}
}
