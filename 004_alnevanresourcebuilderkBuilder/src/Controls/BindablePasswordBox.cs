/*
 * Puts a WPF PasswordBox inside a ContentControl and keeps it in step with the two-way bindable
 * Password dependency property. The box's text is converted to bytes with
 * CredentialManager.Protect, and bytes are turned back into text with Unprotect.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using alnevan.resourcebuilder.kBuilder.Core;

namespace alnevan.resourcebuilder.kBuilder.Controls;

/// <summary>
/// A PasswordBox whose password can be bound: Password holds it protected with CredentialManager,
/// so the clear text never reaches a view model.
/// </summary>
public class BindablePasswordBox : ContentControl
{
    public static readonly DependencyProperty PasswordProperty = DependencyProperty.Register(
        nameof(Password), typeof(byte[]), typeof(BindablePasswordBox),
        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnPasswordChanged));

    private readonly PasswordBox _passwordBox = new PasswordBox();
    /// <summary>
    /// Set while the inner box writes into Password, so that OnPasswordChanged does not push the
    /// same value back into the box, which would raise the box's PasswordChanged again.
    /// </summary>
    private bool _updating;

    public BindablePasswordBox()
    {
        Content = _passwordBox;
        _passwordBox.PasswordChanged += (s, e) =>
        {
            _updating = true;
            Password = CredentialManager.Protect(_passwordBox.Password);
            _updating = false;
            PasswordChanged?.Invoke(this, EventArgs.Empty);
        };
    }

    public event EventHandler PasswordChanged;

    public byte[] Password
    {
        get => (byte[])GetValue(PasswordProperty);
        set => SetValue(PasswordProperty, value);
    }

    private static void OnPasswordChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var box = (BindablePasswordBox)d;
        if (!box._updating)
        {
            // A value set from a binding or from code is unprotected into the box, and a null is
            // handed to Unprotect as it is.
            box._passwordBox.Password = CredentialManager.Unprotect((byte[])e.NewValue);
        }
    }
}
