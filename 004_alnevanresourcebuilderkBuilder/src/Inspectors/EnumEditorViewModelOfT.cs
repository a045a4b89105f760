using Gemini.Modules.Inspector.Inspectors;
using alnevan.resourcebuilder.kBuilder.Core.Documentation;
using System.Linq;
using System.Reflection;

namespace alnevan.resourcebuilder.kBuilder.Inspectors {
    /// <summary>
    /// Enum picker whose display names and descriptions come from documentation info, with a
    /// fallback to the standard display name.
    /// </summary>
    public class EnumEditorViewModel<TEnum> : Gemini.Modules.Inspector.Inspectors.EnumEditorViewModel<TEnum> {
        /// <summary>
        /// Gets a value indicating whether this instance has items visible in the combo box.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has items; otherwise, <c>false</c>.
        /// </value>
        public bool HasVisibleItems {
            get {
                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this combo box is loading items.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is loading; otherwise, <c>false</c>.
        /// </value>
        public bool IsLoading {
            get {
                return false;
            }
        }

        public EnumEditorViewModel() {
        }
        protected override EnumValueViewModel<TEnum> BuildEnumValue(TEnum enumValue) {
            // GetMember takes the value's name. A value that is not a declared member, such as a
            // flag combination, has no member, so First throws.
            DocumentationInfo documentation = Documentation.GetDocumentation(typeof(TEnum).GetMember(enumValue.ToString()).First());
            return new EnumValueViewModel<TEnum>() {
                Value = enumValue,
                DisplayName = !string.IsNullOrEmpty(documentation.Name) ? documentation.Name : DisplayNameHelper.GetDisplayName(enumValue as System.Enum),
                Description = documentation.Summary
            };
        }
    }
}
