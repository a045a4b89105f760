namespace alnevan.galnelio.hub.validation
{
    /// <summary>
    /// Enumeration for validation mode.
    /// </summary>
    public enum ValidationMode
    {
        /// <summary>
        /// The visual mode strictly follows the rule property 'IsReadonly' and 
        /// 'Dependency' property's IsVisible settings.
        /// </summary>
        Visual,

        /// <summary>
        /// The data mode ignores rule property 'IsReadonly' and 'Dependency'
        /// property's IsVisible settings, meaning it will perform validation 
        /// even when input field is greyed-out (readonly) or behind a button 
        /// (not visible).
        /// </summary>
        Data
    }
}
