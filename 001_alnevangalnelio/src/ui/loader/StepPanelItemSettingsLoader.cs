/*
 * Reads and writes the step panel item settings element. Four navigation flags are parsed as
 * BooleanType values, with BooleanType.Default passed as the fallback. An optional
 * NavigationMenuItems child is handed to MenuItemLoader. Reading and writing mirror each other
 * field by field, so an element written by createXml has the same shape createFromXml expects.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    public class StepPanelItemSettingsLoader : LoaderBase<StepPanelItemSettings>
    {
        public StepPanelItemSettingsLoader()
            : base(nameof(StepPanelItemSettings), nameof(StepPanelItemSettings))
        {
        }

        protected override void createFromXml(XElement stepPanelItemSettingsXml, StepPanelItemSettings stepPanelItemSettings)
        {
            stepPanelItemSettings.AllowPrevious = stepPanelItemSettingsXml.GetEnum(nameof(StepPanelItemSettings.AllowPrevious), BooleanType.Default);
            stepPanelItemSettings.AllowCancel = stepPanelItemSettingsXml.GetEnum(nameof(StepPanelItemSettings.AllowCancel), BooleanType.Default);
            stepPanelItemSettings.AllowDone = stepPanelItemSettingsXml.GetEnum(nameof(StepPanelItemSettings.AllowDone), BooleanType.Default);
            stepPanelItemSettings.AllowNext = stepPanelItemSettingsXml.GetEnum(nameof(StepPanelItemSettings.AllowNext), BooleanType.Default);

            // The child element is optional; when it is absent, the object's menu item list is
            // left untouched.
            var navigationMenuItemsXml = stepPanelItemSettingsXml.Element(nameof(StepPanelItemSettings.NavigationMenuItems));
            if (navigationMenuItemsXml != null)
            {
                var menuItemLoader = new MenuItemLoader();
                // Items are appended to the list the object already holds rather than replacing
                // it. NavigationMenuItems must therefore be non-null on the instance being filled,
                // and any entries already in it stay ahead of the loaded ones.
                stepPanelItemSettings.NavigationMenuItems.AddRange(menuItemLoader.CreateListFromXml(navigationMenuItemsXml));
            }
        }

        protected override void createXml(StepPanelItemSettings stepPanelItemSettings, XElement stepPanelItemSettingsXml)
        {
            stepPanelItemSettingsXml.SetValue(nameof(StepPanelItemSettings.AllowPrevious), stepPanelItemSettings.AllowPrevious);
            stepPanelItemSettingsXml.SetValue(nameof(StepPanelItemSettings.AllowCancel), stepPanelItemSettings.AllowCancel);
            stepPanelItemSettingsXml.SetValue(nameof(StepPanelItemSettings.AllowDone), stepPanelItemSettings.AllowDone);
            stepPanelItemSettingsXml.SetValue(nameof(StepPanelItemSettings.AllowNext), stepPanelItemSettings.AllowNext);

            // A null or empty list produces no child element, so both cases read back identically:
            // the list is left as the object created it.
            if (stepPanelItemSettings.NavigationMenuItems != null && stepPanelItemSettings.NavigationMenuItems.Any())
            {
                var menuItemLoader = new MenuItemLoader();
                stepPanelItemSettingsXml.Add(menuItemLoader.CreateListXml(stepPanelItemSettings.NavigationMenuItems, nameof(StepPanelItemSettings.NavigationMenuItems)));
            }
        }
    }
}
