/*
 * Group definitions, where each group has a name, label, description and a map from app key to a
 * list of role names. The constructors start with empty collections.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using alnevan.galnelio.group;

namespace alnevan.galnelio.Configuration.KpiModels.Groups
{
    public class GroupInfo
    {
        public GroupInfo()
        {
            AppRoles = new Dictionary<string, List<string>>();
        }

        public string Name { get; set; }

        /// <summary>
        /// JsonIgnore keeps Id out of JSON, so after a round trip it reads back as 0.
        /// </summary>
        [JsonIgnore]
        public long Id { get; set; }

        public string Label { get; set; }

        public string Description { get; set; }

        public Dictionary<string, List<string>> AppRoles { get; set; }
    }

    public class GroupsConfiguration : StaticAppConfiguration
    {
        public GroupsConfiguration()
        {
            this.Groups = new List<GroupInfo>();
        }

        public List<GroupInfo> Groups { get; set; }
    }
}
