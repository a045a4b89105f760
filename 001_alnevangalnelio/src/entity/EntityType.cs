/*
 * Entity kinds stored as bytes with fixed numbers, plus a deployment type.
 */
using System;

namespace alnevan.galnelio.entity
{
    /// <summary>
    /// Default is 9, not 0, so an uninitialised EntityType holds Document.
    /// </summary>
    public enum EntityType : byte
    {        
        Document = 0,
        ExpenseItem = 1,
        File = 2,
        Folder = 3,
        FundingItem = 4,
        Index = 5,
        Partition = 6,
        System = 7,
        FundingExpenseItem = 8,
        Default = 9
    }

    public enum EntitySetDeploymentType
    {
        Default = 0,
        Upgrade
    }
}
