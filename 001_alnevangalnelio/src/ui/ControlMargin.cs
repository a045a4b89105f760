/*
 * Four independent edge distances held as doubles; nothing here limits them to non-negative or
 * finite values.
 */
namespace alnevan.galnelio.ui
{
	public class ControlMargin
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

		/// <summary>
		/// All four edges start at 0.
		/// </summary>
		public ControlMargin() { }
	}
}
