/*
 * Describes an app for search by its name, label and entity definition names, all kept in the
 * inherited PropertyCollection. Each value has a getter and a setter overload that returns this,
 * so new SearchApp().AppName(n).AppLabel(l) builds one object in a single chain.
 */
using System.Collections.Generic;
using alnevan.galnelio.property;

namespace alnevan.galnelio.search
{
    public class SearchApp : Propertied
    {
        public string AppName()
        {
            return Properties.String("AppName");
        }

        public SearchApp AppName(string appName)
        {
            Properties.String("AppName", appName);
            return this;
        }

        public string AppLabel()
        {
            return Properties.String("AppLabel");
        }

        public SearchApp AppLabel(string appLabel)
        {
            Properties.String("AppLabel", appLabel);
            return this;
        }

        public IEnumerable<string> EntityDefNames()
        {
            return Properties.Strings("EntityDefNames", true);
        }

        public SearchApp EntityDefNames(IEnumerable<string> entityDefNames)
        {
            Properties.Strings("EntityDefNames", entityDefNames, true);
            return this;
        }

        public SearchApp() : base("SearchApp")
        {
        }

        public SearchApp(PropertyCollection properties) : base(properties)
        {
        }
    }
}
