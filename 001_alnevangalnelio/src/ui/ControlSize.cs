/*
 * Size of a control as an Auto flag plus height and width kept as strings, stored exactly as given
 * without parsing or unit checks.
 */
namespace alnevan.galnelio.ui
{
	public class ControlSize
	{
		private bool _auto;
		private string _height;
		private string _width;
		public bool Auto
		{
			get
			{
				return _auto;
			}
			set
			{
				_auto = value;
			}
		}
		public string Height
		{
			get
			{
				return _height;
			}
			set
			{
				_height = value;
			}
		}
		public string Width
		{
			get
			{
				return _width;
			}
			set
			{
				_width = value;
			}
		}

		/// <summary>
		/// Auto starts false and both dimensions null.
		/// </summary>
		public ControlSize() { }
	}
}
