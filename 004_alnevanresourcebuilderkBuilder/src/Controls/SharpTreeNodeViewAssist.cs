/*
 * Defines an attached property, Content, that lets any DependencyObject carry an arbitrary object
 * value, read and written through GetContent and SetContent.
 */
using System.Windows;
namespace alnevan.resourcebuilder.kBuilder.Controls;

public static class SharpTreeNodeViewAssist
{
	public static readonly DependencyProperty ContentProperty = DependencyProperty.RegisterAttached("Content", typeof(object), typeof(SharpTreeNodeViewAssist));

	public static object GetContent(DependencyObject element)
	{
		return element.GetValue(ContentProperty);
	}

	public static void SetContent(DependencyObject element, object value)
	{
		element.SetValue(ContentProperty, value);
	}
}
