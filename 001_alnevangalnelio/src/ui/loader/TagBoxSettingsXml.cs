/*
 * Holds the element names used for tag box settings. Each constant's value equals its own
 * identifier through nameof, so renaming a constant also changes the XML name it reads and writes.
 */
namespace alnevan.galnelio.ui.loader
{
    public class TagBoxSettingsXml
    {
        // Node Names
        public const string AllowUnresolved = nameof(AllowUnresolved);
        public const string DisplayWarningOnNoEmailExists = nameof(DisplayWarningOnNoEmailExists);
        public const string FilterParameter = nameof(FilterParameter);
        public const string LabelAttributeName = nameof(LabelAttributeName);
        public const string TagBoxSettings = nameof(TagBoxSettings);
        public const string UnresolvedEntity = nameof(UnresolvedEntity);
        public const string ValueAttribute = nameof(ValueAttribute);
        public const string CheckParticipantEmail = nameof(CheckParticipantEmail);
    }
}
