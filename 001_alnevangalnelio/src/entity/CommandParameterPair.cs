namespace alnevan.galnelio.entity
{
    /// <summary>
    /// A named parameter that a caller adds to a copy command after the fixed ones.
    /// </summary>
    public class CommandParameterPair
    {
        public CommandParameterPair(string key, object value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; set; }

        public object Value { get; set; }
    }
}
