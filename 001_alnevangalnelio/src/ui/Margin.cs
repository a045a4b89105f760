/*
 * Four double edge values, with a default constructor that leaves all four at zero, a value
 * constructor and a copy constructor.
 */
namespace alnevan.galnelio.ui
{
	public class Margin
	{
		private double _bottom;
		private double _left;
		private double _right;
		private double _top;

		public double Bottom
		{
			get
			{
				return _bottom;
			}

			set
			{
				_bottom = value;
			}
		}

		public double Left
		{
			get
			{
				return _left;
			}

			set
			{
				_left = value;
			}
		}

		public double Right
		{
			get
			{
				return _right;
			}

			set
			{
				_right = value;
			}
		}

		public double Top
		{
			get
			{
				return _top;
			}

			set
			{
				_top = value;
			}
		}

		public Margin()
		{
		}

		/// <summary>
		/// Arguments go left, top, right, bottom, which is not the field order. For example, new
		/// Margin(1, 2, 3, 4) sets Top to 2 and Bottom to 4.
		/// </summary>
		public Margin( double left, double top, double right, double bottom )
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}

		public Margin( Margin margin )
		{
			Bottom = margin.Bottom;
			Left = margin.Left;
			Right = margin.Right;
			Top = margin.Top;
		}
	}
}
