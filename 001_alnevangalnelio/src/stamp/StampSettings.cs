/*
 * Holds whether a stamp shows its text; this is on by default, and the copy constructor carries it
 * over.
 */
using alnevan.galnelio.ui;

namespace alnevan.galnelio.stamp
{
  public class StampSettings : ControlSettings
  {

    private bool _showText;
    public bool ShowText { get { return _showText; } set { _showText = value; } }

    public StampSettings()
      : base()
    {
      ShowText = true;
    }
  
    public StampSettings(StampSettings settings)
      : base()
    {
      ShowText = settings.ShowText;
    }
  }
}
