// Stand-in for EO.WebBrowser: maps EO's WPF xmlns URI to the stand-in's namespace.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.essentialobjects.com/wpf/", "EO.WebBrowser")]
