namespace alnevan.galnelio.entity.data.state
{
    /// <summary>
    ///     Implemented by an object that will load and update entities using xml and the alnevan soap service.
    ///     See the EntityExtension extension method in alnevan.utils for a method to load using this
    /// </summary>
    /// <typeparam name="T">The type of DataScope to load and use for state</typeparam>
    public interface IEntityStateLoader<T>
    {
        /// <summary>
        ///     Validate an update or an add, and generate an xml document of the entity
        /// </summary>
        /// <param name="instance">The entity to validate, and serialize</param>
        /// <returns>
        ///     A string containing the standardised xml structure that describes the state of the entity and that can be used
        ///     for data transfer
        /// </returns>
        string CreateXml(T instance);

        /// <summary>
        ///     Convert from a standardised xml structure into the entity
        /// </summary>
        /// <param name="value">
        ///     A string containing the standardised xml structure that describes the state of the entity and that can be used
        ///     for data transfer
        /// </param>
        /// <returns>The instance that was loaded from state</returns>
        T CreateFromXml(string value);
    }
}
