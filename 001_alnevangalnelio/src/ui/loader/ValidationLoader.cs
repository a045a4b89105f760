/*
 * Converts a Validation rule to and from a Validation element without deriving from LoaderBase, so
 * it builds the element itself and reads every field in one object initializer. Enum fields fall
 * back to Required and Equals, and the numeric bounds fall back to the extreme decimal values. The
 * HostScript child goes through a ScriptSettingsLoader shared statically by all instances.
 * ValidationXml lists the matching names.
 */
using System;
using System.Xml.Linq;
using alnevan.galnelio.condition;
using alnevan.galnelio.loader;
using alnevan.galnelio.script.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    public class ValidationLoader
    {
        /// <summary>
        /// The static constructor runs once before first use, so every ValidationLoader reads and
        /// writes HostScript through the same ScriptSettingsLoader.
        /// </summary>
        static ValidationLoader()
        {
            _scriptSettingsLoader = new ScriptSettingsLoader();
        }

        public Validation CreateFromXml(XElement validationXml)
        {
            // A missing or unparsable Type or CompareToOperator falls back to Required or Equals
            // through EnumHelper. MinValue and MaxValue get decimal.MinValue and decimal.MaxValue
            // as fallbacks, marking a side with no bound.
            var validation = new Validation
            {
                Name = validationXml.GetString(nameof(Validation.Name)),
                Type = EnumHelper<Validation.ValidationType>.Parse(validationXml.GetString(nameof(Validation.Type)), Validation.ValidationType.Required),
                Length = validationXml.GetInt(nameof(Validation.Length)),
                ValidationDescription = validationXml.GetString(nameof(Validation.ValidationDescription)),
                HostScript = _scriptSettingsLoader.CreateFromParentXml(validationXml, nameof(Validation.HostScript)),
                Expression = validationXml.GetString(nameof(Validation.Expression)),
                CompareToOperator = EnumHelper<OperatorType>.Parse(validationXml.GetString(nameof(Validation.CompareToOperator)), OperatorType.Equals),
                CompareToField = validationXml.GetString(nameof(Validation.CompareToField)),
                MinValue = validationXml.GetDecimal(nameof(Validation.MinValue), decimal.MinValue),
                MaxValue = validationXml.GetDecimal(nameof(Validation.MaxValue), decimal.MaxValue)
            };

            return validation;
        }

        public XElement CreateXml(Validation validation)
        {
            // The element is named Validation, the same text that ValidationXml.Validation holds.
            var validationXml = new XElement(nameof(Validation));
            validationXml.SetValue(nameof(Validation.Name), validation.Name);
            validationXml.SetValue(nameof(Validation.Type), validation.Type.ToString());
            // Length uses 0 as its default argument.
            validationXml.SetValue(nameof(Validation.Length), validation.Length, defaultValue: 0);
            validationXml.SetValue(nameof(Validation.ValidationDescription), validation.ValidationDescription);
            validationXml.SetValue(nameof(Validation.Expression), validation.Expression);
            // This value will be defaulted to Equals if it's not defined.
            validationXml.SetValue(nameof(Validation.CompareToOperator), value: validation.CompareToOperator);
            validationXml.SetValue(nameof(Validation.CompareToField), validation.CompareToField);

            // A bound is written only when it is set and differs from the extreme value used as
            // the reading fallback. For example, MinValue 0 is written, while null or
            // decimal.MinValue writes nothing and reads back through the decimal.MinValue
            // fallback.
            if (validation.MinValue != null && validation.MinValue != decimal.MinValue)
            {
                // The cast from the nullable value follows the null check above.
                validationXml.SetValue(nameof(Validation.MinValue), (decimal)validation.MinValue, decimal.MinValue);
            }

            if (validation.MaxValue != null && validation.MaxValue != decimal.MaxValue)
            {
                // decimal.MaxValue is passed as the default here, matching the default used when
                // reading.
                validationXml.SetValue(nameof(Validation.MaxValue), (decimal)validation.MaxValue, decimal.MaxValue);
            }

            // Writes the HostScript child through the shared static loader, the counterpart of the
            // CreateFromParentXml call used when reading.
            _scriptSettingsLoader.CreateInParentXml(validationXml, nameof(Validation.HostScript), validation.HostScript);

            return validationXml;
        }

        /// <summary>
        /// Static, so one instance serves all ValidationLoader objects; it is assigned in the
        /// static constructor above.
        /// </summary>
        private static ScriptSettingsLoader _scriptSettingsLoader;
    }

    /// <summary>
    /// Names for the Validation element, its list and its fields; the values equal the nameof names
    /// the loader uses directly.
    /// </summary>
    public class ValidationXml
    {
        // Node Names
        public const string Validations = nameof(Validations);

        // Attribute Names
        public const string Validation = nameof(Validation);
        public const string Name = nameof(Name);
        public const string Length = nameof(Length);
        public const string ValidationDescription = nameof(ValidationDescription);
        public const string Type = nameof(Type);
        public const string HostScript = nameof(HostScript);
        public const string Expression = nameof(Expression);
        public const string CompareToOperator = nameof(CompareToOperator);
        public const string CompareToField = nameof(CompareToField);
        public const string MinValue = nameof(MinValue);
        public const string MaxValue = nameof(MaxValue);
    }
}
