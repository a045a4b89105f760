/*
 * Models package-install records held in property collections and marked bindable. A
 * PackageInstall names a package and the app it was installed from, and may carry one
 * PackageInstallAppGroup stored as a nested AppGroup child. The install keeps a cached wrapper for
 * that child in step with its properties: the setter writes both, and onPropertiesSet rebuilds the
 * cache from the attached collection. PackageInstallCollection turns each child collection into a
 * PackageInstall through PackageInstall.Create.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.app.package
{
    [Bindable(true)]
    public class PackageInstall : Propertied
    {
        /// <summary>
        /// Typed cache of the AppGroup child. AppGroup() returns it without reading Properties, so
        /// it is current only after the setter or onPropertiesSet has run.
        /// </summary>
        private PackageInstallAppGroup _appGroup;

        [Bindable(true)]
        public PackageInstallAppGroup AppGroup() {
            return _appGroup;
        }

        public PackageInstall AppGroup(PackageInstallAppGroup  appGroup) {
            // A null group is forwarded as a null child collection and also clears the cache.
            Properties.Properties("AppGroup", appGroup?.Properties);
            _appGroup = appGroup;
            return this;
        }

        [Bindable(true)]
        public string Package()
        {
            return Properties.String("Package");
        }

        public PackageInstall Package(string package)
        {
            Properties.String("Package", package);
            return this;
        }

        [Bindable(true)]
        public string InstalledFromAppName()
        {
            return Properties.String("InstalledFromAppName");
        }

        public PackageInstall InstalledFromAppName(string installedFromAppName)
        {
            Properties.String("InstalledFromAppName", installedFromAppName);
            return this;
        }

        public PackageInstall() : base(nameof(PackageInstall)) { }
        public PackageInstall(PropertyCollection properties) : base(properties) { }
        public static PackageInstall Create(PropertyCollection properties) => new PackageInstall(properties);

        /// <summary>
        /// The cached group is rebuilt only when an "AppGroup" child exists; otherwise the field
        /// is cleared.
        /// </summary>
        protected override void onPropertiesSet()
        {
            // Base handling runs before the AppGroup child is read.
            base.onPropertiesSet();
            var properties = Properties.Properties("AppGroup");
            _appGroup = properties != null ? new PackageInstallAppGroup(properties) : null;
        }
    }

    [Bindable(true)]
    public class PackageInstallAppGroup : Propertied
    {
        [Bindable(true)]
        public string Name() {
            return Properties.String("Name");
        }

        public PackageInstallAppGroup Name(string name) {
            Properties.String("Name", name);
            return this;
        }

        [Bindable(true)]
        public string AfterApp() {
            return Properties.String("AfterApp");
        }

        public PackageInstallAppGroup AfterApp(string afterApp) {
            Properties.String("AfterApp", afterApp);
            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public string Label()
        {
            return Properties.String("Label");
        }

        public PackageInstallAppGroup Label(string label) {
            Properties.String("Label", label);
            return this;
        }

        /// <summary>
        /// Element name for a new group. It matches the AppGroup key under which PackageInstall
        /// stores the group.
        /// </summary>
        public static class Names
        {
            public const string AppGroup = nameof(AppGroup);
        }

        public PackageInstallAppGroup() : base(Names.AppGroup) { }
        public PackageInstallAppGroup(PropertyCollection properties) : base(properties) { }
    }

    [Bindable(true)]
    public class PackageInstallCollection : PropertiedCollection<PackageInstall>
    {
        private static class Names
        {
            public const string PackageInstalls = nameof(PackageInstalls);
        }
        /// <summary>
        /// Defaults to a PackageInstalls element, and the string overload lets the caller choose
        /// another name.
        /// </summary>
        public PackageInstallCollection() : base(Names.PackageInstalls, PackageInstall.Create) { }
        public PackageInstallCollection(string name) : base(name, PackageInstall.Create) { }
        public PackageInstallCollection(PropertyCollection properties) : base(properties, PackageInstall.Create) { }
    }
}
