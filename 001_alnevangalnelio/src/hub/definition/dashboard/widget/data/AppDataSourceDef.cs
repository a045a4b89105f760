/*
 * Base for data sources tied to a named app and app list. The getters are instance methods. The
 * setters are generic extension methods, so `new
 * FeedDefDataSourceDef().AppName("a").FeedName("f")` compiles, because AppName returns the
 * caller's own type. A null receiver passes through the `as` cast and `?.` unchanged, so the
 * setters return null instead of throwing.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.dashboard.widget.data
{
    public abstract class AppDataSourceDef : WidgetDataSourceDef
    {
        protected AppDataSourceDef(string name) : base(name) { }
        protected AppDataSourceDef(PropertyCollection properties) : base(properties) { }

        public string AppName()
        {
            return Properties.String("AppName");
        }

        public string AppListName()
        {
            return Properties.String("AppListName");
        }
    }

    public static class AppDataSourceDefExtensions
    {
        public static TAppDataSourceDef AppName<TAppDataSourceDef>(this TAppDataSourceDef appDataSourceDef, string appName)
            where TAppDataSourceDef : AppDataSourceDef
        {
            (appDataSourceDef as AppDataSourceDef)?.Properties.String("AppName", appName);
            return appDataSourceDef;
        }

        public static TAppDataSourceDef AppListName<TAppDataSourceDef>(this TAppDataSourceDef appDataSourceDef,
            string appListName)
            where TAppDataSourceDef : AppDataSourceDef
        {
            (appDataSourceDef as AppDataSourceDef)?.Properties.String("AppListName", appListName);
            return appDataSourceDef;
        }
    }
}
