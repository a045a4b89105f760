/*
 * Enum editor that labels each value from its documentation, and falls back to the base labels for
 * members that have none.
 */
using System.Linq;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.resourcebuilder.kBuilder.Core.Documentation;
using Enum = System.Enum;

namespace alnevan.resourcebuilder.kBuilder.Inspectors
{
    public class EnumEditorViewModel : global::Gemini.Modules.Inspector.Inspectors.EnumEditorViewModel
    {
        public bool HasVisibleItems => true;

        public bool IsLoading => false;

        public EnumEditorViewModel(System.Type enumType) : base(enumType)
        {
        }

        protected override EnumValueViewModel BuildEnumValue(Enum enumValue)
        {
            // Looks up the enum member by the value's name. A documented member gets its
            // documented name, or the display-name helper's text when that name is empty, and its
            // summary as the description.
            var documentation = Documentation.GetDocumentation(enumValue.GetType().GetMember(enumValue.ToString()).First());
            if (documentation == DocumentationInfo.Empty)
            {
                return base.BuildEnumValue(enumValue);
            }

            return new EnumValueViewModel()
            {
                Value = enumValue,
                DisplayName = (!string.IsNullOrEmpty(documentation.Name)) ? documentation.Name : DisplayNameHelper.GetDisplayName(enumValue),
                Description = documentation.Summary
            };
        }
    }
}
