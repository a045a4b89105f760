/*
 * Wraps one string so it can be loaded and saved as an object.
 */
namespace alnevan.galnelio.common
{
    public class StringValue
    {
        public string Value { get; set; }

        public StringValue(){}
        public StringValue(string value)
        {
            Value = value;
        }
    }
}
