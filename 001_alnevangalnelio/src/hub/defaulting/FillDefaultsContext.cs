/*
 * Carries the settings for one defaults-filling pass as a thread context. These are the parent
 * entity and its attribute definition, flags for auto-numbering, hub path filling and child
 * creation, an optional batch context, and a list that collects AutoNumberDefaults. Values are
 * fixed at construction, and the protected setters are open only to subclasses.
 */
namespace alnevan.galnelio.hub.defaulting
{
    using System.Collections.Generic;
    using definition.visual;
    using entity;
    using threading;

    public class FillDefaultsContext : ThreadContext<FillDefaultsContext>
    {
        public EntityData Parent { get; protected set; }
        public alnevan.galnelio.entity.EntityDefAttribute ParentEntityDefAttribute { get; protected set; }
        public bool SuggestAdditionalAutoNumbers { get; protected set; }
        public bool SuppressAutoNumberParent { get; protected set; }
        public List<AutoNumberDefaults> AutoNumberDefaults { get; protected set; }

        public bool FillHubPath { get; protected set; }
        public NewEntityBatchDefaultContext NewEntityBatchDefaultContext { get; protected set; }

        /// <summary>
        /// False fills only the entity itself and creates no child entities from required defaults.
        /// </summary>
        public bool FillChildren { get; protected set; }

        public FillDefaultsContext(EntityData parent, alnevan.galnelio.entity.EntityDefAttribute parentEntityDefAttribute,
            bool suggestAdditionalAutoNumbers = false, bool suppressAutoNumberParent = false, bool fillHubPath = false,
            NewEntityBatchDefaultContext newEntityBatchDefaultContext = null, bool fillChildren = true) : base(true)
        {
            Parent = parent;
            ParentEntityDefAttribute = parentEntityDefAttribute;
            SuggestAdditionalAutoNumbers = suggestAdditionalAutoNumbers;
            SuppressAutoNumberParent = suppressAutoNumberParent;
            // The list starts empty, so readers never see null, and callers can add entries
            // through the returned list.
            AutoNumberDefaults = new List<AutoNumberDefaults>();
            FillHubPath = fillHubPath;
            NewEntityBatchDefaultContext = newEntityBatchDefaultContext;
            // fillChildren defaults to true, so only an explicit false skips child creation.
            FillChildren = fillChildren;
        }
    }
}
