namespace alnevan.galnelio.domain
{
    /// <summary>
    /// Holds the error codes for domain operations.
    /// </summary>
    public static class DomainErrorCode
    {
        /// <summary>
        /// A general domain error.
        /// </summary>
        public const int DomainErrorGeneral = 5000;

        /// <summary>
        /// The domain key is already in use.
        /// </summary>
        public const int DomainKeyInUse = 5002;

        /// <summary>
        /// The domain key is invalid.
        /// </summary>
        public const int DomainKeyInvalid = 5001;

        /// <summary>
        /// The email address was not found.
        /// </summary>
        public const int EmailNotFound = 5003;

        /// <summary>
        /// The user already has an account.
        /// </summary>
        public const int UserAlreadyHasAnAccount = 5005;

        /// <summary>
        /// The command is not implemented.
        /// </summary>
        public const int CommandNotImplemented = 5004;
    }
}
