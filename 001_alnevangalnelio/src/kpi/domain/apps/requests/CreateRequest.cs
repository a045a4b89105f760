/*
 * Defines a type with no members and only an empty constructor.
 */
namespace alnevan.galnelio.kpi.domain.apps.requests
{
    public class CreateRequest
    {
        public CreateRequest()
        {

        }
    }
}
