/*
 * Declares a combo-box field that adds nothing to Field beyond being created under the name
 * ComboBox.
 */
namespace alnevan.galnelio.hub.definition.visual;

using alnevan.galnelio.property;

public class ComboBox : Field<ComboBox>
{
    public ComboBox() : base("ComboBox")
    {
    }

    public ComboBox(PropertyCollection properties) : base(properties)
    {
    }
}
