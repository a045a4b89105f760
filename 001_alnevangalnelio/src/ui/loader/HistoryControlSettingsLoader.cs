/*
 * Reads and writes HistoryControlSettings, which has the single boolean ShowViewHistory, on the
 * HistorySettings element. The same name fills both constructor arguments, and the base
 * implementation is not called.
 */
using System.Xml.Linq;

using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader;

public class HistoryControlSettingsLoader : LoaderBase<HistoryControlSettings>
{
    /// <summary>
    /// HistoryControlSettingsLoader constructor.
    /// </summary>
    public HistoryControlSettingsLoader() : base(HistoryControlSettingsXml.HistorySettings, HistoryControlSettingsXml.HistorySettings) { }

    protected override void createFromXml(XElement historyControlSettingsXml, HistoryControlSettings historyControlSettings)
    {
        historyControlSettings.ShowViewHistory  = historyControlSettingsXml.GetBool("ShowViewHistory");
    }

    protected override void createXml(HistoryControlSettings historyControlSettings, XElement historyControlSettingsXml)
    {
        // false is passed as the default argument. The read above gives no explicit fallback.
        historyControlSettingsXml.SetValue("ShowViewHistory", historyControlSettings.ShowViewHistory, false);
    }
}
