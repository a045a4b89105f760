// Stand-in for Caliburn.Micro's WPF part: maps its xmlns URIs to the stand-in's namespace.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://www.caliburnproject.org", "Caliburn.Micro")]
[assembly: XmlnsDefinition("http://caliburnmicro.com", "Caliburn.Micro")]
