/*
 * Abstract base for a named value whose Value property reads and writes through GetValue and
 * SetValue.
 */
namespace alnevan.resourcebuilder.kBuilder.Core.Dynamic
{
	public abstract class PropertyValue
	{
		public abstract string Name { get; }

		protected abstract object GetValue();

		protected abstract void SetValue(object value);

		public object Value
		{
			get => GetValue();
			set => SetValue(value);
		}
	}
}
