/*
 * A list of key/value culture entries with an optional selected entry, loaded through
 * CultureListLoader. Both types offer copy constructors that create new entry objects rather than
 * sharing them.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.loader;
using alnevan.galnelio.culture.loader;
using System.Collections.Generic;

namespace alnevan.galnelio.culture
{
    [Loader(typeof(CultureListLoader))]
    public class CultureList : AppResourceBase
    {
        public CultureList()
        {
            Values = new List<CultureListValue>();
        }

        /// <summary>
        /// Copies the base part and clones each entry; a null source list gives an empty list, and
        /// SelectedValue is left null in the copy.
        /// </summary>
        public CultureList(CultureList cultureList, bool copyKeys) : base(cultureList)
        {
            Values = new List<CultureListValue>();
            if (cultureList.Values != null)
            {
                foreach (CultureListValue value in cultureList.Values)
                {
                    Values.Add(new CultureListValue(value));
                }
            }
        }

        /// <summary>
        /// Neither constructor sets this, so it stays null until assigned.
        /// </summary>
        private CultureListValue _selectedValue;

        public CultureListValue SelectedValue
        {
            get { return _selectedValue; }
            set { _selectedValue = value; }
        }

        private List<CultureListValue> _values;

        public List<CultureListValue> Values
        {
            get { return _values; }
            set { _values = value; }
        }
    }

    public class CultureListValue
    {
        public CultureListValue() { }

        /// <summary>
        /// Carries KeyField and Value only; CultureListId keeps its default of 0 in the copy.
        /// </summary>
        public CultureListValue(CultureListValue cultureListValue)
        {
            KeyField = cultureListValue.KeyField;
            Value = cultureListValue.Value; 

        }

        private string _keyField;

        public string KeyField
        {
            get { return _keyField; }
            set { _keyField = value; }
        }

        private string _value;

        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        private long _cultureListId;

        public long CultureListId
        {
            get { return _cultureListId; }
            set { _cultureListId = value; }
        }
    }
}
