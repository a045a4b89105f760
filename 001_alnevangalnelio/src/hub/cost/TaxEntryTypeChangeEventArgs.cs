/*
 * Event data for TaxEntryTypeChanged, carrying the previous and new tax entry types; the
 * constructor takes the previous type first.
 */
using alnevan.galnelio.cost.feature.configuration;
using System;

namespace alnevan.galnelio.hub.cost
{
    public class TaxEntryTypeChangeEventArgs : EventArgs
    {
        public TaxEntryType NewTaxEntryType { get; private set; }
        public TaxEntryType PreviousTaxEntryType { get; private set; }

        public TaxEntryTypeChangeEventArgs(TaxEntryType previousTaxEntryType, TaxEntryType newTaxEntryType)
        {
            this.NewTaxEntryType = newTaxEntryType;
            this.PreviousTaxEntryType = previousTaxEntryType;
        }
    }
}
