/*
 * Settings for one step of a step panel: four BooleanType switches for previous, next, cancel and
 * done, plus a list of navigation menu items. Both constructors start with an empty
 * NavigationMenuItems list. The copy constructor copies the four switches and clones each menu
 * item through MenuItem's copy constructor, so edits to the copy's menu do not reach the source.
 */
using System.Collections.Generic;
using alnevan.galnelio.common;

namespace alnevan.galnelio.ui
{
    public class StepPanelItemSettings: ControlSettings
    {
        #region Constructor

        public StepPanelItemSettings()
        {
            NavigationMenuItems = new List<MenuItem>();
        }

        public StepPanelItemSettings(StepPanelItemSettings stepPanelItemSettings)
        {
            // The list is created before the null check below, so the copy never has a null list,
            // even when the source's list is null.
            NavigationMenuItems = new List<MenuItem>();
            this.AllowPrevious = stepPanelItemSettings.AllowPrevious;
            this.AllowNext = stepPanelItemSettings.AllowNext;
            this.AllowCancel = stepPanelItemSettings.AllowCancel;
            this.AllowDone = stepPanelItemSettings.AllowDone;
            if (stepPanelItemSettings.NavigationMenuItems != null)
            {
                foreach (MenuItem mIem in stepPanelItemSettings.NavigationMenuItems)
                {
                    NavigationMenuItems.Add(new MenuItem(mIem));
                }
            }
        }

        #endregion

        #region Properties

        public BooleanType AllowPrevious
        {
            get { return _allowPrevious; }
            set { _allowPrevious = value; }
        }

        public BooleanType AllowNext
        {
            get { return _allowNext; }
            set { _allowNext = value; }
        }

        public BooleanType AllowCancel
        {
            get { return _allowCancel; }
            set { _allowCancel = value; }
        }

        public BooleanType AllowDone
        {
            get { return _allowDone; }
            set { _allowDone = value; }
        }

        /// <summary>
        /// The setter accepts null, and assigning null here drops the non-null list that both
        /// constructors guarantee.
        /// </summary>
        public List<MenuItem> NavigationMenuItems
        {
            get { return _navigationMenuItems; }
            set { _navigationMenuItems = value; }
        }
        #endregion

        #region Private Fields
        private BooleanType _allowPrevious;
        private BooleanType _allowNext;
        private BooleanType _allowCancel;
        private BooleanType _allowDone;
        private List<MenuItem> _navigationMenuItems;

        #endregion
    }
}
