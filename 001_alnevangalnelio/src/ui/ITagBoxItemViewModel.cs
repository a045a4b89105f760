/*
 * Defines a tag box item view model that raises property change events; EntityId is nullable and
 * Unbind is its only method.
 */
using System.ComponentModel;
namespace alnevan.galnelio.ui
{
	public interface ITagBoxItemViewModel : INotifyPropertyChanged
	{
		bool IsSearchVisible { get; set; }
		bool IsUnresolved { get; set; }
		string Value { get; }
		bool IsGroup { get; }
		string ToolTip { get; }

		void Unbind();

        long? EntityId { get; }
	}
}
