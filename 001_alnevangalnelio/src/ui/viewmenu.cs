using System;

namespace alnevan.galnelio.ui
{
    /// <summary>
    /// Pairs a name with a menu; the copy constructor takes the name and, when present, a new copy
    /// of the menu.
    /// </summary>
    public class ViewMenu
    {
        #region fields

        private String _name;
        private Menu _menu;

        #endregion

        #region properties

        public String Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public Menu Menu
        {
            get { return _menu; }
            set { _menu = value; }
        }
        #endregion

        #region constructor

        public ViewMenu()
        {
        }

        public ViewMenu(ViewMenu viewMenu)
        {
            Name = viewMenu.Name;
            // Menu stays null in the copy when the source has none; otherwise it is rebuilt
            // through the Menu copy constructor, so the two menus are separate objects.
            if (viewMenu.Menu != null)
            {
                Menu = new Menu(viewMenu.Menu);
            }
        }
        #endregion
    }
}
