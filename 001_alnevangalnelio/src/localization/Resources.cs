namespace alnevan.galnelio.localization
{
    /// <summary>
    /// The client's own message texts; "%1" stands for the value a caller puts in.
    /// </summary>
    public static class Resources
    {
        public static string String_Argument_Null_Format => "The argument %1 must not be null.";
    }
}
