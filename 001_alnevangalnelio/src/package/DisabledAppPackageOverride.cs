/*
 * A package override naming one app, stored under the "App" key of its property set. The default
 * constructor uses the type name "DisabledApp", and the App setter returns the instance for
 * chaining.
 */
#pragma warning disable 1591

using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.@package
{
    public class DisabledAppPackageOverride : PackageOverride
    {
        internal static class Names
        {
            public const string DisabledApp = "DisabledApp";
        }

        public String App() =>
            Properties.String("App");
        public DisabledAppPackageOverride App(String app)
        {
            Properties.String("App", app);
            return this;
        }

        public DisabledAppPackageOverride() : base(DisabledAppPackageOverride.Names.DisabledApp) { }
        public DisabledAppPackageOverride(PropertyCollection properties) : base(properties) { }
    }
}
