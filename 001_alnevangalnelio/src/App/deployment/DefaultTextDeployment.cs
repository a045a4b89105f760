using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.app.deployment
{
    /// <summary>
    /// Deployment step that fills a default text. Its type name is "DefaultText"; its settings stay in the stored properties.
    /// </summary>
    [Bindable(true)]
    public class DefaultTextDeployment : AppDeployment
    {
        public new static class Names
        {
            public const string Name = "DefaultText";
        }

        public DefaultTextDeployment() :
            base(Names.Name)
        {
        }

        public DefaultTextDeployment(PropertyCollection properties) :
            base(properties)
        {
        }
    }
}
