/*
 * Holds a widget's grid placement as column, row and their spans. Getters read 0 for a missing
 * column or row and 1 for a missing span. Setters store null for any value at or below that
 * default, so only non-default values are written; e.g. Column(-3) stores null and Column() then
 * reads 0.
 */
using alnevan.galnelio.hub.definition.dashboard.widget;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.dashboard
{
	public class Position : Propertied
	{
		public Position () : base ("Position") { }
		public Position (PropertyCollection properties) : base (properties) { }

	    public int Column ()
	    {
	        return Properties.IntOrDefault ("Column", 0).Value;
	    }

	    public Position Column (int column)
	    {
	        // Zero or negative columns collapse to null, so they read back as the default 0.
	        Properties.Int("Column", column > 0 ? column : (int?)null);

            return this;
	    }

	    public int ColumnSpan ()
	    {
	        return Properties.IntOrDefault ("ColumnSpan", 1).Value;
	    }

	    public Position ColumnSpan (int columnSpan)
	    {
	        // A span of 1 or less is stored as null, which reads back as 1.
	        Properties.Int("ColumnSpan", columnSpan > 1 ? columnSpan : (int?)null);

            return this;
	    }

	    public int Row ()
	    {
	        return Properties.IntOrDefault ("Row", 0).Value;
	    }

	    public Position Row (int? row)
	    {
            // A null row stays null, because `null <= 0` is false for nullable ints and `row`
            // itself is then stored.
            Properties.Int ("Row", 
                row <= 0 ? (int?) null : row);

	        return this;
	    }

	    public int RowSpan ()
	    {
	        return Properties.IntOrDefault ("RowSpan", 1).Value;
	    }

	    public Position RowSpan (int rowSpan)
	    {
	        Properties.Int("RowSpan", rowSpan > 1 ? rowSpan : (int?)null);
            
	        return this;
	    }
	}
}
