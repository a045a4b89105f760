/*
 * Abstract base that each settings class shown here derives from, exposing PropertyChanged.
 */
using System.ComponentModel;

namespace alnevan.galnelio.ui
{
	public abstract class ControlSettings : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected ControlSettings() { }
	}
}
