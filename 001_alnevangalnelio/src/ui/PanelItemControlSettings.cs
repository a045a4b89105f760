/*
 * Control settings holding a list of selected controls. A copy rebuilds that list from new Control
 * instances.
 */
using alnevan.galnelio.utility;
using System.Collections.Generic;

namespace alnevan.galnelio.ui
{ 
	public class PanelItemControlSettings : ControlSettings
	{
		private List<Control> _selectedControls;
		public List<Control> SelectedControls
		{
			get { return _selectedControls; }
			set { _selectedControls = value; }
		}

		public PanelItemControlSettings()
		{
			SelectedControls = new List<Control>();
		}
		public PanelItemControlSettings( PanelItemControlSettings PanelItemControlSettings )
		{
			// The list is non-null after copying. A null source list gives an empty list, and each
			// control is rebuilt through Control's copy constructor.
			SelectedControls = new List<Control>();
			if( PanelItemControlSettings.SelectedControls != null )
			{
				foreach( Control control in PanelItemControlSettings.SelectedControls )
				{
					this.SelectedControls.Add( new Control( control ) );
				}
			}
		}
	}
}
