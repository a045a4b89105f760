/*
 * Base description of one column in an import sheet, which keeps each setting as a named entry in
 * its PropertyCollection and exposes it through a getter and a chainable setter. Most accessors
 * are virtual, so subclasses such as ExpressionColumn can reject settings and CostUnitValueColumn
 * can derive its attribute name differently. Create turns a stored node back into the matching
 * subclass by its property name, which is the same type name each subclass passes to the base
 * constructor. Culturize rewrites the user-facing texts through a function supplied by the caller.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.import 
{
	public class ImportColumn : Propertied
	{
	    public string Name()
	    {
	        return Properties.String(Names.Name);
	    }
		public ImportColumn Name(string name)
		{
			Properties.String(Names.Name, name);
			return this;
		}

	    public virtual string AttributeName()
		{
			// Falls back to the column Name when no attribute name is stored, so a column named
			// "Amount" maps to the attribute "Amount" by default.
			return Properties.String(Names.AttributeName) ?? Properties.String(Names.Name);
		}
		public virtual ImportColumn AttributeName(string name)
		{
			Properties.String(Names.AttributeName, name);
			return this;
		}

        public virtual bool IsKey()
		{
			// Unset reads as false; the other flag getters below follow the same pattern.
			return Properties.BoolOrDefault(Names.IsKey, false).GetValueOrDefault();
		}
		public virtual ImportColumn IsKey(bool value)
		{
			Properties.Bool(Names.IsKey, value);
			return this;
		}

        public virtual int KeyPriority()
        {
            // Unset reads as 1, the smallest value the setter accepts.
            return Properties.IntOrDefault(Names.KeyPriority, 1).GetValueOrDefault();
        }
        public virtual ImportColumn KeyPriority(int value)
        {
            // Zero and negative values are rejected with ApplicationException before anything is
            // stored, so KeyPriority(0) throws and the previous value stays.
            if (value <= 0) throw new ApplicationException(string.Format("KeyPriority can be an integer value greater then zero. Value provided: {0}", value));
            Properties.Int(Names.KeyPriority, value);
            return this;
        }

        public virtual string DefaultValue()
		{
			return Properties.String(Names.DefaultValue);
		}
		public virtual ImportColumn DefaultValue(string value)
		{
			Properties.String(Names.DefaultValue, value);
			return this;
		}

		public virtual string NullValue()
		{
			return Properties.String(Names.NullValue);
		}
		public virtual ImportColumn NullValue(string value)
		{
			Properties.String(Names.NullValue, value);
			return this;
		}

        public virtual string Expression()
        {
            return Properties.String(Names.Expression);
        }
        public virtual ImportColumn Expression(string value)
        {
            Properties.String(Names.Expression, value);
            return this;
        }

        public virtual string Format()
        {
            return Properties.String(Names.Format);
        }
        public virtual ImportColumn Format(string value)
        {
            Properties.String(Names.Format, value);
            return this;
        }

        public virtual bool IsRequired()
        {
            return Properties.BoolOrDefault(Names.IsRequired, false).GetValueOrDefault();
        }
        public virtual ImportColumn IsRequired(bool value)
        {
            Properties.Bool(Names.IsRequired, value);
            return this;
        }

        public virtual bool IsDiscretionary()
        {
            return Properties.BoolOrDefault(Names.IsDiscretionary, false).GetValueOrDefault();
        }
        public virtual ImportColumn IsDiscretionary(bool value)
        {
            Properties.Bool(Names.IsDiscretionary, value);
            return this;
        }

        public virtual bool IsCustom()
        {
            return Properties.BoolOrDefault(Names.IsCustom, false).GetValueOrDefault();
        }
        public virtual ImportColumn IsCustom(bool value)
        {
            Properties.Bool(Names.IsCustom, value);
            return this;
        }

        public virtual bool Hidden()
        {
            return Properties.BoolOrDefault(Names.Hidden, false).GetValueOrDefault();
        }
        public virtual ImportColumn Hidden(bool value)
        {
            Properties.Bool(Names.Hidden, value);
            return this;
        }

        public virtual bool SkipInImport()
        {
            return Properties.BoolOrDefault(Names.SkipInImport, false).GetValueOrDefault();
        }
        public virtual ImportColumn SkipInImport(bool value)
        {
            Properties.Bool(Names.SkipInImport, value);
            return this;
        }

        public string LinkedEntityDef()
        {
            return Properties.String(Names.LinkedEntityDef);
        }
        public ImportColumn LinkedEntityDef(string name)
        {
            Properties.String(Names.LinkedEntityDef, name);
            return this;
        }
        public string LinkedEntityDefKeyPath()
        {
            // Prefers the key-path entry and falls back to the entry stored under
            // LinkedEntityDefAttributeName, so a value found under either name is returned.
            return Properties.String(Names.LinkedEntityDefKeyPath) 
				?? Properties.String(Names.LinkedEntityDefAttributeName);
        }
        public ImportColumn LinkedEntityDefKeyPath(string path)
        {
            Properties.String(Names.LinkedEntityDefKeyPath, path);
            return this;
        }
		/// <summary>
		/// Writes under the key-path key, not under LinkedEntityDefAttributeName, so the getter
		/// reads the value back through its first choice.
		/// </summary>
		public ImportColumn LinkedEntityDefAttributeName(string name)
        {
        	Properties.String(Names.LinkedEntityDefKeyPath, name);
            return this;
        }

        public virtual string ExportInfo()
        {
            return Properties.String("ExportInfo");
        }
        public virtual ImportColumn ExportInfo(string exportInfo)
        {
            Properties.String("ExportInfo", exportInfo);
            return this;
        }

        public virtual string FullPath()
        {
            // Joins the attribute name and the linked key path with a dot: attribute "Vendor" with
            // key path "Code" gives "Vendor.Code", and with no key path the result is just
            // "Vendor".
            return !string.IsNullOrEmpty(LinkedEntityDefKeyPath()) ? AttributeName() + "." + LinkedEntityDefKeyPath() : AttributeName();
        }

		public virtual string Description()
		{
			return Properties.String("Description");
		}
		public virtual ImportColumn Description(string exportInfo)
		{
			Properties.String("Description", exportInfo);
			return this;
		}
		
		/// <summary>
		/// Uses the plain Column type name, which Create maps back to ImportColumn.
		/// </summary>
		public ImportColumn()
			: base(Names.Column)
		{
		}
		/// <summary>
		/// Lets subclasses supply their own type name for Create to dispatch on.
		/// </summary>
		public ImportColumn(string name)
			: base(name)
		{
		}
		public ImportColumn(PropertyCollection properties)
			: base(properties)
		{
		}
		
		/// <summary>
		/// Public entry point that defers to the virtual culturize, so subclasses can translate
		/// further texts.
		/// </summary>
		public void Culturize(Func<string, string> tokenizer)
        {
			culturize(tokenizer);
        }
		protected virtual void culturize(Func<string, string> tokenizer)
        {
            // Only non-empty texts go through the tokenizer, so an unset ExportInfo or Description
            // is never turned into a value.
            if (!string.IsNullOrEmpty(ExportInfo()))
            {
                ExportInfo(tokenizer(ExportInfo()));
            }
			if (!string.IsNullOrEmpty(Description()))
			{
				Description(tokenizer(Description()));
			}
        }

		/// <summary>
		/// Dispatches on the node's PropertyName; an unrecognised name yields null rather than a
		/// plain ImportColumn.
		/// </summary>
		public static ImportColumn Create(PropertyCollection properties)
		{
			switch (properties.PropertyName)
			{
				case ImportColumn.Names.Column:
					return new ImportColumn(properties);
				case LinkColumn.Names.Link:
					return new LinkColumn(properties);
                case ExpressionColumn.Names.Expression:
					return new ExpressionColumn(properties);
                case CostUnitValueColumn.Names.CostUnitValue:
					return new CostUnitValueColumn(properties);
                case CostStatusColumn.Names.CostStatus:
					return new CostStatusColumn(properties);
			    case CostCodeSegmentColumn.Names.CostCodeSegment:
			        return new CostCodeSegmentColumn(properties);
				default:
					return null;
			}
		}
		/// <summary>
		/// Property keys and type names used by ImportColumn and by subclasses that have no Names
		/// entry of their own, such as ExpressionColumn.
		/// </summary>
		public static class Names 
		{
			public const string AttributeName = "AttributeName";
			public const string Column = "Column";
			public const string DataType = "DataType";
			public const string DefaultValue = "DefaultValue";
			public const string NullValue = "NullValue";
			public const string Expression = "Expression";
			public const string Format = "Format";
			public const string Hidden = "Hidden";
			public const string IsKey = "IsKey";
			public const string IsRequired = "IsRequired";
			public const string IsDiscretionary = "IsDiscretionary";
			public const string IsCustom = "IsCustom";
			public const string KeyPriority = "KeyPriority";
			public const string LinkedEntityDef = "LinkedEntityDef";
			public const string LinkedEntityDefAttributeName = "LinkedEntityDefAttributeName";
			public const string LinkedEntityDefKeyPath = "LinkedEntityDefKeyPath";
			public const string LinkedSheetName = "LinkedSheetName";
			public const string Name = "Name";
			public const string SkipInImport = "SkipInImport";
			public const string Type = "Type";
			public const string Value = "Value";
		}
	}
}
