/*
 * Converts control settings between XML elements and typed settings objects by handing each kind
 * to its own loader. CreateFromXml picks a loader from the element's name, and CreateXml picks one
 * from the runtime type of the settings object. The two methods are a matched pair, so both must
 * be updated when a settings kind is added. No state is kept between calls: every call builds a
 * fresh loader, and an unrecognised name or type yields null rather than an exception.
 */
using alnevan.galnelio.account.preferences;
using System.Xml.Linq;
using alnevan.galnelio.account.preferences.loader;
using alnevan.galnelio.stamp;

namespace alnevan.galnelio.ui.loader
{
    public class ControlSettingsLoader
    {
        /// <summary>
        /// Returns whatever the loader matched to the element's name produces, or null when no case
        /// matches. A null element throws as soon as its Name is read, before any dispatch happens.
        /// </summary>
        public ControlSettings CreateFromXml(XElement controlSettingsXml)
        {
            // XName.ToString puts the namespace in braces in front of the local name when one is
            // set, so only elements without a namespace can match these plain labels. For example,
            // a TextBoxSettings element inside a namespace falls through to default and returns
            // null. Matching is also case-sensitive.
            switch (controlSettingsXml.Name.ToString())
            {
                // Element names and loader names do not always line up, so look up the label here
                // instead of deriving it from the class name: ActionSettings goes to
                // ActionControlSettingsLoader.
                case "ActionSettings":
                    return (new ActionControlSettingsLoader()).CreateFromXml(controlSettingsXml);
                case "AddressControlSettings":
                    return (new AddressControlSettingsLoader()).CreateFromXml(controlSettingsXml);
                case "AutoCompleteBoxSettings":
                    return (new AutoCompleteBoxSettingsLoader()).CreateFromXml(controlSettingsXml);
                case "BorderSettings":
                    return (new BorderControlSettingsLoader()).CreateFromXml(controlSettingsXml);
                case "DataListSettings":
                    return (new DataListSettingsLoader()).CreateFromXml(controlSettingsXml);
                case "DataGridSettings":
                    return (new DataGridSettingsLoader()).CreateFromXml(controlSettingsXml);
                case "DataSheetSettings":
                    return (new DataSheetSettingsLoader()).CreateFromXml(controlSettingsXml);
                case "DataViewSettings":
                    return (new DataViewSettingsLoader()).CreateFromXml(controlSettingsXml);
                // Two similar names go to different loaders: FileSettings is read by
                // FileControlSettingsLoader, while the bare File element goes to
                // FileSettingsLoader.
                case "FileSettings":
                    return (new FileControlSettingsLoader()).CreateFromXml(controlSettingsXml);
                case "File":
                    return (new FileSettingsLoader()).CreateFromXml(controlSettingsXml);
                case "GridSettings":
					return (new GridControlSettingsLoader()).CreateFromXml(controlSettingsXml);
			    case "HistorySettings":
				    return (new HistoryControlSettingsLoader()).CreateFromXml(controlSettingsXml);
                case "VideoPreviewSettings":
					return (new VideoPreviewSettingsLoader()).CreateFromXml(controlSettingsXml);
				case "ImageSettings":
					return (new ImageControlSettingsLoader()).CreateFromXml(controlSettingsXml);
                case "MenuBarSettings":
                    return (new MenuBarSettingsLoader()).CreateFromXml(controlSettingsXml);
				case "MultiSelectorControlSettings":
					return (new MultiSelectorControlSettingsLoader()).CreateFromXml(controlSettingsXml);
                case "PanelItemSettings":
                    return (new PanelItemControlSettingsLoader()).CreateFromXml(controlSettingsXml);
                case "ReferenceSettings":
                    return (new ReferenceControlSettingsLoader()).CreateFromXml(controlSettingsXml);
				case "StepPanelItemSettings":
					return (new StepPanelItemSettingsLoader()).CreateFromXml(controlSettingsXml);
				case "StepPanelSettings":
					return (new StepPanelSettingsLoader()).CreateFromXml(controlSettingsXml);
				case "TagBoxSettings":
                    return (new TagBoxSettingsLoader()).CreateFromXml(controlSettingsXml);
                case "TextBoxSettings":
                    return (new TextBoxSettingsLoader()).CreateFromXml(controlSettingsXml);
                case "TreeListViewSettings":
                    return (new TreeListViewControlSettingsLoader()).CreateFromXml(controlSettingsXml);
				case "TreeViewSettings":
					return (new TreeViewControlSettingsLoader()).CreateFromXml(controlSettingsXml);
				case "WrapPanelSettings":
					return (new WrapPanelControlSettingsLoader()).CreateFromXml(controlSettingsXml);
				// TemplateSettings matches the name ControlTemplateSettingsLoader passes to its
				// base constructor, so keep the two in step if either is renamed.
				case "TemplateSettings":
					return (new ControlTemplateSettingsLoader()).CreateFromXml(controlSettingsXml);
                case "RadioListSettings":
                    return (new RadioListSettingsLoader()).CreateFromXml(controlSettingsXml);
                case "PortableViewTemplateSelectorSettings":
					return (new PortableViewTemplateSelectorControlSettingsLoader()).CreateFromXml(controlSettingsXml);
				case "ActionFlyoutSettings":
					return (new ActionFlyoutControlSettingsLoader()).CreateFromXml(controlSettingsXml);
				case "StampSettings":
					return (new StampSettingsLoader()).CreateFromXml(controlSettingsXml);
				// An unknown element name is not an error here; callers get null and must check
				// for it.
				default:
                    return null;
            }
        }

