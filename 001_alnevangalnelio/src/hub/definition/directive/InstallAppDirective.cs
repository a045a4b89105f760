/*
 * Directive rooted under InstallApp that names a company by path and the app to install there,
 * both strings in the property collection. Each getter is bindable and tagged with an editor
 * attribute: a path editor for the company and an app name editor for the app. Each setter returns
 * the instance for chaining.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class InstallAppDirective : Directive
    {
        static class Names
        {
            public const string InstallApp = "InstallApp";
            public const string CompanyPath = "CompanyPath";
            public const string App = "App";
        }

        [PathEditor, Bindable(true)]
        public string CompanyPath()
        {
            return Properties.String(Names.CompanyPath);
        }

        public InstallAppDirective CompanyPath(string companyPath)
        {
            Properties.String(Names.CompanyPath, companyPath);
            return this;
        }

        [AppNameEditor(false), Bindable(true)]
        public string App()
        {
            return Properties.String(Names.App);
        }

        /// <summary>
        /// Writes the App key, so reading it back returns the same string.
        /// </summary>
        public InstallAppDirective App(string app)
        {
            Properties.String(Names.App, app);
            return this;
        }

        public InstallAppDirective() : base(Names.InstallApp) { }
        public InstallAppDirective(PropertyCollection properties) : base(properties) { }
    }
}
