namespace alnevan.galnelio.entity.data.defaultvalue
{
    /// <summary>
    /// Encapsulates details of the default values
    /// </summary>
    public interface IDefaultValueBase
    {
        /// <summary>
        /// The value to be applied in the default scenario
        /// </summary>
        /// <returns></returns>
        object Value();

        /// <summary>
        /// The expected data type of the default value
        /// </summary>
        EntityAttributeDataType DataType { get; }
    }
}
