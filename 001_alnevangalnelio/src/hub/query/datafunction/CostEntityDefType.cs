/*
 * Tells expense items from funding items among cost entity definitions.
 */
using System;

namespace alnevan.galnelio.hub.query.datafunction
{
   
        [Serializable]
    public enum CostEntityDefType
    {
        ExpenseItem,
        FundingItem
    }
}
