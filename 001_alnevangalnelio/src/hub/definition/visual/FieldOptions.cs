/*
 * Holds display options as named entries: field names for icon, title and description, four
 * numbered field names each paired with a label-enable flag, a separator string, and a flag named
 * DisableEntityLinkUrl. Each option has a parameterless getter and a same-named fluent setter that
 * returns this, and both use the same key. The boolean getters unwrap the nullable from
 * BoolOrDefault with .Value, passing false as the fallback.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class FieldOptions : Propertied
    {
        #region Names
        /// <summary>
        /// Key strings for the Properties entries; each equals its own constant name through
        /// nameof, so renaming a constant changes the stored key.
        /// </summary>
        private static class Names
        {
            public const string FieldOptions = nameof(FieldOptions);
            public const string IconField = nameof(IconField);
            public const string TitleField = nameof(TitleField);
            public const string DescriptionField = nameof(DescriptionField);
            public const string Separator = nameof(Separator);
            public const string EnableFirstFieldLabel = nameof(EnableFirstFieldLabel);
            public const string FirstField = nameof(FirstField);
            public const string EnableSecondFieldLabel = nameof(EnableSecondFieldLabel);
            public const string SecondField = nameof(SecondField);
            public const string EnableThirdFieldLabel = nameof(EnableThirdFieldLabel);
            public const string ThirdField = nameof(ThirdField);
            public const string EnableFourthFieldLabel = nameof(EnableFourthFieldLabel);
            public const string FourthField = nameof(FourthField);
        }
        #endregion

        /// <summary>
        /// Returns the string stored under IconField; unlike the flags, no fallback value is
        /// passed.
        /// </summary>
        [Bindable(true)]
        public string IconField()
        {
            return Properties.String(Names.IconField);
        }

        public FieldOptions IconField(string iconField)
        {
            Properties.String(Names.IconField, iconField);

            return this;
        }

        [Bindable(true)]
        public string TitleField()
        {
            return Properties.String(Names.TitleField);
        }

        public FieldOptions TitleField(string titleField)
        {
            Properties.String(Names.TitleField, titleField);
            return this;
        }

        [Bindable(true)]
        public string DescriptionField()
        {
            return Properties.String(Names.DescriptionField);
        }

        public FieldOptions DescriptionField(string descriptionField)
        {
            Properties.String(Names.DescriptionField, descriptionField);
            return this;
        }

        /// <summary>
        /// The four Enable…FieldLabel flags are stored and read independently of the field names
        /// they sit beside.
        /// </summary>
        [Bindable(true)]
        public bool EnableFirstFieldLabel()
        {
            return Properties.BoolOrDefault(Names.EnableFirstFieldLabel, false).Value;
        }

        /// <summary>
        /// Unlike the string setters, the flag setters here pass a third argument, false, to
        /// Properties.Bool.
        /// </summary>
        public FieldOptions EnableFirstFieldLabel(bool enableFirstFieldLabel)
        {
            Properties.Bool(Names.EnableFirstFieldLabel, enableFirstFieldLabel, false);
            return this;
        }

        [Bindable(true)]
        public string FirstField()
        {
            // Holds a field name, not a value; whether its label shows is the separate
            // EnableFirstFieldLabel entry.
            return Properties.String(Names.FirstField);
        }

        public FieldOptions FirstField(string firstField)
        {
            Properties.String(Names.FirstField, firstField);
            return this;
        }

        [Bindable(true)]
        public bool EnableSecondFieldLabel()
        {
            return Properties.BoolOrDefault(Names.EnableSecondFieldLabel, false).Value;
        }

        public FieldOptions EnableSecondFieldLabel(bool enableSecondFieldLabel)
        {
            Properties.Bool(Names.EnableSecondFieldLabel, enableSecondFieldLabel, false);
            return this;
        }

        [Bindable(true)]
        public string SecondField()
        {
            return Properties.String(Names.SecondField);
        }

        public FieldOptions SecondField(string secondField)
        {
            Properties.String(Names.SecondField, secondField);
            return this;
        }

        [Bindable(true)]
        public bool EnableThirdFieldLabel()
        {
            return Properties.BoolOrDefault(Names.EnableThirdFieldLabel, false).Value;
        }

        public FieldOptions EnableThirdFieldLabel(bool enableThirdFieldLabel)
        {
            Properties.Bool(Names.EnableThirdFieldLabel, enableThirdFieldLabel, false);
            return this;
        }

        [Bindable(true)]
        public string ThirdField()
        {
            return Properties.String(Names.ThirdField);
        }

        public FieldOptions ThirdField(string thirdField)
        {
            Properties.String(Names.ThirdField, thirdField);
            return this;
        }

        [Bindable(true)]
        public bool EnableFourthFieldLabel()
        {
            return Properties.BoolOrDefault(Names.EnableFourthFieldLabel, false).Value;
        }

        public FieldOptions EnableFourthFieldLabel(bool enableFourthFieldLabel)
        {
            Properties.Bool(Names.EnableFourthFieldLabel, enableFourthFieldLabel, false);
            return this;
        }

        [Bindable(true)]
        public string FourthField()
        {
            return Properties.String(Names.FourthField);
        }

        public FieldOptions FourthField(string fourthField)
        {
            Properties.String(Names.FourthField, fourthField);
            return this;
        }

        /// <summary>
        /// The separator is stored verbatim; nothing in this class joins fields with it.
        /// </summary>
        [Bindable(true)]
        public string Separator()
        {
            return Properties.String(Names.Separator);
        }

        public FieldOptions Separator(string separator)
        {
            Properties.String(Names.Separator, separator);
            return this;
        }

        /// <summary>
        /// Keyed by nameof(DisableEntityLinkUrl) directly because Names has no constant for it; the
        /// resulting key string is the method's name.
        /// </summary>
        [Bindable(true)]
        public bool DisableEntityLinkUrl()
        {
            return Properties.BoolOrDefault(nameof(DisableEntityLinkUrl), false).Value;
        }

        public FieldOptions DisableEntityLinkUrl(bool disableEntityLinkUrl)
        {
            Properties.Bool(nameof(DisableEntityLinkUrl), disableEntityLinkUrl, false);
            return this;
        }

        /// <summary>
        /// New options are given the collection name FieldOptions.
        /// </summary>
        public FieldOptions() :
            base(Names.FieldOptions)
        {
        }

        /// <summary>
        /// Copy constructor: the source's Properties seed a new PropertyCollection, so setters
        /// called here write to a different collection object than the source's.
        /// </summary>
        public FieldOptions(FieldOptions fieldOptions) : this(new PropertyCollection(fieldOptions.Properties))
        {

        }

        /// <summary>
        /// Passes the given collection on to Propertied unchanged.
        /// </summary>
        public FieldOptions(PropertyCollection properties) : 
            base(properties)
        {
        }
    }
}
