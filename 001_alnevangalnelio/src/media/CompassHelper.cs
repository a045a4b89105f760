namespace alnevan.galnelio.media
{
    /// <summary>
    /// Names the compass point nearest to a heading in degrees: 0 is "N", 90 is "E", 350 is "N".
    /// </summary>
    public static class CompassHelper
    {
        private static readonly string[] _points = { "N", "NE", "E", "SE", "S", "SW", "W", "NW" };

        public static string ToCompassHeading(this decimal degrees)
        {
            var normalized = ((degrees % 360m) + 360m) % 360m;
            var index = (int)System.Math.Round(normalized / 45m, System.MidpointRounding.AwayFromZero) % _points.Length;
            return _points[index];
        }
    }
}
