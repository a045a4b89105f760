/*
 * A thread-scoped setting that controls how attribute-modified notifications are suppressed or
 * forced. The base is built with useThreadStatic, and the notifier reads the active instance
 * through Current. Instances are immutable once built, and new ones come only from the static
 * methods. SuppressAdditional and EnableRestrictedPropagation start from Current and extend it,
 * while SuppressAll, SuppressByOptions and UnsuppressAttributeModified start from empty sets.
 */
using alnevan.galnelio.threading;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.hub.entity
{
    public class AttributeModifiedContext : ThreadContext<AttributeModifiedContext>
    {
        public AttributedModifiedSuppressOptions SuppressOptions { get; private set; }
        public HashSet<string> Enabled { get; private set; }
        public HashSet<string> Disabled { get; private set; }
        public HashSet<string> DisabledEntityDefs { get; private set; }

        /// <summary>
        /// True only when every flag in option is set. For example, asking about two flags together
        /// while only one is set returns false.
        /// </summary>
        public bool IsOptionSuppressed(AttributedModifiedSuppressOptions option) { return option == (SuppressOptions & option); }

        private AttributeModifiedContext(AttributedModifiedSuppressOptions suppressOptions = AttributedModifiedSuppressOptions.None, HashSet<string> enable = null, HashSet<string> disabled = null, HashSet<string> disabledEntityDefs = null)
            :base(useThreadStatic: true)
        {
            SuppressOptions = suppressOptions;
            Enabled = enable;
            Disabled = disabled;
            DisabledEntityDefs = disabledEntityDefs;
        }
        public static AttributeModifiedContext SuppressAll() { return new AttributeModifiedContext(AttributedModifiedSuppressOptions.SuppressAll); }
        public static AttributeModifiedContext SuppressByOptions(AttributedModifiedSuppressOptions suppressOptions) { return new AttributeModifiedContext(suppressOptions); }
        /// <summary>
        /// Builds a context whose only setting is the set of entity definitions to skip. It does
        /// not inherit Current's options, Enabled or Disabled.
        /// </summary>
        public static AttributeModifiedContext UnsuppressAttributeModified(IEnumerable<string> disabledEntityDefs) 
        {
            return new AttributeModifiedContext(disabledEntityDefs:new HashSet<string>(disabledEntityDefs));
        }
        /// <summary>
        /// Merges with Current: the attribute and entity definition names are unioned into new
        /// sets, and the options are combined with a bitwise OR. Enabled is carried over unchanged.
        /// For example, Current.Disabled {"A"} plus ["B"] gives a new set {"A","B"}. When no names
        /// are given, Current's set instance is reused, and when there is no Current and no names,
        /// the result stays null.
        /// </summary>
        public static AttributeModifiedContext SuppressAdditional(IEnumerable<string> attributeNames, IEnumerable<string> entityDefNames, AttributedModifiedSuppressOptions suppressOptions = AttributedModifiedSuppressOptions.None) 
        {
            HashSet<string> updatedDisabled = null;
            if (Current?.Disabled == null)
            {
                updatedDisabled = ((attributeNames != null) && (attributeNames.Count() > 0)) ? new HashSet<string>(attributeNames) : null;
            }
            else if ((attributeNames != null) && (attributeNames.Count() > 0))
            {
                updatedDisabled = new HashSet<string>(Current?.Disabled.Union(attributeNames));
            }
            else
            {
                updatedDisabled = Current?.Disabled;
            }

            HashSet<string> updatedDisabledEntityDefs = null;
            if (Current?.DisabledEntityDefs == null)
            {
                updatedDisabledEntityDefs = ((entityDefNames != null) && (entityDefNames.Count() > 0)) ? new HashSet<string>(entityDefNames) : null;
            }
            else if ((entityDefNames != null) && (entityDefNames.Count() > 0))
            {
                updatedDisabledEntityDefs = new HashSet<string>(Current?.DisabledEntityDefs.Union(entityDefNames));
            }
            else
            {
                updatedDisabledEntityDefs = Current?.DisabledEntityDefs;
            }
            return new AttributeModifiedContext(suppressOptions: (Current?.SuppressOptions ?? AttributedModifiedSuppressOptions.None) | suppressOptions, enable: Current?.Enabled, disabled: updatedDisabled, disabledEntityDefs: updatedDisabledEntityDefs);
        }
        /// <summary>
        /// Adds names that are forced to propagate past the notifier's restricted lists. Enabled is
        /// unioned with Current's set, and Disabled and DisabledEntityDefs are carried over.
        /// Suppress options are not carried over, so they reset to None.
        /// </summary>
        public static AttributeModifiedContext EnableRestrictedPropagation(params string[] attributeNames)
        {
            if (Current?.Enabled == null) 
            {
                return new AttributeModifiedContext(enable: new HashSet<string>(attributeNames), disabled: Current?.Disabled, disabledEntityDefs: Current?.DisabledEntityDefs);
            }
            return new AttributeModifiedContext(enable: new HashSet<string>(Current?.Enabled.Union(attributeNames)), disabled: Current?.Disabled, disabledEntityDefs: Current?.DisabledEntityDefs);
        }
    }
}
