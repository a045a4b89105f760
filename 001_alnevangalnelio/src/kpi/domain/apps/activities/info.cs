/*
 * Holds a plain name-and-label pair, with both values nullable.
 */
namespace alnevan.galnelio.kpi.domain.apps.activities
{
    public class info
    {
        public string? name { get; set; }

        public string? label { get; set; }
    }
}
