/*
 * Holds a label, a column span and a visibility mode for a group of grid columns; the copy
 * constructor copies all three values directly.
 */
using System;
using Newtonsoft.Json;

namespace alnevan.galnelio.ui
{
    /// <summary>
    /// Defines the relationship to UIDefinition
    /// </summary>
    public class GridColumnGroup
    {
        #region Private Members

        private String _label;
        /// <summary>
        /// ColumnSpan is an Int32 with no range check, so zero or negative spans are stored as
        /// given.
        /// </summary>
        private Int32 _columnSpan;
        private VisibilityMode _visibilityMode;
        #endregion

        #region Public Properties
        /// <summary>
        /// Un-used value
        /// </summary>
        public String Label
        {
            get { return _label; }
            set { _label = value; }
        }

        /// <summary>
        /// Un-used value
        /// </summary>
        public Int32 ColumnSpan
        {
            get { return _columnSpan; }
            set { _columnSpan = value; }
        }

        /// <summary>
        /// Really determines the column's editable look/feel
        /// </summary>
        public VisibilityMode VisibilityMode
        {
            get { return _visibilityMode; }
            set { _visibilityMode = value; }
        }
        #endregion

        #region Constructors
        public GridColumnGroup()
        {
        }

        /// <summary>
        /// Each field is a string, an Int32 or a VisibilityMode value, copied by plain assignment
        /// with no nested objects to rebuild.
        /// </summary>
        public GridColumnGroup(GridColumnGroup gridColumnGroup)
        {
            Label = gridColumnGroup.Label;
            ColumnSpan = gridColumnGroup.ColumnSpan;
            VisibilityMode = gridColumnGroup.VisibilityMode;
        }

        #endregion
    }
}
