/*
 * Values ReadObject's initializer returns beside the filled simple, complex and child entries.
 */
namespace alnevan.galnelio.property
{
    public class PropertiedCollectionInitValues
    {
        public string PropertyName { get; set; }
        public string RawValue { get; set; }
        public string RawPropertyName { get; set; }
    }
}
