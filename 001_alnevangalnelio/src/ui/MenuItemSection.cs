/*
 * A plain holder for a section's name and label, with no behavior beyond get and set.
 */
namespace alnevan.galnelio.ui
{ 
	public class MenuItemSection
	{
		private string _name;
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
		
		private string _label;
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

		public MenuItemSection()
		{}
	}
}
