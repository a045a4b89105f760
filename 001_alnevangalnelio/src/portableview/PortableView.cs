/*
 * Models a portable view resource: its key, label, app name, default template, default logo option
 * name, disabled flag, its logo options, its data sources and its entity definitions. The default
 * constructor makes every collection non-null. The copy constructor rebuilds each nested object
 * through that object's own copy constructor, so the new view does not share lists with the
 * source. The copyKeys flag governs only the view's own Key.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.data;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.portableview.loader;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.portableview
{
    [Loader(typeof(PortableViewLoader))]
    public class PortableView : AppResourceBase
    {
        private EntityKey _key;
        private string _label;
        private string _defaultTemplate;
        private string _defaultLogoOption;
        private bool _disabled;
        /// <summary>
        /// A single LogoOption object, kept apart from the LogoOptions list and from
        /// DefaultLogoOption, which holds only a name.
        /// </summary>
        private LogoOption _logoOption;
        private List<LogoOption> _logoOptions;
        private string _appName;
        private List<DataSource> _dataSources;
        private PortableViewEntityDefCollection _entityDefs;

        public PortableView()
        {
            this.Key = new EntityKey();
            this.LogoOptions = new List<LogoOption>();
            this.DataSources = new List<DataSource>();
            // The same collection name is used again in the copy constructor when the source has
            // no EntityDefs.
            this.EntityDefs = new PortableViewEntityDefCollection("PortableView.EntityDefs");
        }

        public PortableView(
            PortableView portableView,
            bool copyKeys)
        {
            // The source Key is reused only when copyKeys is true and it is not null; otherwise
            // the copy gets a new key.
            this.Key = (copyKeys && portableView.Key != null) ? portableView.Key : new EntityKey();
            // The source's LogoOptions must not be null here, because its Count is read with no
            // null check; the new list is pre-sized to that count.
            this.LogoOptions = new List<LogoOption>(portableView.LogoOptions.Count);
            foreach (var logoOption in portableView.LogoOptions)
            {
                // Each logo option is copied with true as copyKeys, so it keeps its key whatever
                // copyKeys is for the view.
                this.LogoOptions.Add(new LogoOption(logoOption, true));
            }
            this.Label = portableView.Label;
            this.Name = portableView.Name;
            this.AppName = portableView.AppName;
            this.DefaultTemplate = portableView.DefaultTemplate;
            this.DefaultLogoOption = portableView.DefaultLogoOption;
            this.Disabled = portableView.Disabled;
            // A null LogoOption stays null in the copy; a non-null one is rebuilt and also keeps
            // its key.
            if (portableView.LogoOption != null)
            {
                this.LogoOption = new LogoOption(portableView.LogoOption, true);
            }
            // DataSources is always a new list, even when the source list is null or empty, so
            // later code can add items without a null check.
            this.DataSources = new List<DataSource>();
            if (portableView.DataSources != null && portableView.DataSources.Any())
            {
                foreach (var dataSource in portableView.DataSources)
                {
                    this.DataSources.Add(new DataSource(dataSource));
                }
            }

            if (portableView.EntityDefs != null)
            {
                // The copy is built from a clone of the source's Properties rather than from the
                // source collection itself.
                EntityDefs = new PortableViewEntityDefCollection(portableView.EntityDefs.Properties.Clone());
            }
            else
            {
                EntityDefs = new PortableViewEntityDefCollection("PortableView.EntityDefs");
            }
        }

        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public string DefaultTemplate
        {
            get { return _defaultTemplate; }
            set { _defaultTemplate = value; }
        }

        public string DefaultLogoOption
        {
            get { return _defaultLogoOption; }
            set { _defaultLogoOption = value; }
        }

        public bool Disabled
        {
            get { return _disabled; }
            set { _disabled = value; }
        }

        public LogoOption LogoOption
        {
            get { return _logoOption; }
            set { _logoOption = value; }
        }

        public List<LogoOption> LogoOptions
        {
            get { return _logoOptions; }
            set { _logoOptions = value; }
        }

        public string AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }

        public List<DataSource> DataSources
        {
            get { return _dataSources; }
            set { _dataSources = value; }
        }

        public PortableViewEntityDefCollection EntityDefs
        {
            get { return _entityDefs; }
            set { _entityDefs = value; }
        }
    }
}
