/*
 * Defines the tags visual, which carries no settings beyond the Tags type name used by its default
 * constructor.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual;

[Bindable(false)]
public class Tags : Visual<Tags>
{
    #region Names

    static class Names
    {
        // Type name
        public const string Tags = nameof(Tags);
    }
    #endregion

    public override string Type => Names.Tags;
    public Tags() : base(Names.Tags)
    {
    }

    public Tags(PropertyCollection properties) : base(properties)
    {
    }
}
