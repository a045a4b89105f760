// Stand-in for Xceed.Wpf.Toolkit: maps the toolkit's xmlns URI to the stand-in's namespace.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]
