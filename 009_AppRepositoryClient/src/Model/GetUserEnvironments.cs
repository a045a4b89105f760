/*
 * User environment names and the wrapper list the GetUserEnvironments call deserializes into; the
 * list starts empty.
 */
using System.Collections.Generic;

namespace AppRepository.Client.Model
{
    public class GetUserEnvironment
    {
        public string Name { get; set; }
    }
    public class GetUserEnvironments
    {
        public List<GetUserEnvironment> UserEnvironments { get; set; }

        public GetUserEnvironments()
        {
            UserEnvironments = new List<GetUserEnvironment>();
        }
    }
}
