/*
 * Replaces Gemini's enum convention builder, so each enum property gets an EnumEditorViewModel
 * built from the property's own type.
 */
using System.ComponentModel;
using Gemini.Modules.Inspector.Conventions;
using Gemini.Modules.Inspector.Inspectors;

namespace alnevan.resourcebuilder.kBuilder.Inspectors
{
    public class EnumPropertyEditorBuilder : global::Gemini.Modules.Inspector.Conventions.EnumPropertyEditorBuilder
    {
        public override IEditor BuildEditor(PropertyDescriptor propertyDescriptor)
        {
            return new EnumEditorViewModel(propertyDescriptor.PropertyType);
        }
    }
}
