/*
 * Holds one domain's start-up data in a property collection: keys, a licenses string, startup
 * apps, projects, and flags for adding companies and people and for disabled email. Scalar values
 * are read and written straight through Properties. Startup apps and projects are cached
 * collections whose storage lives in child property sets named StartupApps and Projects. Adding to
 * either list creates its child set on first use, and onPropertiesSet rebuilds both caches from
 * stored data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.account.preferences;
using alnevan.galnelio.property;
using alnevan.galnelio.ui;

namespace alnevan.galnelio.kpi.account.internals.start
{
    public class StartDomainInfo : Propertied
    {
        #region Public Methods


        public string DomainKey()
        {
            return Properties.String("DomainKey");
        }

        public StartDomainInfo DomainKey(string domainKey)
        {
            Properties.String("DomainKey", domainKey);
            return this;
        }

        public string DomainProfileKey()
        {
            return Properties.String("DomainProfileKey");
        }

        public StartDomainInfo DomainProfileKey(string domainProfileKey)
        {
            Properties.String("DomainProfileKey", domainProfileKey);
            return this;
        }

        public string Licenses()
        {
            return Properties.String("Licenses");
        }

        public StartDomainInfo Licenses(string licenses)
        {
            Properties.String("Licenses", licenses);
            return this;
        }

        /// <summary>
        /// Returns an empty sequence, not null, when no startup apps were added or loaded.
        /// </summary>
        public IEnumerable<StartupApp> StartupApps()
        {
            return _startupApps ?? Enumerable.Empty<StartupApp>();
        }

        /// <summary>
        /// Creates the StartupApps child set on the first add, so an instance with no apps stores
        /// nothing under that name.
        /// </summary>
        public StartDomainInfo StartupApp(StartupApp startupApp)
        {
            if (_startupApps == null)
            {
                _startupApps = new StartupAppCollection(Properties.New("StartupApps"));
            }

            _startupApps.Add(startupApp);

            return this;
        }

        public IEnumerable<StartProjectInfo> Projects()
        {
            return _projects ?? Enumerable.Empty<StartProjectInfo>();
        }

        /// <summary>
        /// Like StartupApp, creates the Projects child set on first use and appends the project to
        /// it.
        /// </summary>
        public StartDomainInfo Project(StartProjectInfo project)
        {
            if (_projects == null)
            {
                _projects = new PropertiedCollection<StartProjectInfo>(Properties.New("Projects"));
            }

            _projects.Add(project);
            return this;
        }

        /// <summary>
        /// Does nothing when no projects exist yet; otherwise the outcome follows the collection's
        /// Remove.
        /// </summary>
        public StartDomainInfo RemoveProject(StartProjectInfo project)
        {
            if (_projects != null)
            {
                _projects.Remove(project);
            }

            return this;
        }

        /// <summary>
        /// Returns null, not false, when the flag was never stored, so unset, true and false can be
        /// told apart.
        /// </summary>
        public bool? HasCompanyAdd()
        {
            return Properties.BoolOrDefault("HasCompanyAdd", null);
        }

        public StartDomainInfo HasCompanyAdd(bool? hasCompanyAdd)
        {
            Properties.Bool("HasCompanyAdd", hasCompanyAdd);
            return this;
        }

        public bool? HasPeopleAdd()
        {
            return Properties.BoolOrDefault("HasPeopleAdd", null);
        }

        public StartDomainInfo HasPeopleAdd(bool? hasPeopleAdd)
        {
            Properties.Bool("HasPeopleAdd", hasPeopleAdd);
            return this;
        }


        /// <summary>
        /// A missing value reads as false: BoolOrDefault yields false and GetValueOrDefault keeps
        /// it.
        /// </summary>
        public bool IsOutboundEmailDisabled()
        {
            return Properties.BoolOrDefault("IsOutboundEmailDisabled", false).GetValueOrDefault();
        }

        public StartDomainInfo IsOutboundEmailDisabled(bool isOutboundEmailDisabled)
        {
            Properties.Bool("IsOutboundEmailDisabled", isOutboundEmailDisabled);
            return this;
        }

        public bool IsAdhocEmailDisabled()
        {
            return Properties.BoolOrDefault("IsAdhocEmailDisabled", false).GetValueOrDefault();
        }

        public StartDomainInfo IsAdhocEmailDisabled(bool isAdhocEmailDisabled)
        {
            Properties.Bool("IsAdhocEmailDisabled", isAdhocEmailDisabled);
            return this;
        }

        public StartDomainInfo()
            : base("StartDomainInfo")
        {
        }

        public StartDomainInfo(PropertyCollection properties)
            : base(properties)
        {
        }

        #endregion

        /// <summary>
        /// Rebuilds the cached collections from stored data so a loaded instance returns the same
        /// items its setters wrote.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // Startup apps are rebuilt only when stored data exists, so an earlier cache is kept
            // if the StartupApps set is absent.
            var startupAppsData = Properties.Properties("StartupApps");
            if (startupAppsData != null)
            {
                _startupApps = new StartupAppCollection(startupAppsData);
            }

            // Projects, by contrast, are reset to null when the Projects set is absent, and
            // Projects() then returns an empty sequence.
            _projects = Properties.Properties("Projects")?.ToPropertiedCollection<StartProjectInfo>();
        }

        #region Non-Public Members
        /// <summary>
        /// Caches over child property sets; each stays null until its first add or until loaded
        /// data contains it.
        /// </summary>
        StartupAppCollection _startupApps;
        PropertiedCollection<StartProjectInfo> _projects;

        #endregion
    }
}
