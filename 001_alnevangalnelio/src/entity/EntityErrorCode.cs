/*
 * Assigns numeric entity error codes within the 6000 block. The groups are 6000 general, 6001 to
 * 6003 permissions, 6010 to 6017 save, single codes at 6020, 6050, 6060, 6070 and 6080, and 6100
 * to 6107 platform commands.
 */
using System;
using System.Security;

namespace alnevan.galnelio.entity
{
    /// <summary>
    /// As const ints these values are copied into calling code when it compiles, so renumbering one
    /// takes effect there only after a rebuild. Gaps such as 6004 to 6009 or 6021 to 6049 leave
    /// room to add codes to a group without moving existing ones.
    /// </summary>
    public static class EntityErrorCode
    {
        #region Entity Errors

        // General Error Codes
        public const int EntityErrorGeneral = 6000;

        // Permission Denied Errors
        public const int EntityDefPermissionDeniedRead = 6001;
        public const int EntityDefPermissionDeniedUpdate = 6002;
        public const int EntityDefPermissionDeniedCreate = 6003;
            
        // Entity Save Errors
        public const int EntitySaveRequiredFieldMissing = 6010;
        public const int EntitySaveExistingEntityNotFound = 6011;
        public const int EntitySaveIsDuplicateInHierarchy = 6012;
        public const int EntityEmailAddressAttributeInvalid = 6013;
        public const int EntitySaveInfiniteLoopDetected = 6014;
        public const int EntitySaveFailedNumericConstraints = 6015;
        public const int EntitySaveDuplicateAutoNumber = 6016;
        public const int EntitySaveArchivedPartition = 6017;

        // Entity Name Errors
        public const int EntityNameHasUnsupportedCharactersError = 6020;

        // Entity Action Errors
        public const int EntityActionDefinitionNotFound = 6050;

        //Entity Move Errors
        public const int EntityCantMoveIntoItself = 6060;

        //Lock Intent Errors 
        public const int LockViolation = 6070;
        
        //Activate Error
        public const int ActivateWithInactiveAncestor = 6080; 

        //Entity Platform Command Errors
        public const int EntityPlatformCommandParameterMissing = 6100;
        /// <summary>
        /// Platform command codes run consecutively from 6100, so the next free number in this
        /// group is 6108.
        /// </summary>
        public const int CreateDefaultEntityFailed = 6101;
        public const int PublicDataRequestError = 6102;
        public const int InvalidData = 6103;
        public const int NoRecipientEmail = 6104;
        public const int PublicDataRequestConfirmationMessageFaild = 6105;
        public const int PublicDataRequestExpired = 6106;
        public const int PublicDataRequestIncompleteData = 6107;
        #endregion
    }
}
