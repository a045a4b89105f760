/*
 * Layout placement data: absolute coordinates, grid row and column with spans, alignments, a
 * Margin and a Size. Both constructors leave Margin and Size non-null. The copy constructor builds
 * new Margin and Size instances instead of sharing the source's.
 */
namespace alnevan.galnelio.ui
{
	public class Position
	{
		private int _absoluteX;
		private int _absoluteY;
		private int _column;
		private int _columnSpan;
		private Margin _margin;
		private int _row;
		private int _rowSpan;
		private HorizontalAlignment _horizontalAlignment;
		private VerticalAlignment _verticalAlignment;
		private Size _size;

		public int AbsoluteX
		{
			get { return _absoluteX; }
			set { _absoluteX = value; }
		}

		public int AbsoluteY
		{
			get { return _absoluteY; }
			set { _absoluteY = value; }
		}

		public int Column
		{
			get { return _column; }
			set { _column = value; }
		}

		public int ColumnSpan
		{
			get { return _columnSpan; }
			set { _columnSpan = value; }
		}

		public Margin Margin
		{
			get { return _margin; }
			set { _margin = value; }
		}

		public int Row
		{
			get { return _row; }
			set { _row = value; }
		}

		public int RowSpan
		{
			get { return _rowSpan; }
			set { _rowSpan = value; }
		}

		public HorizontalAlignment HorizontalAlignment
		{
			get { return _horizontalAlignment; }
			set { _horizontalAlignment = value; }
		}

		public VerticalAlignment VerticalAlignment
		{
			get { return _verticalAlignment; }
			set { _verticalAlignment = value; }
		}

		public Size Size
		{
			get { return _size; }
			set { _size = value; }
		}

		/// <summary>
		/// Coordinates, rows, columns and spans all start at 0, including ColumnSpan and RowSpan.
		/// </summary>
		public Position()
		{
			Margin = new Margin();
			Size = new Size();
		}

		public Position( Position position )
		{
			AbsoluteX = position.AbsoluteX;
			AbsoluteY = position.AbsoluteY;
			Column = position.Column;
			ColumnSpan = position.ColumnSpan;
			Row = position.Row;
			RowSpan = position.RowSpan;
			HorizontalAlignment = position.HorizontalAlignment;
			VerticalAlignment = position.VerticalAlignment;

			// A null Margin or Size on the source becomes a fresh default object. For example,
			// copying a Position whose Margin was set to null yields a Margin with all four edges
			// at 0.
			if( position.Margin != null )
			{
				this.Margin = new Margin( position.Margin );
			}
			else
			{
				Margin = new Margin();
			}
			if( position.Size != null )
			{
				this.Size = new Size( position.Size );
			}
			else
			{
				Size = new Size();
			}
		}
	}
}
