/*
 * A property-backed collection of MenuRequest items. The static factory builds each item as a
 * MenuRequest around its own property collection.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.ui
{
	public class MenuRequests : PropertiedCollection<MenuRequest>
	{
		public MenuRequests( string name ) : base( name, createMenuRequest ) 
		{
		}

		public MenuRequests( PropertyCollection properties ) : base( properties, createMenuRequest ) 
		{
		}

		private static MenuRequest createMenuRequest( PropertyCollection properties )
		{
			return new MenuRequest( properties );
		}
	}
}
