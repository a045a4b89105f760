/*
 * Plain holder for a control's name, label and description, with a copy constructor that takes all
 * three strings from another instance.
 */
namespace alnevan.galnelio.ui
{
	public class ControlId
	{
		private string _description;
		private string _label;
		private string _name;
		public string Description
		{
			get
			{
				return _description;
			}
			set
			{
				_description = value;
			}
		}

		public string Label
		{
			get
			{
				return _label;
			}
			set
			{
				_label = value;
			}
		}
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}

		public ControlId() { }
		/// <summary>
		/// Throws NullReferenceException if controlId is null; strings are immutable, so sharing
		/// them leaves the copy independent of its source.
		/// </summary>
		public ControlId(ControlId controlId)
		{
			Description = controlId.Description;
			Label = controlId.Label;
			Name = controlId.Name;
		}
	}
}
