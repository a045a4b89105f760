/*
 * Dev group entries as returned by the service, singly or wrapped in GetDevGroups, whose list
 * starts empty.
 */
using System.Collections.Generic;

namespace AppRepository.Client.Model
{
    public class GetDevGroup
    {
        public string Name { get; set; }
        public string Organization { get; set; }
        public string Role { get; set; }
        public bool CanPublish { get; set; }
        public string Release { get; set; }
        /// <summary>
        /// True when Release holds any non-empty text; null or empty means false.
        /// </summary>
        public bool IsRelease
        {
            get { return !string.IsNullOrEmpty(Release); }
        }
    }
    public class GetDevGroups
    {
        public List<GetDevGroup> DevGroups { get; set; }

        public GetDevGroups()
        {
            DevGroups = new List<GetDevGroup>();
        }
    }
}
