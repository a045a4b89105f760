/*
 * A plain name and text value pair with no JSON settings.
 */
namespace alnevan.galnelio.kpi.domain.apps.activities
{   public class runParameter
    {
        public string name { get; set; }

        public string value { get; set; }
    }
}
