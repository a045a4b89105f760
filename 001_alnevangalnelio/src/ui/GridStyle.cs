/*
 * Describes a grid style by font style name, font size and a list of enabling conditions; both
 * constructors start with a new condition list.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.condition;
using alnevan.galnelio.hub.condition;
using Newtonsoft.Json;

namespace alnevan.galnelio.ui
{
    public class GridStyle
    {
        #region Private Members
        private String _fontStyle;
        private Double _fontSize;
        private List<Conditional> _enabledWhen;
        #endregion

        #region Constructors
        public GridStyle()
        {
            EnabledWhen = new List<Conditional>();
        }

        public GridStyle(GridStyle gridStyle)
        {
            FontStyle = gridStyle.FontStyle;
            FontSize = gridStyle.FontSize;
 
            // The copy gets its own new list and a new Conditional per source condition, so adding
            // to one style's conditions leaves the other unchanged.
            EnabledWhen = new List<Conditional>();

            foreach (var conditional in gridStyle.EnabledWhen)
            {
                EnabledWhen.Add(new Conditional(conditional));
            }
        }

        public String FontStyle
        {
            get { return _fontStyle; }
            set { _fontStyle = value; }
        }

        public Double FontSize
        {
            get { return _fontSize; }
            set { _fontSize = value; }
        }

        /// <summary>
        /// No lazy creation here: the list is set in the constructors and can be replaced,
        /// including with null, through the setter.
        /// </summary>
        public List<Conditional> EnabledWhen
        {
            get { return _enabledWhen; }
            set { _enabledWhen = value; }
        }
        #endregion
    }
}
