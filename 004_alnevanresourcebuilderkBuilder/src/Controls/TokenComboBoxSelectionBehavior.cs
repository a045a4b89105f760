/*
 * Lets a DevExpress ComboBoxEdit with tokens keep one token when IsSingleSelection is true.
 * OnAttached hooks EditValueChanging. The handler cancels any incoming list of two or more items,
 * then queues a write of a list holding only the last item.
 */
using DevExpress.Xpf.Editors;
using System.Linq;
using System.Windows;
using System.Windows.Interactivity;

namespace alnevan.resourcebuilder.kBuilder.Controls;

/// <summary>
/// Provides single selection behavior for DevExpress ComboBoxEdit with tokens.
/// When IsSingleSelection is true, only the last selected token is kept.
/// </summary>
public sealed class TokenComboBoxSelectionBehavior : Behavior<ComboBoxEdit>
{
    public static readonly DependencyProperty IsSingleSelectionProperty =
        DependencyProperty.Register(
            nameof(IsSingleSelection),
            typeof(bool),
            typeof(TokenComboBoxSelectionBehavior),
            new PropertyMetadata(false));

    public bool IsSingleSelection
    {
        get => (bool)GetValue(IsSingleSelectionProperty);
        set => SetValue(IsSingleSelectionProperty, value);
    }

    protected override void OnAttached()
    {
        if (AssociatedObject is not null)
        {
            AssociatedObject.EditValueChanging += OnEditValueChanging;
        }

        base.OnAttached();
    }

    protected override void OnDetaching()
    {
        if (AssociatedObject is not null)
        {
            AssociatedObject.EditValueChanging -= OnEditValueChanging;
        }

        base.OnDetaching();
    }

    private void OnEditValueChanging(object sender, EditValueChangingEventArgs e)
    {
        if (!IsSingleSelection)
        {
            return;
        }

        // Only a List<object> with two or more items is trimmed, and null, a single item or any
        // other value type passes unchanged. The queued one-item write raises this event again but
        // returns here, so it cannot loop.
        if (e.NewValue is not System.Collections.Generic.List<object> selectedItems || selectedItems.Count <= 1)
        {
            return;
        }

        e.IsCancel = true;
        e.Handled = true;

        var lastItem = selectedItems.Last();
        // The write is deferred to run after the cancelled change has finished. Example: with A
        // selected, picking C proposes [A, C], which is cancelled, and then [C] is assigned.
        Dispatcher.BeginInvoke(() =>
        {
            ((ComboBoxEdit)sender).EditValue = new System.Collections.Generic.List<object> { lastItem };
        });
    }
}
