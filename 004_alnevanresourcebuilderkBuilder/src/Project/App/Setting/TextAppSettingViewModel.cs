/*
 * View model for a text application setting. Default reads and writes the stored default string
 * unchanged and marks the model dirty only on change. Clone copies the resource properties into a
 * new setting.
 */
using alnevan.resourcebuilder.kBuilder.Core;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Setting
{
    /// <summary>
    /// Text setting that exposes its default value as the stored text.
    /// </summary>
    public class TextAppSettingViewModel : AppSettingViewModel, ICloneableViewModel
    {
        public new alnevan.galnelio.app.setting.TextAppSetting Resource
        {
            get
            {
                // Narrows the base Resource to TextAppSetting, the type the constructor accepts.
                return (alnevan.galnelio.app.setting.TextAppSetting)base.Resource;
            }
        }

        public string Default
        {
            get
            {
                return Resource.DefaultValue();
            }
            set
            {
                // Strings compare by value; null and empty count as different, so switching
                // between them still marks the model dirty.
                if (Default != value)
                {
                    Resource.DefaultValue(value);
                    DirtyNotifyOfPropertyChange(nameof(Default));
                }
            }
        }

        public TextAppSettingViewModel(alnevan.galnelio.app.setting.TextAppSetting textAppSetting) : base(textAppSetting)
        {
        }

        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            return new TextAppSettingViewModel(new alnevan.galnelio.app.setting.TextAppSetting(Resource.Properties.Clone()));
        }
    }
}
