/*
 * Ties one source object to one DynamicPropertyInfo, and reads and writes by invoking that info's
 * getter and setter directly on the source.
 */
namespace alnevan.resourcebuilder.kBuilder.Core.Dynamic
{
    public class DynamicPropertyValue : PropertyValue
    {
        public override string Name => _info.Name;

        private object _source;
        private DynamicPropertyInfo _info;

        public DynamicPropertyValue(object source, DynamicPropertyInfo info)
        {
            _source = source;
            _info = info;
        }

        protected override object GetValue()
        {
            // Invokes the getter even for properties whose DynamicPropertyInfo.GetValue would
            // route through IDynamicViewModel.
            return _info.Getter.Invoke(_source, null);
        }

        protected override void SetValue(object value)
        {
            _info.Setter.Invoke(_source, new[] { value });
        }
    }
}
