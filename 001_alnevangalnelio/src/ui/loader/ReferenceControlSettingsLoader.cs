/*
 * Maps ReferenceControlSettings to and from an XML element through LoaderBase, which receives the
 * element name in the constructor and calls the two overrides. createFromXml reads twenty-four
 * named values into an existing settings object: fifteen booleans, eight strings and one
 * BooleanType enum. createXml writes the same twenty-four back. Eight reads pass an extra
 * argument, and six of those pass the same one to SetValue, so those pairs must stay in step when
 * one side changes.
 */
using System.Xml.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// Uses one name for both LoaderBase constructor arguments, like the other settings loaders in
    /// this namespace, whereas PanelLoader passes distinct Panel and Panels names.
    /// </summary>
    public class ReferenceControlSettingsLoader :
        LoaderBase<ReferenceControlSettings>
    {
        /// <summary>
        /// Default constructor.  Will call the base class with the
        /// correct XML element names:
        ///
        /// ReferenceSettings
        /// ReferenceSettings
        /// </summary>
        public ReferenceControlSettingsLoader()
            : base(ReferenceControlSettingsXml.ReferenceSettings,
                ReferenceControlSettingsXml.ReferenceSettings)
        { }

        /// <summary>
        /// Creates the fields within the ReferenceControlSettings from the XML element.
        /// </summary>
        /// <param name="referenceControlSettingsXml">XML to generate the ReferenceControlSettings from.</param>
        /// <param name="referenceControlSettings">ReferenceControlSettings to populate.</param>
        protected override void createFromXml(
            XElement referenceControlSettingsXml, ReferenceControlSettings referenceControlSettings)
        {
            // Every property is assigned here, each from its own name, so the order of these lines
            // does not tie one read to another.
            referenceControlSettings.CanManageCompositeDocuments = referenceControlSettingsXml.GetBool(ReferenceControlSettingsXml.CanManageCompositeDocuments);
            // ShowThumbnails and CanAddFormLetters pass false as the extra argument when read,
            // while createXml passes no extra argument for either.
            referenceControlSettings.ShowThumbnails = referenceControlSettingsXml.GetBool(ReferenceControlSettingsXml.ShowThumbnails, false);
            referenceControlSettings.CanAddFormLetters = referenceControlSettingsXml.GetBool(ReferenceControlSettingsXml.CanAddFormLetters, false);
            // CanToggleThumbnails passes true here and true again to SetValue in createXml.
            referenceControlSettings.CanToggleThumbnails = referenceControlSettingsXml.GetBool(ReferenceControlSettingsXml.CanToggleThumbnails, true);
            referenceControlSettings.CanAdd = referenceControlSettingsXml.GetBool(ReferenceControlSettingsXml.CanAdd);
            referenceControlSettings.CanEdit = referenceControlSettingsXml.GetBool(ReferenceControlSettingsXml.CanEdit);
            referenceControlSettings.CanDownload = referenceControlSettingsXml.GetBool(ReferenceControlSettingsXml.CanDownload);
            referenceControlSettings.CanMarkup = referenceControlSettingsXml.GetBool(ReferenceControlSettingsXml.CanMarkup);
            referenceControlSettings.CanOpen = referenceControlSettingsXml.GetBool(ReferenceControlSettingsXml.CanOpen);
            referenceControlSettings.CanRemove = referenceControlSettingsXml.GetBool(ReferenceControlSettingsXml.CanRemove);
            // CanRemoveDomainFilesOnly is read separately from CanRemove, and nothing here links
            // the two flags.
            referenceControlSettings.CanRemoveDomainFilesOnly = referenceControlSettingsXml.GetBool(ReferenceControlSettingsXml.CanRemoveDomainFilesOnly);
            referenceControlSettings.CanUpdate = referenceControlSettingsXml.GetBool(ReferenceControlSettingsXml.CanUpdate);
            // The data-source name and the reference-type key pass literal text as the extra
            // argument, and createXml repeats the same literals, so changing one side alone leaves
            // read and write out of step.
            referenceControlSettings.ReferenceTypeDataSource = referenceControlSettingsXml.GetString(ReferenceControlSettingsXml.ReferenceTypeDataSource,
                "alnevan_Reference.ReferenceTypeLookup");
            referenceControlSettings.DefaultReferenceTypeKey = referenceControlSettingsXml.GetString(ReferenceControlSettingsXml.DefaultReferenceTypeKey,
                "SupportingDocument");
            // Both send flags pass true, matched by true on the write side.
            referenceControlSettings.AlwaysIncludeOnSend = referenceControlSettingsXml.GetBool(ReferenceControlSettingsXml.AlwaysIncludeOnSend, true);
            referenceControlSettings.AlwaysIncludeMarkupOnSend = referenceControlSettingsXml.GetBool(ReferenceControlSettingsXml.AlwaysIncludeMarkupOnSend, true);
            referenceControlSettings.AppName = referenceControlSettingsXml.GetString(ReferenceControlSettingsXml.AppName);
            referenceControlSettings.EntityDefName = referenceControlSettingsXml.GetString(ReferenceControlSettingsXml.EntityDefName);
            // IncludeChildReferences and the three child data-source strings after it are read
            // independently, and nothing here checks that the strings are set when the flag is
            // true.
            referenceControlSettings.IncludeChildReferences = referenceControlSettingsXml.GetBool(ReferenceControlSettingsXml.IncludeChildReferences);
            referenceControlSettings.ChildReferencesDataSource = referenceControlSettingsXml.GetString(ReferenceControlSettingsXml.ChildReferencesDataSource);
            referenceControlSettings.ChildrenDataSourceField = referenceControlSettingsXml.GetString(ReferenceControlSettingsXml.ChildrenDataSourceField);
            referenceControlSettings.ChildrenReferencesDataSourceField = referenceControlSettingsXml.GetString(ReferenceControlSettingsXml.ChildrenReferencesDataSourceField);
            // Read through GetEnum rather than GetBool, with the enum type inferred from the
            // BooleanType.Default argument, the same value createXml passes to SetValue.
            referenceControlSettings.CanMarkupExtract = referenceControlSettingsXml.GetEnum(ReferenceControlSettingsXml.CanMarkupExtract, BooleanType.Default);
            referenceControlSettings.MarkupExtractLabel = referenceControlSettingsXml.GetString(ReferenceControlSettingsXml.MarkupExtractLabel);
        }
        /// <summary>
        /// Creates the ReferenceControlSettings XML from the ReferenceControlSettings.
        /// </summary>
        /// <param name="referenceControlSettings">ReferenceControlSettings to create XML from.</param>
        /// <param name="referenceControlSettingsXml">XML to populate.</param>
        protected override void createXml(
            ReferenceControlSettings referenceControlSettings,
            XElement referenceControlSettingsXml)
        {
            // Writes the same twenty-four names that createFromXml reads, into the element passed
            // in.
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.CanManageCompositeDocuments, referenceControlSettings.CanManageCompositeDocuments);
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.ShowThumbnails, referenceControlSettings.ShowThumbnails);
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.CanToggleThumbnails, referenceControlSettings.CanToggleThumbnails, true);
            // CanAddFormLetters is written after CanToggleThumbnails, the reverse of the read
            // order; each call names its own entry, so the swap does not change which value goes
            // where.
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.CanAddFormLetters, referenceControlSettings.CanAddFormLetters);
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.CanAdd, referenceControlSettings.CanAdd);
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.CanEdit, referenceControlSettings.CanEdit);
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.CanDownload, referenceControlSettings.CanDownload);
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.CanMarkup, referenceControlSettings.CanMarkup);
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.CanOpen, referenceControlSettings.CanOpen);
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.CanRemove, referenceControlSettings.CanRemove);
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.CanRemoveDomainFilesOnly, referenceControlSettings.CanRemoveDomainFilesOnly);
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.CanUpdate, referenceControlSettings.CanUpdate);
            // Same literal as in createFromXml.
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.ReferenceTypeDataSource, referenceControlSettings.ReferenceTypeDataSource,
                                                 "alnevan_Reference.ReferenceTypeLookup");
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.DefaultReferenceTypeKey, referenceControlSettings.DefaultReferenceTypeKey,
                                                 "SupportingDocument");
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.AlwaysIncludeOnSend, referenceControlSettings.AlwaysIncludeOnSend, true);
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.AlwaysIncludeMarkupOnSend, referenceControlSettings.AlwaysIncludeMarkupOnSend, true);
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.AppName, referenceControlSettings.AppName);
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.EntityDefName, referenceControlSettings.EntityDefName);
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.IncludeChildReferences, referenceControlSettings.IncludeChildReferences);
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.ChildReferencesDataSource, referenceControlSettings.ChildReferencesDataSource);
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.ChildrenDataSourceField, referenceControlSettings.ChildrenDataSourceField);
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.ChildrenReferencesDataSourceField, referenceControlSettings.ChildrenReferencesDataSourceField);
            // BooleanType.Default here matches the argument used when reading.
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.CanMarkupExtract, referenceControlSettings.CanMarkupExtract, BooleanType.Default);
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.MarkupExtractLabel, referenceControlSettings.MarkupExtractLabel);

        }
    }

    /// <summary>
    /// Holds the XML names for every setting, and both methods refer to these constants; renaming
    /// one changes the written name and the name looked for when reading, so XML saved under the
    /// old name would no longer match it.
    /// </summary>
    public class ReferenceControlSettingsXml
    {
        /// <summary>
        /// Root element name, passed as both arguments to the LoaderBase constructor.
        /// </summary>
        public const string ReferenceSettings = "ReferenceSettings";
        public const string CanAdd = "CanAdd";
        public const string CanEdit = "CanEdit";
        public const string CanRemove = "CanRemove";
        public const string CanRemoveDomainFilesOnly = "CanRemoveDomainFilesOnly";
        public const string CanUpdate = "CanUpdate";
        public const string CanMarkupExtract = "CanMarkupExtract";
        public const string ShowThumbnails = "ShowThumbnails";
        public const string CanToggleThumbnails = "CanToggleThumbnails";
        public const string CanManageCompositeDocuments = "CanManageCompositeDocuments";
        public const string CanAddFormLetters = "CanAddFormLetters";
        public const string CanMarkup = "CanMarkup";
        public const string CanOpen = "CanOpen";
        public const string CanDownload = "CanDownload";
        public const string ReferenceTypeDataSource = "ReferenceTypeDataSource";
        public const string DefaultReferenceTypeKey = "DefaultReferenceTypeKey";
        public const string AlwaysIncludeOnSend = "AlwaysIncludeOnSend";
        public const string AlwaysIncludeMarkupOnSend = "AlwaysIncludeMarkupOnSend";
        public const string AppName = "AppName";
        public const string EntityDefName = "EntityDefName";
        public const string IncludeChildReferences = "IncludeChildReferences";
        public const string ChildReferencesDataSource = "ChildReferencesDataSource";
        public const string ChildrenDataSourceField = "ChildrenDataSourceField";
        public const string ChildrenReferencesDataSourceField = "ChildrenReferencesDataSourceField";
        public const string MarkupExtractLabel = "MarkupExtractLabel";
    }
}
