/*
 * Control settings with a single select-all flag, and a copy constructor that carries that flag
 * over.
 */
namespace alnevan.galnelio.ui
{ 
	public class MultiSelectorControlSettings : ControlSettings
	{
		private bool _enableSelectAll;
		public bool EnableSelectAll
		{
			get { return _enableSelectAll; }
			set { _enableSelectAll = value; }
		}

		public MultiSelectorControlSettings()
		{ }
		public MultiSelectorControlSettings( MultiSelectorControlSettings multiSelectorControlSettings )
		{
			EnableSelectAll = multiSelectorControlSettings.EnableSelectAll;
		}
	}
}
