/*
 * Named top-level filter group; it adds Name to GroupFilterItem and passes its own class name
 * through the protected group constructor.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.reporting.filtering
{
    public sealed class Filter : GroupFilterItem
    {
        public Filter() : base(nameof(Filter))
        {
        }

        public Filter(PropertyCollection properties) : base(properties)
        {
        }

        public string Name() => Properties.String("Name");

        public Filter Name(string name)
        {
            Properties.String("Name", name);

            return this;
        }
    }
}
