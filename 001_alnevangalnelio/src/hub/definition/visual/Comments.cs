/*
 * Defines a bindable comments field whose one setting is a sort direction, defaulting to
 * SortDirection.Default when unset.
 */
namespace alnevan.galnelio.hub.definition.visual;

using System.ComponentModel;
using alnevan.galnelio.hub.query.sort;
using alnevan.galnelio.property;

[Bindable(true)]
public class Comments : Field<Comments>
{
    /// <summary>
    /// Created under the Comments name, which matches Type.
    /// </summary>
    public Comments() : base(Names.Comments)
    {
    }

    public Comments(PropertyCollection properties) : base(properties)
    {
    }

    [Bindable(true)]
    public SortDirection SortDirection()
    {
        // Fully qualified because, inside this class, SortDirection names the method, and the
        // method hides the enum type.
        return Properties.EnumOrDefault(Names.SortDirection, alnevan.galnelio.hub.query.sort.SortDirection.Default);
    }

    public Comments SortDirection(SortDirection sortDirection)
    {
        Properties.Enum(Names.SortDirection, sortDirection);

        return this;
    }

    public override string Type => nameof(Comments);

    private static class Names
    {
        public const string Comments = nameof(Comments);
        public const string SortDirection = nameof(SortDirection);
    }
}
