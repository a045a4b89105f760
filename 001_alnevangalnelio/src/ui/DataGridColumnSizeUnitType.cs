namespace alnevan.galnelio.ui
{
    /// <summary>
    /// Describes the unit types available for grid columns
    /// </summary>
    public enum DataGridColumnSizeUnitType
    {
        /// <summary>
        /// The width is not explicitly defined. Therefore, the column is sized to fit the largest cell in the column (including the header cell, if visible). An explicitly defined Width is always greater than or equal to the value at the MinWidth ironment property, which will be 20 by default
        /// </summary>
        Auto,

        /// <summary>
        /// Measured in pixels
        /// </summary>
        Pixel,

        /// <summary>
        /// Sizes the column to fit the content of all visible cells in the column
        /// </summary>
        SizeToCells,

        /// <summary>
        /// Sizes the column to fit the content of the header cell
        /// </summary>
        SizeToHeader,

        /// <summary>
        /// Distributes remaining space equally based on number of star-sized columns
        /// </summary>
        Star,
    }
}
