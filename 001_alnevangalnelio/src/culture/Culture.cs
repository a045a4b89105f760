/*
 * Holds one culture's code, its import list string and its labels keyed by string; the copy
 * constructor produces a deep copy whose labels are new Label objects.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.culture.loader;
using System.Collections.Generic;
using System.ComponentModel;

namespace alnevan.galnelio.culture
{
    [Bindable(true)]
    [Loader(typeof(CultureLoader))]
    public class Culture
    {
        private string _code;
        private Dictionary<string, Label> _labels;
        private string _importCultures;

        [Bindable(true)]
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        [Bindable(true)]
        public Dictionary<string, Label> Labels
        {
            get { return _labels; }
            set { _labels = value; }
        }

        [Bindable(true)]
        public string ImportCultures
        {
            get { return _importCultures; }
            set { _importCultures = value; }
        }

        /// <summary>
        /// Starts with an empty label dictionary, so Labels is not null on a fresh instance.
        /// </summary>
        public Culture() 
        {
            Labels = new Dictionary<string, Label>();
        }

        public Culture(Culture culture)
        {
            Code = culture.Code;
            ImportCultures = culture.ImportCultures;

            // A source with null Labels still yields an empty dictionary, and each entry is
            // cloned, so editing a copied label leaves the source untouched.
            Labels = new Dictionary<string, Label>();
            if (culture.Labels != null)
            {
                foreach (KeyValuePair<string, Label> keyValue in culture.Labels)
                {
                    Labels.Add(keyValue.Key, new Label(keyValue.Value));
                }
            }            
        }
    }
}
