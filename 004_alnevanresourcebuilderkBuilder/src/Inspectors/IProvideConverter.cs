using System.Windows.Data;

namespace alnevan.resourcebuilder.kBuilder.Inspectors
{
    /// <summary>
    /// An editor that hands its value converter to the bindings of its view.
    /// </summary>
    public interface IProvideConverter
    {
        IValueConverter Converter { get; }
    }
}
