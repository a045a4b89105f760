/*
 * Declares a bindable list-label field that takes all of its behaviour from PathExpressionField.
 * It only fixes the type name, which is used both by Type and by new instances.
 */
namespace alnevan.galnelio.hub.definition.visual;

using System.ComponentModel;
using alnevan.galnelio.property;

[Bindable(true)]
public class AppListLabel : PathExpressionField<AppListLabel>
{
    public override string Type => Names.AppListLabel;

    public AppListLabel() : base(Names.AppListLabel)
    {
    }

    public AppListLabel(PropertyCollection properties) : base(properties)
    {
    }

    private static class Names
    {
        public const string AppListLabel = nameof(AppListLabel);
    }
}
