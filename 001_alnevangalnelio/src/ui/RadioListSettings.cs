/*
 * Holds the option list and orientation for a radio list control. The copy constructor builds a
 * new list and wraps each source option in a new ListItemOption, so adding or removing options on
 * the copy leaves the source list alone.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.ui
{
    public class RadioListSettings: ControlSettings
    {
        #region Constructor

        public RadioListSettings()
        {
            Options = new List<ListItemOption>();
        }

        public RadioListSettings(RadioListSettings radioSettings)
        {
            Options = new List<ListItemOption>();
            // There is no null check here, so the source must have a non-null Options list.
            foreach (ListItemOption option in radioSettings.Options)
            {
                ListItemOption popt = new ListItemOption( option );
                Options.Add( popt );
            }
            this.Orientation = radioSettings.Orientation;
        }

        #endregion

         #region Properties
        public List<ListItemOption> Options
        {
            get { return _options; }
            set { _options = value; }
        }

        public Orientation Orientation
        {
            get { return _orientation; }
            set { _orientation = value; }
        }
        #endregion

        #region Fields
        private List<ListItemOption> _options;
        private Orientation          _orientation;

        #endregion
    }
}
