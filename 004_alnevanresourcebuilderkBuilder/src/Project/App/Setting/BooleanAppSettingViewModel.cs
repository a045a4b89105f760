/*
 * View model for a boolean application setting that presents the stored default string as a bool.
 */
using alnevan.resourcebuilder.kBuilder.Core;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Setting
{
    public class BooleanAppSettingViewModel : AppSettingViewModel, ICloneableViewModel
    {
        public new alnevan.galnelio.app.setting.BooleanAppSetting Resource
        {
            get
            {
                return (alnevan.galnelio.app.setting.BooleanAppSetting)base.Resource;
            }
        }

        public bool Default
        {
            get
            {
                // Missing or unparsable text reads as false; bool.TryParse ignores case, so True
                // and true both read as true.
                if (bool.TryParse(Resource.DefaultValue(), out bool value))
                    return value;

                return false;
            }
            set
            {
                // Compares with the parsed value: if the stored text is yes, assigning false
                // changes nothing, since yes already reads as false.
                if (Default != value)
                {
                    Resource.DefaultValue(value.ToString());
                    DirtyNotifyOfPropertyChange(nameof(Default));
                }
            }
        }

        public BooleanAppSettingViewModel(alnevan.galnelio.app.setting.BooleanAppSetting booleanAppSetting) : base(booleanAppSetting)
        {
        }

        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            // Copies the resource properties into a new BooleanAppSetting.
            return new BooleanAppSettingViewModel(new alnevan.galnelio.app.setting.BooleanAppSetting(Resource.Properties.Clone()));
        }
    }
}
