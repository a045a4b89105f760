// Stand-in for the app repository web service: only what the routes WebServiceClient calls need.
using System.Collections.Generic;
using AppRepository.Client.Model;

namespace AppRepositoryService
{
    /// <summary>
    /// The "AppRepository" section of appsettings.json: the port on 127.0.0.1, the accounts, the
    /// dev groups and who may publish to them, the user environments and the active projects.
    /// </summary>
    public class RepositorySettings
    {
        public int Port { get; set; }
        public bool CanProvideWorkItemDetails { get; set; }
        public List<UserSetting> Users { get; set; } = new List<UserSetting>();
        public List<DevGroupSetting> DevGroups { get; set; } = new List<DevGroupSetting>();
        public List<string> Environments { get; set; } = new List<string>();
        public List<GetProject> Projects { get; set; } = new List<GetProject>();
    }

    public class UserSetting
    {
        public string Name { get; set; }
        public string Password { get; set; }
    }

    /// <summary>
    /// Members may read the group; Publishers may also publish to it. A gated group takes
    /// changes only through publish requests.
    /// </summary>
    public class DevGroupSetting
    {
        public string Name { get; set; }
        public string Organization { get; set; }
        public string Release { get; set; }
        public bool Gated { get; set; }
        public List<string> Members { get; set; } = new List<string>();
        public List<string> Publishers { get; set; } = new List<string>();
    }
}
