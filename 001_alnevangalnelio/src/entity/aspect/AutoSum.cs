/*
 * Defines an automatic-sum data aspect: a target (To), the target's data type, and an ordered list
 * of source attributes, each with a path and data type. Scalars live in the property collection,
 * and setters return the object for chaining. The attribute list is a wrapper over the
 * "Attributes" child, created on the first AddAttribute or restored in onPropertiesSet when
 * loading.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity.aspect
{
    public class AutoSum : DataAspect
	{
        internal static class Names
        {
            /// <summary>
            /// DataAspect.Create compares a stored name with this constant to pick AutoSum.
            /// </summary>
            public const string AutoSum = "AutoSum";
            public const string To = "To";
            public const string Attributes = "Attributes";
            public const string ToDataType = "ToDataType";
        }

        /// <summary>
        /// Stays null until an attribute is added or a stored "Attributes" child is loaded.
        /// </summary>
        private AutoSumAttributeCollection _attributes = null;

        public string To()
        {
            return Properties.String(Names.To);
        }
        public AutoSum To(string to)
        {
            Properties.String(Names.To, to);
            return this;
        }
        public IOrdered<AutoSumAttribute> Attributes()
        {
            // Returns a shared empty ordered list when none exist, so callers need no null check.
            return _attributes ?? OrderedHelper<AutoSumAttribute>.Empty;
        }
        public AutoSum AddAttribute(AutoSumAttribute attribute)
        {
            // The list is created only when first needed, under the same child name
            // onPropertiesSet reads.
            if (_attributes == null)
            {
                _attributes = new AutoSumAttributeCollection(Properties.New(Names.Attributes));
            }
            _attributes.Add(attribute);
            return this;
        }
        public EntityAttributeDataType ToDataType()
        {
            // If no target data type has been stored, this returns
            // EntityAttributeDataType.Default.
            return Properties.EnumOrDefault(Names.ToDataType, EntityAttributeDataType.Default);
        }
        public AutoSum ToDataType(EntityAttributeDataType toDataType)
        {
            Properties.Enum(Names.ToDataType, toDataType);
            return this;
        }

        public AutoSum RemoveAttribute(AutoSumAttribute attribute)
        {
            // Does nothing if no attribute was ever added or loaded.
            _attributes?.Remove(attribute);
            return this;
        }

        public AutoSum() : base(Names.AutoSum)
		{
		}
        public AutoSum(PropertyCollection properties) : base(properties)
        {
        }
        public static AutoSum Create(PropertyCollection properties)
        {
            return new AutoSum(properties);
        }
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            // Attributes
            var pc = Properties.Properties(Names.Attributes);
            if (pc != null)
            {
                _attributes = new AutoSumAttributeCollection(pc);
            }
        }
    }

    public class AutoSumAttribute : Propertied
	{
        private static class Names
        {
            public const string Attribute = "Attributes";
            public const string Path = "Path";
            public const string DataType = "DataType";
        }

        public string Path()
        {
            return Properties.String(Names.Path);
        }
        public AutoSumAttribute Path(string path)
        {
            Properties.String(Names.Path, path);
            return this;
        }

		public EntityAttributeDataType DataType()
		{
			return Properties.EnumOrDefault(Names.DataType, EntityAttributeDataType.Default);
		}
		public AutoSumAttribute DataType(EntityAttributeDataType dataType)
		{
			Properties.Enum(Names.DataType, dataType);
			return this;
		}

        public AutoSumAttribute() : base(Names.Attribute)
		{
		}
        public AutoSumAttribute(PropertyCollection properties) : base(properties)
        {
        }
    }

    public class AutoSumAttributeCollection : PropertiedCollection<AutoSumAttribute>
    {
        public AutoSumAttributeCollection(string name) : base(name)
		{
		}
        public AutoSumAttributeCollection(PropertyCollection properties) : base(properties) { }
    }
}
