namespace alnevan.galnelio.utility
{
    /// <summary>
    /// The decimal place a value is rounded to, stored by number: Hundredths is two places.
    /// </summary>
    public enum RoundingScale
    {
        Hundredths = 2
    }
}
