using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.resourcebuilder.kBuilder.Core.Dynamic
{
    /// <summary>
    /// A view model whose properties are read by name from its resource, and whose view may be a
    /// designer named by the resource's DesignerAttribute.
    /// </summary>
    public interface IDynamicViewModel
    {
        object GetPropertyValue(string name);

        void SetPropertyValue(string name, object value);

        DesignerAttribute GetDesigner();
    }

    /// <summary>
    /// A dynamic view model over a resource of type T.
    /// </summary>
    public interface IDynamicViewModel<T> : IViewModel
    {
        TValue GetPropertyValue<TValue>(string name);

        void SetPropertyValue(string name, object value);
    }
}
