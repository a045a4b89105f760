/*
 * Keeps a set of field-name strings in a dictionary where each name is both key and value, and
 * renders the set as a comma-separated list. Enumeration, the copy constructor and ToString all
 * read the dictionary's values, so their order follows the dictionary's own enumeration and is
 * never sorted.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;
using loader = alnevan.galnelio.data.loader;
using Loader = alnevan.galnelio.loader.LoaderAttribute;

namespace alnevan.galnelio.data
{
    [DataContract]
    [Loader(typeof(loader.DataFieldCollectionLoader))]
    public class DataFieldCollection: IEnumerable<string>
    {
        /// <summary>
        /// Key and value are always the same string, so the dictionary acts as a set that rejects
        /// duplicate names.
        /// </summary>
        protected Dictionary<string, string> _dataFields;
        // === Public Functions =========================================
        public int Count { get { return _dataFields.Count; } }
        public DataFieldCollection()
        {
            _dataFields = new Dictionary<string, string>();
        }

        /// <summary>
        ///  Creates copy of another dataField collection
        /// </summary>
        /// <param name="dataFieldCollection"></param>
        public DataFieldCollection(DataFieldCollection dataFieldCollection)
        {
            _dataFields = new Dictionary<string, string>();
            // Copies through the virtual Add, so a derived override of Add also runs while
            // copying.
            foreach (var field in dataFieldCollection)
            {
                this.Add(field);
            }
        }

        public virtual void Add(string dataField)
        {
            // Dictionary.Add throws ArgumentException when the name is already present and
            // ArgumentNullException for a null name.
            _dataFields.Add(dataField, dataField);
        }

        public void Remove(string dataField)
        {
            // Removing a name that is not present does nothing.
            _dataFields.Remove(dataField);
        }

        public virtual void Clear()
        {
            _dataFields.Clear();
        }

        public IEnumerator<string> GetEnumerator()
        {
            return _dataFields.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override string ToString()
        {
            StringBuilder temp = new StringBuilder();

            foreach (string dataField in this)
            {
                // The separator goes only between items: fields "a" and "b" give "a,b", and an
                // empty collection gives an empty string.
                if (temp.Length > 0)
                {
                    temp.Append(",");
                }
                temp.Append(dataField);
            }

            return temp.ToString();
        }
    }
}
