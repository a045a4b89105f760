using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Controls;

/// <summary>
/// A GridView whose columns fit their content again each time an item is shown.
/// </summary>
public class CustomSharpGridView : GridView
{
    protected override void PrepareItem(ListViewItem item)
    {
        base.PrepareItem(item);
        foreach (var column in Columns)
        {
            column.Width = 0;
            column.Width = double.NaN;
        }
    }
}
