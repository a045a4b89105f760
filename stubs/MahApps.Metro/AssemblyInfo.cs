// Stand-in for MahApps.Metro: maps its controls xmlns URI to the stand-in's namespace.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/controls", "MahApps.Metro.Controls")]
