/*
 * Reports progress of user contact operations: the IN members carry requested import and process
 * counts, and the OUT members return the current operation, available licenses, update time and
 * any global error.
 */
using System;

namespace alnevan.galnelio.user
{
    public class UserContactsOperationsInfo
    {
        public int ImportOperations { get; set; } // IN
        public int ProcessOperations { get; set; } // IN
        public int CurrentOperationTotal { get; set; } // OUT
        public int CurrentOperationIndex { get; set; } // OUT
        public UserOnboardingOperationType CurrentOperationType { get; set; } // OUT
        public long AvailableLicenses { get; set; } // OUT
        public long AvailableCostLicenses { get; set; } // OUT
        public DateTime LastUpdated { get; set; } // OUT
        public string GlobalErrorMessage { get; set; } // OUT
    }
}
