using alnevan.resourcebuilder.kBuilder.Core;

namespace alnevan.resourcebuilder.kBuilder.Diff;

/// <summary>
/// Line in a diff grid
/// </summary>
[System.Diagnostics.DebuggerDisplay("{Line}:{Text}")]
public class DiffLineViewModel : ViewModel
{
    private int _line;
    private int _virtualLine;
    private string _text;

    /// <summary>
    /// The <see cref="ViewModel.Name"/>
    /// </summary>
    public override string Name
    {
        // The name is fixed and the setter ignores writes, so every instance reports the same
        // name.
        get { return "Diff Line"; }
        set {  }
    }

    /// <summary>
    /// The <see cref="ViewModel.IsDirty"/>
    /// </summary>
    public override bool IsDirty { get => false; set {  } }

    /// <summary>
    /// The real line number in the file
    /// </summary>
    public int Line 
    {
        get { return _line; } 
        set 
        {
            // Change notification fires only when the value really changes, which avoids extra UI
            // refreshes. Text and VirtualLine follow the same rule.
            if (_line != value)
            {
                _line = value;
                NotifyOfPropertyChange(nameof(Line));
            }   
        }
    }

    /// <summary>
    /// The apparent line number to the user, which may deviate from the real line number
    /// due to added rows for diff
    /// </summary>
    public int VirtualLine 
    {
        get { return _virtualLine; } 
        set
        {
            if (_virtualLine != value)
            {
                _virtualLine = value;
                NotifyOfPropertyChange(nameof(VirtualLine));
            }
        }
    }

    /// <summary>
    /// Line text
    /// </summary>
    public string Text
    {
        get { return _text; }
        set 
        { 
            if (_text != value)
            {
                _text = value;
                NotifyOfPropertyChange(nameof(Text));
            }
        }
    }
}
