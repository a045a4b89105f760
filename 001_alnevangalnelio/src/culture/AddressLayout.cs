using System;
using System.Collections.Generic;

namespace alnevan.galnelio.culture
{
    public class AddressLayout
    {
        private List<AddressLayoutField> _layoutOrder;
        /// <summary>
        /// Maps each field to its position so the order checks below are constant-time.
        /// </summary>
        private Dictionary<AddressLayoutField, int> _orderLookupByField = new Dictionary<AddressLayoutField, int>();

        public string CultureCode { get; private set; }

        public bool IsReverseOrder { get; set; }

        public bool AreStateCityReversed { get; set; }

        public AddressLayout(List<AddressLayoutField> layoutOrder, string cultureCode)
        {
            if (layoutOrder == null || layoutOrder.Count == 0)
            {
                throw new ArgumentException("Address layout cannot be created with a null or empty order.", nameof(layoutOrder));
            }

            if (string.IsNullOrEmpty(cultureCode))
            {
                throw new ArgumentNullException(nameof(cultureCode), "Address layout cannot be created with a null or empty Culture Code.");
            }

            CultureCode = cultureCode;
            // The caller's list is kept by reference, so changing it later alters GetFieldOrder
            // but not the position lookup built below.
            _layoutOrder = layoutOrder;

            for (int i = 0; i < layoutOrder.Count; i++)
            {
                // Add throws ArgumentException if a field is listed twice, so a layout must not
                // repeat a field.
                _orderLookupByField.Add(layoutOrder[i], i);
            }

            // when creating the address layout, we are aware of the order the fields are supposed to be set in 
            // therefore, we initialize the IsReversOrder, and AreStateCityReversed bool values to the appropriate state.
            // however, the boolean members are settable to give the user the ability to swap the behavior if they 
            // wish to do so. If these two fields do not exist in the layout, don't change it's initialized value
            if (_orderLookupByField.ContainsKey(AddressLayoutField.StateProvince) && _orderLookupByField.ContainsKey(AddressLayoutField.Address1))
            {
                // StateProvince after Address1 is the normal order, as in the default layout at
                // index 3 versus 0; the reverse means the layout lists broad-to-narrow.
                if (_orderLookupByField[AddressLayoutField.StateProvince] > _orderLookupByField[AddressLayoutField.Address1])
                {
                    IsReverseOrder = false;
                }
                else
                {
                    IsReverseOrder = true;
                }
            }

            if (_orderLookupByField.ContainsKey(AddressLayoutField.StateProvince) && _orderLookupByField.ContainsKey(AddressLayoutField.City))
            {
                // With StateProvince at 3 and City at 2 in the default layout, this is false; in
                // the Japanese layout, at 2 and 3, it is true.
                if (_orderLookupByField[AddressLayoutField.StateProvince] > _orderLookupByField[AddressLayoutField.City])
                {
                    AreStateCityReversed = false;
                }
                else
                {
                    AreStateCityReversed = true;
                }
            }
        }

        public List<AddressLayoutField> GetFieldOrder()
        {
            // Returns a copy so callers cannot reorder the layout.
            return new List<AddressLayoutField>(_layoutOrder);
        }
    }
}
