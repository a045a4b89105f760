// Stand-in for MahApps.Metro.IconPacks: maps its xmlns URI to the stand-in's namespace.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/iconpacks", "MahApps.Metro.IconPacks")]
