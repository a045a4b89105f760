using Caliburn.Micro;
using ICSharpCode.AvalonEdit;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Diff;
using System;
using System.Diagnostics;
using System.Linq;

namespace alnevan.resourcebuilder.kBuilder.Diff;

/// <summary>
/// Block of content that differs between two files
/// </summary>
[System.Diagnostics.DebuggerDisplay("{LeftStartLine}-{LeftEndLine}:{RightStartLine}-{RightEndLine}", Name = "{Type}")]
public sealed class DiffPart
{
    /// <summary>
    /// Initial line of the change for the first file
    /// </summary>
    public int LeftStartLine { get; init; }
    /// <summary>
    /// End line of the change for the first file
    /// </summary>
    public int LeftEndLine { get; init; }

    /// <summary>
    /// Initial line of the change for the second file
    /// </summary>
    public int RightStartLine { get; init; }
    /// <summary>
    /// End line of the change for the second file
    /// </summary>
    public int RightEndLine { get; init; }

    /// <summary>
    /// Number of lines the change spans in the first file, at least one
    /// </summary>
    public int LeftLineCount => Math.Max(LeftEndLine - LeftStartLine + 1, 1);

    /// <summary>
    /// Number of lines the change spans in the second file, at least one
    /// </summary>
    public int RightLineCount => Math.Max(RightEndLine - RightStartLine + 1, 1);

    /// <summary>
    /// Content within the diff
    /// </summary>
    public string Content { get; init; }

    /// <summary>
    /// What type of diff occurred
    /// </summary>
    public DiffType Type { get; init; }
}

/// <summary>
/// View model for a <see cref="DiffPart"/>
/// </summary>
public sealed class DiffPartLineViewModel : DiffLineViewModel
{
    private bool _isPaddedLine;
    private ChangeDirectionType _changeDirection;

    /// <summary>
    /// Indicates if a line is synthetic and added to match the dimensions of a <see cref="DiffPart"/>
    /// with a <see cref="OneWayDiff"/> or <see cref="TwoWayDiff"/> <see cref="DiffType"/>
    /// </summary>
    public bool IsPaddedLine 
    {
        get { return _isPaddedLine; }
        set
        {
            if (_isPaddedLine != value)
            {
                _isPaddedLine = value; 
                NotifyOfPropertyChange(nameof(IsPaddedLine));
            }
        }
    }

    /// <summary>
    /// The <see cref="ViewModel.Name"/>
    /// </summary>
    public override string Name
    {
        get { return "Diff Part Line"; }
        set { }
    }

    /// <summary>
    /// Part that produced the line
    /// </summary>
    public DiffPart Part { get; private set; }

    /// <summary>
    /// Which direction changes have gone
    /// </summary>
    public enum ChangeDirectionType
    {
        /// <summary>
        /// Left file changed, right file did not, synthetic padding lines were added to right file
        /// </summary>
        Left,
        /// <summary>
        /// Right file changed, left file did not, syntehtic padding lines were added to left file
        /// </summary>
        Right,
    }

    /// <summary>
    /// Which direction changes have gone
    /// </summary>
    public ChangeDirectionType ChangeDirection 
    { 
        get => _changeDirection;
        set
        {
            if (_changeDirection != value)
            {
                _changeDirection = value; 
                NotifyOfPropertyChange(nameof(ChangeDirection));
            }
        }
    }

    /// <summary>
    /// Initializes a new <see cref="DiffPartLineViewModel"/> instance
    /// </summary>
    /// <param name="part">source part</param>
    public DiffPartLineViewModel(DiffPart part)
    {
        // Part can only be set here, so every line stays tied to the part that produced it.
        Part = part;
    }
}
