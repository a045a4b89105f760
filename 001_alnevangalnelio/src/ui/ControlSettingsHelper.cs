/*
 * Produces a copy of a control settings object by testing its runtime type against a fixed list of
 * concrete settings classes and calling that class's copy constructor. The tests run top to bottom
 * and the first match wins, so the copy has the input's concrete type only when no earlier listed
 * type also matches it. A null input and a type missing from the list both come back as null, so
 * the result alone can't tell the two apart. How deep each copy goes is decided by the individual
 * copy constructor, not here.
 */
using alnevan.galnelio.account.preferences;
using alnevan.galnelio.stamp;

namespace alnevan.galnelio.ui
{
	public static class ControlSettingsHelper
	{
		/// <summary>
		/// A new ControlSettings subclass needs a branch here, otherwise Copy returns null for it.
		/// If the new class derives from one already listed, its branch must sit above its base's
		/// branch, because an `is` test also matches subclasses and the base copy constructor would
		/// then drop the derived fields.
		/// </summary>
		public static ControlSettings Copy(ControlSettings controlSettings)
		{
			// Null passes straight through rather than throwing.
			if (controlSettings == null)
			{
				return null;
			}
			// Each `is` test is followed by an `as` cast to the same type, so the cast never
			// yields null inside its branch.
			if (controlSettings is ActionControlSettings)
			{
				return new ActionControlSettings(controlSettings as ActionControlSettings);
			}
			if (controlSettings is AddressControlSettings)
			{
				return new AddressControlSettings(controlSettings as AddressControlSettings);
			}
			if (controlSettings is AutoCompleteBoxSettings)
			{
				return new AutoCompleteBoxSettings(controlSettings as AutoCompleteBoxSettings);
			}
			if (controlSettings is BorderControlSettings)
			{
				return new BorderControlSettings(controlSettings as BorderControlSettings);
			}
			if (controlSettings is DataGridSettings)
			{
				return new DataGridSettings(controlSettings as DataGridSettings);
			}
			if (controlSettings is DataListSettings)
			{
				return new DataListSettings(controlSettings as DataListSettings);
			}
			if (controlSettings is DataSheetSettings)
			{
				return new DataSheetSettings(controlSettings as DataSheetSettings);
			}
			// DataViewHeaderSettings is tested before DataViewSettings, and StepPanelItemSettings
			// before StepPanelSettings further down; that order only matters if one of each pair
			// derives from the other.
			if (controlSettings is DataViewHeaderSettings)
			{
				return new DataViewHeaderSettings(controlSettings as DataViewHeaderSettings);
			}
			if (controlSettings is DataViewSettings)
			{
				return new DataViewSettings(controlSettings as DataViewSettings);
			}
			if (controlSettings is FileControlSettings)
			{
				return new FileControlSettings(controlSettings as FileControlSettings);
			}
			if (controlSettings is FileSettings)
			{
				return new FileSettings(controlSettings as FileSettings);
			}
			if (controlSettings is GridControlSettings)
			{
				return new GridControlSettings(controlSettings as GridControlSettings);
			}
			if (controlSettings is VideoPreviewSettings)
			{
				return new VideoPreviewSettings(controlSettings as VideoPreviewSettings);
			}
			if (controlSettings is HistoryControlSettings)
			{
				return new HistoryControlSettings(controlSettings as HistoryControlSettings);
			}
			if (controlSettings is ImageControlSettings)
			{
				return new ImageControlSettings(controlSettings as ImageControlSettings);
			}
			if (controlSettings is MenuBarSettings)
			{
				return new MenuBarSettings(controlSettings as MenuBarSettings);
			}
			if (controlSettings is MultiSelectorControlSettings)
			{
				return new MultiSelectorControlSettings(controlSettings as MultiSelectorControlSettings);
			}
			if (controlSettings is PanelItemControlSettings)
			{
				return new PanelItemControlSettings(controlSettings as PanelItemControlSettings);
			}
			if (controlSettings is ReferenceControlSettings)
			{
				return new ReferenceControlSettings(controlSettings as ReferenceControlSettings);
			}
			if (controlSettings is StepPanelItemSettings)
			{
				return new StepPanelItemSettings(controlSettings as StepPanelItemSettings);
			}
			if (controlSettings is StepPanelSettings)
			{
				return new StepPanelSettings(controlSettings as StepPanelSettings);
			}
			if (controlSettings is TagBoxSettings)
			{
				return new TagBoxSettings(controlSettings as TagBoxSettings);
			}
			if (controlSettings is TextBoxSettings)
			{
				return new TextBoxSettings(controlSettings as TextBoxSettings);
			}
			if (controlSettings is TreeListViewControlSettings)
			{
				return new TreeListViewControlSettings(controlSettings as TreeListViewControlSettings);
			}
			if (controlSettings is TreeViewControlSettings)
			{
				return new TreeViewControlSettings(controlSettings as TreeViewControlSettings);
			}
			if (controlSettings is WrapPanelControlSettings)
			{
				return new WrapPanelControlSettings(controlSettings as WrapPanelControlSettings);
			}
			if (controlSettings is ControlTemplateSettings)
			{
				return new ControlTemplateSettings(controlSettings as ControlTemplateSettings);
			}
			if (controlSettings is PortableViewTemplateSelectorControlSettings)
			{
				return new PortableViewTemplateSelectorControlSettings(controlSettings as PortableViewTemplateSelectorControlSettings);
			}
			if (controlSettings is RadioListSettings)
			{
				return new RadioListSettings(controlSettings as RadioListSettings);
			}
			if (controlSettings is ActionFlyoutControlSettings)
			{
				return new ActionFlyoutControlSettings(controlSettings as ActionFlyoutControlSettings);
			}
			if (controlSettings is StampSettings)
			{
				return new StampSettings(controlSettings as StampSettings);
			}
			// Reached for any type without a branch above; the result is null, not a shallow
			// clone.
			return null;
		}
	}
}
