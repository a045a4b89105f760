// Stand-in for Caliburn.Micro's non-generic IHandle marker (WPF-era API) that kBuilder's handlers name.
namespace Caliburn.Micro
{
    /// <summary>
    /// Stand-in for Caliburn.Micro's non-generic handler marker, which kBuilder's handlers still
    /// name; the served core's IHandle&lt;T&gt; carries the handling.
    /// </summary>
    public interface IHandle
    {
    }
}
