/*
 * Wraps one value of type T as a view model for a collection editor and hands it out through
 * IValueProvider. Its Name is built from the value, so setting a different Value raises change
 * notifications for both Value and Name.
 */
using System.ComponentModel;
using alnevan.resourcebuilder.kBuilder.Core;

namespace alnevan.resourcebuilder.kBuilder.Shell
{
	public sealed class CollectionEditorItemViewModel<T> : ViewModel, IValueProvider
	{
		private T _value;
		
		[Browsable(false)]
		public override string Name 
		{
			get
			{
				// A null value, or an enum value that matches no declared member (such as a cast
				// integer), both display as "No value".
				if (Value == null || (typeof(T).IsEnum && !typeof(T).IsEnumDefined(Value)))
					return "No value";

				return Value.ToString();
			}

			set
			{
			}
		}

		public T Value
		{
			get => _value;
			set
			{
				if (_value == null || !_value.Equals(value))
				{
					_value = value;
					NotifyOfPropertyChange(nameof(Value));
					NotifyOfPropertyChange(nameof(Name));
				}
			}
		}

		public CollectionEditorItemViewModel()
		{
		}

		public CollectionEditorItemViewModel(T value)
		{
			Value = value;
		}

		object IValueProvider.GetValue()
		{
			return Value;
		}
	}
}
