/*
 * Holds the rows, as plain strings, and the columns of a grid control, both created lazily on
 * first read. The copy constructor copies the row strings into a new list and builds a new
 * GridColumn for each column.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.common;
using Newtonsoft.Json;

namespace alnevan.galnelio.ui
{
    /// <summary>
    /// Represents a layout within the GenericEditor User Interface
    /// </summary>
    public class GridControlSettings : ControlSettings
    {
        
        #region Private Members
        private List<string> _rows;
        private List<GridColumn> _columns;
        #endregion

        #region Public Properties

        public List<string> Rows
        {
            get
            {
                if (_rows == null)
                {
                    _rows = new List<string>();
                }
                return _rows;
            }
            set { _rows = value; }
        }

        public List<GridColumn> Columns
        {
            get
            {
                if (_columns == null)
                {
                    _columns = new List<GridColumn>();
                }
                return _columns;
            }
            set { _columns = value; }
        }
        #endregion

        #region Constructors
        public GridControlSettings()
        {
        }

        public GridControlSettings(GridControlSettings gridControlSettings)
        {
            // Reads the fields rather than the properties so a null or empty source list leaves
            // this copy's list null instead of allocating one; the getters create it later.
            if (gridControlSettings._rows?.Any() == true)
            {
                _rows = new List<string>();

                // String elements are copied as references, which is enough because strings are
                // immutable.
                foreach (var s in gridControlSettings._rows)
                {
                    _rows.Add(s);
                }
            }

            if (gridControlSettings._columns?.Any() == true)
            {
                _columns = new List<GridColumn>();

                foreach (var c in gridControlSettings._columns)
                {
                    _columns.Add(new GridColumn(c));
                }
            }

        }
        #endregion
    }
}
