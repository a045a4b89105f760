/*
 * Names for the history settings element and its ShowViewHistory value.
 */
namespace alnevan.galnelio.ui.loader;

public class HistoryControlSettingsXml {
  public const string HistorySettings   = "HistorySettings";
  public const string ShowViewHistory   = "ShowViewHistory";
}
