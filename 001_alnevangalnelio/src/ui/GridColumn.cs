/*
 * Describes a grid column's label, minimum and maximum width, visibility mode, visibility
 * conditions, position and a multiple-currency flag. The copy constructor copies the scalar values
 * directly and builds new Conditional and Position instances for the nested objects. VisibleWhen
 * is created lazily when first read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.hub.condition;
using Newtonsoft.Json;
using alnevan.galnelio.condition;
using alnevan.galnelio.common;

namespace alnevan.galnelio.ui
{
    /// <summary>
    /// Defines the relationship to UIDefinition
    /// </summary>
    public class GridColumn
    {
        #region Private Members

        private String _label;
        /// <summary>
        /// Widths are stored as given; nothing here checks that MinWidth is at most MaxWidth or
        /// that either is positive.
        /// </summary>
        private long _minWidth;
        private long _maxWidth;
        private VisibilityMode _visibilityMode;
        private List<Conditional> _visibleWhen;
        private Position _position;
        private BooleanType _multipleCurrencyOnly;
        #endregion

        #region Public Properties
        /// <summary>
        /// May use tags to be replaced by Attribute data during the BuildFormatValues process.
        /// </summary>
        public String Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public long MinWidth
        {
            get { return _minWidth; }
            set { _minWidth = value; }
        }

        public long MaxWidth
        {
            get { return _maxWidth; }
            set { _maxWidth = value; }
        }

        public VisibilityMode VisibilityMode
        {
            get { return _visibilityMode; }
            set { _visibilityMode = value; }
        }

        /// <summary>
        /// Returns the backing list, creating an empty one when none is set, so conditions can be
        /// added without a null check.
        /// </summary>
        public List<Conditional> VisibleWhen
        {
            get
            {
                if (_visibleWhen == null)
                {
                    _visibleWhen = new List<Conditional>();
                }
                return _visibleWhen;
            }
            set { _visibleWhen = value; }
        }

        public Position Position
        {
            get { return _position; }
            set { _position = value; }
        }
        /// <summary>
        /// Exposed as IsMultipleCurrencyOnly although the backing field is named
        /// _multipleCurrencyOnly.
        /// </summary>
        public BooleanType IsMultipleCurrencyOnly
        {
            get { return _multipleCurrencyOnly; }
            set { _multipleCurrencyOnly = value; }
        }

        #endregion

        #region Constructors
        public GridColumn()
        {
        }

        public GridColumn(GridColumn gridColumn)
        {
            Label = gridColumn.Label;
            MinWidth = gridColumn.MinWidth;
            MaxWidth = gridColumn.MaxWidth;
            VisibilityMode = gridColumn.VisibilityMode;
            IsMultipleCurrencyOnly = gridColumn.IsMultipleCurrencyOnly;

            // Copies the conditions only when the source has any; reading the field avoids
            // creating an empty list on the source.
            if (gridColumn._visibleWhen?.Any() == true)
            {
                _visibleWhen = new List<Conditional>();

                foreach (Conditional conditional in gridColumn._visibleWhen)
                {
                    _visibleWhen.Add(new Conditional(conditional));
                }
            }         

            // Position stays null in the copy when the source has none; otherwise a new Position
            // is built from it.
            if (gridColumn.Position != null)
            {
                Position = new Position(gridColumn.Position);
            }
        }

        #endregion
    }
}
