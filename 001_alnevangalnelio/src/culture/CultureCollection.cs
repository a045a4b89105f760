/*
 * Groups Culture objects with an import list string on top of AppResourceBase. The copy
 * constructor copies the base part through base(cultureCollection) and clones the cultures.
 */
using alnevan.galnelio.appresource;
using System.Collections.Generic;
using System.ComponentModel;

namespace alnevan.galnelio.culture
{
    [Bindable(true)]
    public class CultureCollection : AppResourceBase
    {
        private string _importCultures;
        [Bindable(true)]
        public string ImportCultures
        {
            get { return _importCultures; }
            set { _importCultures = value; }
        }

        private List<Culture> _cultures;
        [Bindable(true)]
        public List<Culture> Cultures
        {
            get { return _cultures; }
            set { _cultures = value; }
        }

        public CultureCollection() : base()
        {
            Cultures = new List<Culture>();
        }

        public CultureCollection(CultureCollection cultureCollection) : base(cultureCollection)
        {
            ImportCultures = cultureCollection.ImportCultures;
            // A null source list becomes an empty list here, and each Culture is copied through
            // its own copy constructor, which also clones its labels.
            Cultures = new List<Culture>();

            if (cultureCollection.Cultures != null)
            {
                foreach (Culture culture in cultureCollection.Cultures)
                {
                    Cultures.Add(new Culture(culture));
                }
            }
        }
    }
}
