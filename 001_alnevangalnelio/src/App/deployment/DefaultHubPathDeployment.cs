using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.app.deployment
{
    /// <summary>
    /// Deployment step that sets the default hub path. Its type name is "DefaultHubPath"; its settings stay in the stored properties.
    /// </summary>
    [Bindable(true)]
    public class DefaultHubPathDeployment : AppDeployment
    {
        public new static class Names
        {
            public const string Name = "DefaultHubPath";
        }

        public DefaultHubPathDeployment() :
            base(Names.Name)
        {
        }

        public DefaultHubPathDeployment(PropertyCollection properties) :
            base(properties)
        {
        }
    }
}
