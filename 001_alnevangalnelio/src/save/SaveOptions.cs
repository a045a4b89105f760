/*
 * Settings for a save, made up mostly of independent boolean switches that are all false by
 * default, plus attribute-skip rules that SkipAttribute checks for each attribute by name. The
 * constructor creates ReferenceLinkingSettings, so SuppressReferenceLinking normally just sets its
 * flag. SkipAttributeOptions, SkipAttributes and ContextParameters start null until a caller
 * assigns them. The Set and Get methods only mirror the matching properties.
 */
using alnevan.galnelio.context;
using alnevan.galnelio.entity;
using alnevan.galnelio.entityflow;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.save
{
    public class SaveOptions
    {
        public bool DisableBeforeSaveScripting { get; set; }

        public bool DisableAfterSaveScripting { get; set; }

        public bool DisableMessageRouting { get; set; }

        public bool DisableDomainNotifications { get; set; }

        public bool DisableDataStoreProcessing { get; set; }

        public bool DisableFullTextIndexing { get; set; }

        public bool DisablePostProcessing { get; set; }

        public bool DisableValidation { get; set; }

        public bool DisableAppListNameValidation { get; set; }
        
        public bool DisableRequiredFieldValidation { get; set; }

        public bool DisableTokenizationOnExistingEntities { get; set; }

        public bool DisableCalculatedAttributeProcessing { get; set; }

        public bool ForceSaveEmptyAttributes { get; set; }

        public bool AllowClientIdAttribute { get; set; }

        public ContextParameterCollection ContextParameters { get; set; }

        public string ExcludeDeleteBatchId { get; set; }

        public bool DisableRenderProcessing { get; set; }

        public bool DisablePinUpdateProcessing { get; set; }

        public bool DisablePreparingReferences { get; set; }

        public EntityFlowReferenceSettings ReferenceLinkingSettings { get; set; }

        /// <summary>
        /// While this is null, SkipAttribute never skips anything. Assign an instance to turn on
        /// the accept and deny lists.
        /// </summary>
        public SkipAttributeOptions SkipAttributeOptions { get; set; } // Discriminator: There are times when flags that are for special cases would clutter SaveOptions.  Inherit the class to add this data.

        public bool DisableResolvePortableViewRenderTargets { get; set; }

        public bool DisableScheduledItemProcessing { get; set; }

        public bool DisableCommunitySyncCheck { get; set; }

        public bool DisableCheckArchiving { get; set; }

        public bool DisableProcessNotifications { get; set; }

        public bool DisableEntityTriggers { get; set; }

        public bool DisableEntityWorkflowTriggers { get; set; }

        /// <summary>
        /// This set is separate from SkipAttributeOptions, and SkipAttribute does not read it.
        /// </summary>
        public HashSet<string> SkipAttributes { get; set; }

        public bool DisableFileMarkupPropagation { get; set; }

        public bool AllowDomainPartitionAttribute { get; set; }

        public bool DisableEntityFlowManagement { get; set; }

        public SaveOptions()
        {
            // Created up front so callers can set linking fields without a null check. The public
            // setter can still assign null, which SuppressReferenceLinking handles.
            ReferenceLinkingSettings = new EntityFlowReferenceSettings();
        }

        public void SetDisableBeforeSaveScripting(bool disableBeforeSaveScripting)
        {
            DisableBeforeSaveScripting = disableBeforeSaveScripting;
        }

        public void SetDisableAfterSaveScripting(bool disableAfterSaveScripting)
        {
            DisableAfterSaveScripting = disableAfterSaveScripting;
        }

        /// <summary>
        /// Pauses entity flow management for references. They will need to be linked later.
        /// </summary>
        public void SuppressReferenceLinking()
        {
            // Re-creates the settings if a caller set the property to null, so the flag below has
            // an object to land on.
            if (ReferenceLinkingSettings == null)
            {
                ReferenceLinkingSettings = new EntityFlowReferenceSettings();
            }

            ReferenceLinkingSettings.SupressReferenceLinking = true;
        }

        public bool GetDisableBeforeSaveScripting()
        {
            return DisableBeforeSaveScripting;
        }

        public bool GetDisableAfterSaveSripting()
        {
            return DisableAfterSaveScripting;
        }

        /// <summary>
        /// This sets the save options 'ForceSaveEmptyAttributes' which will force save all
        /// attributes on  an entity even if the value is null or empty.
        /// </summary>
        /// <param name="forceSaveEmptyAttributes">sets the flag to true or false on the save (Client.cs) call.</param>
        public void SetForceSaveEmptyAttributes(bool forceSaveEmptyAttributes)
        {
            ForceSaveEmptyAttributes = forceSaveEmptyAttributes;
        }

        /// <summary>
        /// This returns the current option to Force Save Empty attributes.  When the flag is set to true
        /// the save will save all attribues, even those that are null or empty.
        /// </summary>
        /// <returns>boolean.</returns>
        public bool GetForceSaveEmptyAttributes()
        {
            return ForceSaveEmptyAttributes;
        }

        /// <summary>
        /// Returns true when the named attribute should be left out. Entity-typed attributes are
        /// checked against the complex sets and every other type against the simple sets. Within a
        /// group, the denied set is checked first; then, if the unless-accepted flag is on, any
        /// name missing from the accepted set is also skipped. For example, with
        /// DenySimpleAttributesUnlessAccepted true and AcceptedSimpleAttributes {"Name"}, "Name" is
        /// kept and "Age" is skipped. The sets used must be non-null.
        /// </summary>
        public bool SkipAttribute(string attributeName, EntityAttributeDataType dataType)
        {
            if (this.SkipAttributeOptions == null)
            {
                return false;
            }

            // Only Entity counts as complex; every other EntityAttributeDataType value falls
            // through to the simple branch.
            if (dataType == EntityAttributeDataType.Entity)
            {
                // Complex

                if (this.SkipAttributeOptions.DeniedComplexAttributes.Contains(attributeName))
                {
                    return true;
                }
                else if (this.SkipAttributeOptions.DenyComplexAttributesUnlessAccepted && !this.SkipAttributeOptions.AcceptedComplexAttributes.Contains(attributeName))
                {
                    return true;
                }
            }
            else
            {
                // Simple

                if (this.SkipAttributeOptions.DeniedSimpleAttributes.Contains(attributeName))
                {
                    return true;
                }
                else if (this.SkipAttributeOptions.DenySimpleAttributesUnlessAccepted && !this.SkipAttributeOptions.AcceptedSimpleAttributes.Contains(attributeName))
                {
                    return true;
                }
            }

            // Reached when no rule applies, including when the flag is off and the name is not
            // denied, so the attribute is kept.
            return false;
        }
    }


    /// <summary>
    /// Two parallel rule groups, one for complex and one for simple attributes. Each group has a
    /// denied set, an accepted set, and a flag that makes the accepted set an allow-list.
    /// </summary>
    public class SkipAttributeOptions
    {
        public bool DenyComplexAttributesUnlessAccepted { get; set; }

        public HashSet<string> AcceptedComplexAttributes { get; set; }

        public HashSet<string> DeniedComplexAttributes { get; set; }

        public bool DenySimpleAttributesUnlessAccepted { get; set; }

        public HashSet<string> AcceptedSimpleAttributes { get; set; }

        public HashSet<string> DeniedSimpleAttributes { get; set; }
        /// <summary>
        /// All four sets start empty, so a new instance with both flags false skips nothing.
        /// Matching is case-sensitive because the sets use the default string comparer.
        /// </summary>
        public SkipAttributeOptions()
        {
            AcceptedComplexAttributes = new HashSet<string>();
            AcceptedSimpleAttributes = new HashSet<string>();
            DeniedComplexAttributes = new HashSet<string>();
            DeniedSimpleAttributes = new HashSet<string>();
        }
    }
}
