using System;

namespace alnevan.galnelio.message.loader
{
    /// <summary>
    /// Message Xml definition names.
    /// </summary>
    public static class MessageXml
    {
        /// <summary>
        /// Message caption.
        /// </summary>
        public const String Caption = "Caption";

        /// <summary>
        /// Message code
        /// </summary>
        public const String Code = "Code";

        /// <summary>
        /// Message confirmation.
        /// </summary>
        public const String Confirmation = "Confirmation";

        /// <summary>
        /// Message confirmations.
        /// </summary>
        public const String Confirmations = "Confirmations";

        /// <summary>
        /// Message detail.
        /// </summary>
        public const String Detail = "Detail";

        /// <summary>
        /// Error message.
        /// </summary>
        public const String Error = "Error";

        /// <summary>
        /// Message error code.
        /// </summary>
        public const String ErrorCode = "ErrorCode";

        /// <summary>
        /// Error messages.
        /// </summary>
        public const String Errors = "Errors";

        /// <summary>
        /// Message notification.
        /// </summary>
        public const String Message = "Message";

        /// <summary>
        /// Message Type.
        /// </summary>
        public const String Type = "Type";

        /// <summary>
        /// Message Notification.
        /// </summary>
        public const String Notification = "Notification";
    }
}
