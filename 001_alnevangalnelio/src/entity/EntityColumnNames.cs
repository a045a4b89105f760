namespace alnevan.galnelio.entity
{
    /// <summary>
    /// Holds the lookup table column names.
    /// </summary>
    public static class EntityColumnNames
    {
        /// <summary>
        /// The AttributeName column name.
        /// </summary>
        public const string AttributeName = "AttributeName";

        /// <summary>
        /// The DataType column name.
        /// </summary>
        public const string DataType = "DataType";

        /// <summary>
        /// The EntityId column name.
        /// </summary>
        public const string EntityId = "EntityId";

        /// <summary>
        /// The LinkedEntityId column name.
        /// </summary>
        public const string LinkedEntityId = "LinkedEntityId";

        /// <summary>
        /// The LinkedEntityInstance column name.
        /// </summary>
        public const string LinkedEntityInstance = "LinkedEntityInstance";

        /// <summary>
        /// The LinkedEntityInstanceId column name.
        /// </summary>
        public const string LinkedEntityInstanceId = "LinkedEntityInstanceId";

        /// <summary>
        /// The LinkedPartitionId column name.
        /// </summary>
        public const string LinkedPartitionId = "LinkedPartitionId";

        /// <summary>
        /// The LinkedEntityDefName column name.
        /// </summary>
        public const string LinkedEntityDefName = "LinkedEntityDefName";

        /// <summary>
        /// The LinkedHubPath column name.
        /// </summary>
        public const string LinkedHubPath = "LinkedHubPath";

        /// <summary>
        /// The LinkedLastRemoveInstance column name.
        /// </summary>
        public const string LinkedLastRemoveInstance = "LinkedLastRemoveInstance";

        /// <summary>
        /// The LinkedEntityDomainKey column name.
        /// </summary>
        public const string LinkedEntityDomainKey = "LinkedEntityDomainKey";

        /// <summary>
        /// The LinkedAccessLevel column name.
        /// </summary>
        public const string LinkedAccessLevel = "LinkedAccessLevel";

        /// <summary>
        /// The Name column name.
        /// </summary>
        public const string Name = "Name";

        /// <summary>
        /// The NameId column name.
        /// </summary>
        public const string NameId = "NameId";

        /// <summary>
        /// The ValueType column name.
        /// </summary>
        public const string ValueType = "ValueType";

        /// <summary>
        /// The ValueBoolean column name is the boolean value of an attribute.
        /// </summary>
        public const string ValueBoolean = "ValueBoolean";

        /// <summary>
        /// The ValueDateTime column name is the dateTime value of an attribute.
        /// </summary>
        public const string ValueDateTime = "ValueDateTime";

        /// <summary>
        /// The ValueDecimal column name is the decimal value of an attribute.
        /// </summary>
        public const string ValueDecimal = "ValueDecimal";

        /// <summary>
        /// The ValueInt column name is the int value of an attribute.
        /// </summary>
        public const string ValueInt = "ValueInt";

        /// <summary>
        /// The ValueString column name is the string value of an attribute.
        /// </summary>
        public const string ValueString = "ValueString";

        /// <summary>
        /// The ValueText column name is the text value of an attribute.
        /// </summary>
        public const string ValueText = "ValueText";
    }
}
