/*
 * Return block of a flow item holding a Fields string; its default property collection is also
 * named Fields, while items store it under the Return key.
 */
namespace alnevan.galnelio.hub.definition.activity.flow
{
    using property;

    public class ItemReturn : Propertied
    {
        public string Fields()
        {
            return Properties.String("Fields");
        }

        public ItemReturn Fields(string fields)
        {
            Properties.String("Fields", fields);
            return this;
        }

        public ItemReturn() : base("Fields")
        {
        }

        public ItemReturn(PropertyCollection properties) : base(properties)
        {
        }
    }
}
