using alnevan.resourcebuilder.kBuilder.Core;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Setting
{
    /// <summary>
    /// Text setting that exposes its default value as a bool, in the same way as the boolean
    /// setting.
    /// </summary>
    public class TextAppSettingViewModel : AppSettingViewModel, ICloneableViewModel
    {
        public new alnevan.galnelio.app.setting.TextAppSetting Resource
        {
            get
            {
                return (alnevan.galnelio.app.setting.TextAppSetting)base.Resource;
            }
        }

        public bool Default
        {
            get
            {
                // Any stored text that is not a bool literal reads as false, and so does null.
                if (bool.TryParse(Resource.DefaultValue(), out bool value))
                    return value;

                return false;
            }
            set
            {
                // Compares against the parsed value, so setting false over non-bool text is a
                // no-op and the text is kept.
                if (Default != value)
                {
                    Resource.DefaultValue(value.ToString());
                    DirtyNotifyOfPropertyChange(nameof(Default));
                }
            }
        }

        public TextAppSettingViewModel(alnevan.galnelio.app.setting.TextAppSetting textAppSetting) : base(textAppSetting)
        {
        }

        /// <summary>
        /// Copies the resource properties so that edits to the clone do not reach the original; the
        /// parent argument is ignored.
        /// </summary>
        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            return new TextAppSettingViewModel(new alnevan.galnelio.app.setting.TextAppSetting(Resource.Properties.Clone()));
        }
    }
}
