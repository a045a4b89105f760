namespace alnevan.galnelio.entity
{
    /// <summary>
    /// Holds the lookup column types.
    /// </summary>
    public static class EntityColumnTypes
    {
        /// <summary>
        /// Defines a column as data type BIGINT.
        /// </summary>
        public const string BigInt = "BIGINT";

        /// <summary>
        /// Defines a column as data type TINYINT.
        /// </summary>
        public const string TinyInt = "TINYINT";

        /// <summary>
        /// Defines a column as data type INT.
        /// </summary>
        public const string Int = "INT";

        /// <summary>
        /// Defines a column as data type BIT.
        /// </summary>
        public const string Bit = "BIT";

        /// <summary>
        /// Defines a column as data type DATETIME.
        /// </summary>
        public const string DateTime = "DATETIME";

        /// <summary>
        /// Defines a column as data type DECIMAL.
        /// </summary>
        public const string Decimal = "DECIMAL(35,9)";

        /// <summary>
        /// Defines a column as data type NVARCHAR with a length of 256
        /// </summary>
        public const string NVarChar256 = "NVARCHAR(256)";

        /// <summary>
        /// Defines a column as data type NVARCHAR with a length of 4000
        /// </summary>
        public const string NVarChar4000 = "NVARCHAR(4000)";

        /// <summary>
        /// Defines a column as data type NVARCHAR with a max length.
        /// </summary>
        public const string NVarCharMax = "NVARCHAR(MAX)";
    }
}
