/*
 * Code-behind for the parameters prompt view that stops its label and value grid columns from
 * being dragged narrower than their headers' minimum width, by clamping the column width on every
 * drag step of either header.
 */
namespace alnevan.resourcebuilder.kBuilder.Project.App.Report;

/// <summary>
/// Interaction logic for ParametersPromptView.xaml
/// </summary>
public partial class ParametersPromptView
{
    public ParametersPromptView()
    {
        InitializeComponent();

        // Passing true lets the handler run even if an earlier handler already marked the drag
        // event handled.
        LabelHeader.AddHandler(System.Windows.Controls.Primitives.Thumb.DragDeltaEvent, new System.Windows.Controls.Primitives.DragDeltaEventHandler(GridView_DragDelta), true);
        ValueHeader.AddHandler(System.Windows.Controls.Primitives.Thumb.DragDeltaEvent, new System.Windows.Controls.Primitives.DragDeltaEventHandler(GridView_DragDelta), true);
    }


    private void GridView_DragDelta(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs e)
    {
        if (e.OriginalSource is not System.Windows.Controls.Primitives.Thumb thumb) return;
        if (thumb.TemplatedParent is not System.Windows.Controls.GridViewColumnHeader header) return;
        if (header.Column.ActualWidth < header.MinWidth)
        {
            header.Column.Width = header.MinWidth;
        }
    }
}
