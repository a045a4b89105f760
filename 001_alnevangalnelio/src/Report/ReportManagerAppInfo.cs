/*
 * Describes one report manager app or app group and, recursively, its sub-apps, storing every
 * value in the inherited property collection. Strings and the icon enum are read and written by
 * key, and setters return this for chaining. App hosts are kept twice: as a HashSet in memory and
 * as one '|'-joined AppHosts string that is rewritten after every change. Sub-apps live in a child
 * property set wrapped by a ReportManagerAppInfoCollection. onPropertiesSet rebuilds both
 * in-memory forms from stored properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.app.launch;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.report
{
    [Bindable(false)]
    public class ReportManagerAppInfo : Propertied
    {
        /// <summary>
        /// Mirror of the AppHosts property. It stays null until hosts are added or a non-empty
        /// stored string is loaded, and being a set it drops duplicate hosts.
        /// </summary>
        private HashSet<string> _appHosts;

        /// <summary>
        /// Null until a sub-app is added or a stored SubApps child set is loaded.
        /// </summary>
        private ReportManagerAppInfoCollection _subApps;

        public ReportManagerAppInfo() : base("ReportManagerAppInfo")
        {
        }

        public ReportManagerAppInfo(PropertyCollection properties) : base(properties)
        {
        }

        public string App()
        {
            return this.Properties.String("App");
        }

        public ReportManagerAppInfo App(string app)
        {
            this.Properties.String("App", app);
            return this;
        }

        public string AppGroup()
        {
            return this.Properties.String("AppGroup");
        }

        public ReportManagerAppInfo AppGroup(string appGroup)
        {
            this.Properties.String("AppGroup", appGroup);
            return this;
        }

        public IEnumerable<string> AppHosts()
        {
            IEnumerable<string> appHosts = this._appHosts;
            return appHosts ?? Enumerable.Empty<string>();
        }

        /// <summary>
        /// Merges rather than replaces, so existing hosts stay. For example, with {"A"} present,
        /// passing ["B","A"] leaves {"A","B"} and writes "A|B" or "B|A", because HashSet order is
        /// not fixed.
        /// </summary>
        public ReportManagerAppInfo AppHosts(IEnumerable<string> appHosts)
        {
            createAppHosts();
            foreach (var host in appHosts)
            {
                this._appHosts.Add(host);
            }
            this.Properties.String("AppHosts", string.Join("|", this._appHosts));
            return this;
        }

        /// <summary>
        /// Does nothing when no hosts exist. Removing the last host writes an empty string, which
        /// onPropertiesSet then loads as no hosts.
        /// </summary>
        public ReportManagerAppInfo RemoveAppHost(string appHostType)
        {
            if (this._appHosts != null)
            {
                this._appHosts.Remove(appHostType);
                this.Properties.String("AppHosts", string.Join("|", this._appHosts));
            }
            return this;
        }

        public string AppLabel()
        {
            return this.Properties.String("AppLabel");
        }

        public ReportManagerAppInfo AppLabel(string appLabel)
        {
            this.Properties.String("AppLabel", appLabel);
            return this;
        }

        /// <summary>
        /// App, after StringHelper.NullIfEmpty, is returned when it is non-null; otherwise AppGroup
        /// is returned.
        /// </summary>
        public string GetTarget()
        {
            return StringHelper.NullIfEmpty(this.App()) ?? this.AppGroup();
        }

        public LaunchTargetIcon Icon()
        {
            return this.Properties.EnumOrDefault("Icon", LaunchTargetIcon.Default);
        }

        public ReportManagerAppInfo Icon(LaunchTargetIcon icon)
        {
            this.Properties.Enum("Icon", icon);
            return this;
        }

        public string IconSvgPathData()
        {
            return this.Properties.String("IconSvgPathData");
        }

        public ReportManagerAppInfo IconSvgPathData(string iconSvgPathData)
        {
            this.Properties.String("IconSvgPathData", iconSvgPathData);
            return this;
        }

        public string Label()
        {
            return this.Properties.String("Label");
        }

        public ReportManagerAppInfo Label(string label)
        {
            this.Properties.String("Label", label);
            return this;
        }

        public IOrdered<ReportManagerAppInfo> SubApps()
        {
            IOrdered<ReportManagerAppInfo> subApps = this._subApps;
            return subApps ?? OrderedHelper<ReportManagerAppInfo>.Empty;
        }

        /// <summary>
        /// Adds a child app under SubApps, creating the child collection first. The child can hold
        /// its own SubApps, so nesting has no fixed depth.
        /// </summary>
        public ReportManagerAppInfo SubApp(ReportManagerAppInfo reportManagerAppInfo)
        {
            createSubApps();
            this._subApps.Add(reportManagerAppInfo);
            return this;
        }

        private void createSubApps()
        {
            if (this._subApps != null)
            {
                return;
            }
            this._subApps = new ReportManagerAppInfoCollection(Properties.New("SubApps"));
        }

        private void createAppHosts()
        {
            if (this._appHosts != null)
            {
                return;
            }
            this._appHosts = new HashSet<string>();
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // Splitting on '|' turns a host that contains that character into separate entries, so
            // hosts must not contain it.
            string appHosts = Properties.String("AppHosts");
            if (!string.IsNullOrEmpty(appHosts))
            {
                _appHosts = new HashSet<string>(appHosts.Split('|'));
            }

            // SubApps is rebuilt only when a child set exists; otherwise any current collection is
            // kept.
            var subApps = Properties.Properties("SubApps");
            if (subApps != null)
            {
                this._subApps = new ReportManagerAppInfoCollection(subApps);
            }
        }
    }

    public class ReportManagerAppInfoCollection : PropertiedCollection<ReportManagerAppInfo>
    {
        public ReportManagerAppInfoCollection(string name)
            : base(name, createReportManagerAppInfo)
        {
        }

        public ReportManagerAppInfoCollection(PropertyCollection properties)
            : base(properties, createReportManagerAppInfo)
        {
        }

        /// <summary>
        /// The base is handed this factory so that each element's property set is wrapped as a
        /// ReportManagerAppInfo.
        /// </summary>
        private static ReportManagerAppInfo createReportManagerAppInfo(PropertyCollection properties)
        {
            return new ReportManagerAppInfo(properties);
        }
    }
}
