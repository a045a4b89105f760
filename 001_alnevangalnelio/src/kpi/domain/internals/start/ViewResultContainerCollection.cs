/*
 * Typed collection of ViewResultContainer items. It is either created empty under a name or
 * wrapped around existing properties, and ViewResultContainer.Create wraps each item.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.kpi.domain.internals.start
{
    public class ViewResultContainerCollection : PropertiedCollection<ViewResultContainer>
    {
        public ViewResultContainerCollection(string name) : base(name, ViewResultContainer.Create) { }

        public ViewResultContainerCollection(PropertyCollection properties)
            : base(properties, ViewResultContainer.Create) { }
    }
}
