/*
 * An empty request type with no properties; it carries no parameters.
 */
using Newtonsoft.Json;

namespace alnevan.galnelio.ui
{
    public class GetMenusRequest
    {
        public GetMenusRequest()
        {
        }
    }
}
