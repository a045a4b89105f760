namespace alnevan.galnelio.entity
{
    /// <summary>
    /// Defines the data type of an attribute.
    /// </summary>
    public enum EntityAttributeDataType : byte
    {
        /// <summary>
        /// An AutoNumber data type.
        /// </summary>
        AutoNumber,

        /// <summary>
        /// A Boolean data type.
        /// </summary>
        Boolean,

        /// <summary>
        /// A Currency data type.
        /// </summary>
        Currency,

        /// <summary>
        /// An Encrypted data type.
        /// </summary>
        Encrypted,

        /// <summary>
        /// A Date data type.
        /// </summary>
        Date,

        /// <summary>
        /// A Date/Time data type.
        /// </summary>
        DateTime,

        /// <summary>
        ///  An Email data type.
        /// </summary>
        EmailAddress,

        /// <summary>
        /// An Entity data type.
        /// This data type returns a GUID of an entity.
        /// </summary>
        Entity,

        /// <summary>
        ///  An EntityLockState data type.
        /// </summary>
        EntityLockState,

        /// <summary>
        /// A File data type.
        /// </summary>
        File,

        /// <summary>
        /// A GUID data type.
        /// </summary>
        Guid,

        /// <summary>
        /// An Integer data type.
        /// </summary>
        Integer,

        /// <summary>
        /// A Lookup data type.
        /// A lookup data type expands an entity reference and pulls back any attribute <para>defined in data source's selection.</para>
        /// </summary>
        Lookup,

        /// <summary>
        /// A Number data type.
        /// </summary>
        Number,

        /// <summary>
        /// A Percentage data type.
        /// </summary>
        Percentage,

        /// <summary>
        /// A Phone Number data type.
        /// </summary>
        PhoneNumber,

        /// <summary>
        /// A Selector data type.
        /// </summary>
        Selector,

        /// <summary>
        /// A SocialNetwork data type.
        /// </summary>
        SocialNetwork,

        /// <summary>
        /// A State data type.
        /// </summary>
        State,

        /// <summary>
        /// A Text data type.
        /// </summary>
        Text,

        /// <summary>
        /// An tokenized text data type.
        /// </summary>
        TextTokenized,

        /// <summary>
        /// A Time data type.
        /// </summary>
        Time,

        /// <summary>
        /// An unlimited text data type.
        /// </summary>
        UnlimitedText,

        /// <summary>
        /// A Rich Text data type.
        /// </summary>
        RichText,

        /// <summary>
        /// A URL data type.
        /// </summary>
        Url,

        /// <summary>
        /// An XML data type.
        /// </summary>
        Xml,

        /// <summary>
        /// Default. You shouldn't be creating entity attribtues with this data type.
        /// </summary>
        Default,

        /// <summary>
        /// Holds a partitioned entity def type's partition path as its value.
        /// </summary>
        PartitionSelector,

        /// <summary>
        /// A Tag Box data type.
        /// </summary>
        TagBox,

        /// <summary>
        /// An Auto Seqeunce type.
        /// </summary>
        AutoSequence,

        /// <summary>
        /// The access level data type.
        /// </summary>
        AccessLevel,

        /// <summary>
        /// The image data type.
        /// </summary>
        Image,

        /// <summary>
        /// A stored name that matches no other data type.
        /// </summary>
        Unknown,

        // The names below are the ones the loaders and helpers write and read; the first three
        // stand for a value that was never set.
        None,
        Null,
        Unassigned,
        String,
        NVarChar,
        ShortText,
        RecordIdentity,
        OscSlotPosting,

        // The names kBuilder's designers read.
        Template,
        EntityLink,
        Alias,
        Memo,
        Raw,
        Numeric,
        Reference,
        Int,
        Float,
        Decimal,
        Money,
        Enumeration,
        Variant,
        Classification,
        // The measure and wide-integer types kBuilder's report designer sends as numbers.
        Length,
        Ratio,
        LongInteger,

        // A value the platform calculates; kBuilder's hub template shows it read-only.
        Calculated
    }
}
