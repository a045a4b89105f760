/*
 * A block carrying an AppConfiguration, with three strings: OutputId, PartitionIdInput and
 * AppName. Copy goes through the copy constructor: the strings are assigned directly, and the
 * configuration is rebuilt through the AppConfiguration copy constructor when present. BlockName
 * is "AppConfigure".
 */
namespace alnevan.galnelio.blockscript.blocks
{
    using alnevan.galnelio.configuration;

    public class AppConfigure : Block
    {
        private AppConfiguration _appConfiguration;
        private string _outputId;
        private string _partitionIdInput;
        private string _appName;

        public override string BlockName => "AppConfigure";

        public AppConfiguration AppConfiguration
        {
            get { return _appConfiguration; }
            set { _appConfiguration = value; }
        }

        public string OutputId
        {
            get { return _outputId; }
            set { _outputId = value; }
        }

        public string PartitionIdInput
        {
            get { return _partitionIdInput; }
            set { _partitionIdInput = value; }
        }

        public string AppName 
        {
            get { return _appName; }
            set { _appName = value; }
        }

        public override Block Copy()
        {
            return new AppConfigure(this);
        }

        public AppConfigure()
        {
        }

        public AppConfigure(AppConfigure appConfigureBlock)
            : base(appConfigureBlock)
        {
            OutputId = appConfigureBlock.OutputId;
            PartitionIdInput = appConfigureBlock.PartitionIdInput;
            AppName = appConfigureBlock.AppName;
            // The configuration is copied only when it is set. A null source configuration leaves
            // the copy's configuration null, not empty.
            if (appConfigureBlock.AppConfiguration != null)
            {
                AppConfiguration = new AppConfiguration(appConfigureBlock.AppConfiguration, true);
            }
        }
    }
}
