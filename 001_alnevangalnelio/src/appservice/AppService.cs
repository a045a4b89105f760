/*
 * Represents an app service resource with an app name, a label, a description and an EntityKey.
 * The parameterless constructor starts with a new, empty key. The copy constructor copies the base
 * resource and the strings.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.appservice
{
    [Loader(typeof(loader.AppServiceLoader))]
    public class AppService : AppResourceBase
    {
        private string appName;
        private string label;
        private string description;
        private EntityKey key;

        #region Properites

        public string AppName
        {
            get { return this.appName; }
            set { this.appName = value; }
        }

        public string Label
        {
            get { return this.label; }
            set { this.label = value; }
        }

        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        public EntityKey Key
        {
            get { return this.key; }
            set { this.key = value; }
        }
        #endregion

        public AppService() : base()
        {
            this.Key = new EntityKey();
        }

        public AppService(AppService appService, bool copyKeys) : base(appService)
        {
            this.Label = appService.Label;
            this.Description = appService.Description;
            this.AppName = appService.AppName;
            if (copyKeys)
            {
                // Copying the key builds a new EntityKey from the source key instead of sharing
                // the source's instance.
                this.Key = new EntityKey(appService.Key);
            }
            else
            {
                // Without copyKeys the copy gets a fresh key, so it is not tied to the source's
                // identity.
                this.Key = new EntityKey();
            }
        }
    }
}