        /// <summary>
        /// Writes a settings object with the loader for its runtime type and returns that loader's
        /// element. Passing null is harmless: every is-test is false for null, so control falls
        /// through to the final return null.
        /// </summary>
        public XElement CreateXml(ControlSettings controlSettings)
        {
            // The checks run top to bottom and the first true one wins. Because is also matches
            // derived types, a subclass of any listed type would be written by the first base type
            // it meets unless its own check sits above that one.
            if (controlSettings is ActionControlSettings)
                return (new ActionControlSettingsLoader()).CreateXml(controlSettings as ActionControlSettings);

            if (controlSettings is AddressControlSettings)
                return (new AddressControlSettingsLoader()).CreateXml(controlSettings as AddressControlSettings);

            if (controlSettings is AutoCompleteBoxSettings)
                return (new AutoCompleteBoxSettingsLoader()).CreateXml(controlSettings as AutoCompleteBoxSettings);

            if (controlSettings is BorderControlSettings)
                return (new BorderControlSettingsLoader()).CreateXml(controlSettings as BorderControlSettings);

            if (controlSettings is DataListSettings)
                return (new DataListSettingsLoader()).CreateXml(controlSettings as DataListSettings);

            if (controlSettings is DataGridSettings)
                return (new DataGridSettingsLoader()).CreateXml(controlSettings as DataGridSettings);

            if (controlSettings is DataSheetSettings)
                return (new DataSheetSettingsLoader()).CreateXml(controlSettings as DataSheetSettings);

            if (controlSettings is DataViewSettings)
                return (new DataViewSettingsLoader()).CreateXml(controlSettings as DataViewSettings);

            if (controlSettings is FileControlSettings)
                return (new FileControlSettingsLoader()).CreateXml(controlSettings as FileControlSettings);

            // FileControlSettings and FileSettings are distinct types with separate loaders,
            // matching the FileSettings and File element names in CreateFromXml.
            if (controlSettings is FileSettings)
                return (new FileSettingsLoader()).CreateXml(controlSettings as FileSettings);

            if (controlSettings is GridControlSettings)
				return (new GridControlSettingsLoader()).CreateXml(controlSettings as GridControlSettings);

	        // This block and the History block are in the reverse order of their cases in
	        // CreateFromXml; that order only matters if one of the two types derives from the
	        // other.
	        if (controlSettings is VideoPreviewSettings)
				return (new VideoPreviewSettingsLoader()).CreateXml(controlSettings as VideoPreviewSettings);

			if (controlSettings is HistoryControlSettings)
				return (new HistoryControlSettingsLoader()).CreateXml(controlSettings as HistoryControlSettings);

			if (controlSettings is ImageControlSettings)
				return (new ImageControlSettingsLoader()).CreateXml(controlSettings as ImageControlSettings);

            if (controlSettings is MenuBarSettings)
                return (new MenuBarSettingsLoader()).CreateXml(controlSettings as MenuBarSettings);

            if (controlSettings is MultiSelectorControlSettings)
				return (new MultiSelectorControlSettingsLoader()).CreateXml(controlSettings as MultiSelectorControlSettings);

			if (controlSettings is PanelItemControlSettings)
                return (new PanelItemControlSettingsLoader()).CreateXml(controlSettings as PanelItemControlSettings);

            if (controlSettings is ReferenceControlSettings)
                return (new ReferenceControlSettingsLoader()).CreateXml(controlSettings as ReferenceControlSettings);

			if (controlSettings is StepPanelItemSettings)
				return (new StepPanelItemSettingsLoader()).CreateXml(controlSettings as StepPanelItemSettings);

			if (controlSettings is StepPanelSettings)
				return (new StepPanelSettingsLoader()).CreateXml(controlSettings as StepPanelSettings);

			if (controlSettings is TagBoxSettings)
                return (new TagBoxSettingsLoader()).CreateXml(controlSettings as TagBoxSettings);

            if (controlSettings is TextBoxSettings)
                return (new TextBoxSettingsLoader()).CreateXml(controlSettings as TextBoxSettings);

            if (controlSettings is TreeListViewControlSettings)
                return (new TreeListViewControlSettingsLoader()).CreateXml(controlSettings as TreeListViewControlSettings);

			if (controlSettings is TreeViewControlSettings)
				return (new TreeViewControlSettingsLoader()).CreateXml(controlSettings as TreeViewControlSettings);

			if (controlSettings is WrapPanelControlSettings)
				return (new WrapPanelControlSettingsLoader()).CreateXml(controlSettings as WrapPanelControlSettings);

			if (controlSettings is ControlTemplateSettings)
				return (new ControlTemplateSettingsLoader()).CreateXml(controlSettings as ControlTemplateSettings);

			if (controlSettings is PortableViewTemplateSelectorControlSettings)
				return (new PortableViewTemplateSelectorControlSettingsLoader()).CreateXml(controlSettings as PortableViewTemplateSelectorControlSettings);

            if (controlSettings is RadioListSettings)
                return (new RadioListSettingsLoader()).CreateXml(controlSettings as RadioListSettings);

            if (controlSettings is ActionFlyoutControlSettings)
				return (new ActionFlyoutControlSettingsLoader()).CreateXml(controlSettings as ActionFlyoutControlSettings);

			if (controlSettings is StampSettings)
				return (new StampSettingsLoader()).CreateXml(controlSettings as StampSettings);

			// Reached for null or for any type without a branch above. A new settings kind needs a
			// branch here as well as a case in CreateFromXml.
			return null;
        }
    }
}
