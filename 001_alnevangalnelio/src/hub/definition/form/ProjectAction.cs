/*
 * A copy form named ProjectAction that adds no values beyond what CopyForm provides.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.form
{
    [Bindable(true)]
    public class ProjectAction : CopyForm<ProjectAction>
    {
        public ProjectAction()
            : base("ProjectAction")
        {
        }

        public ProjectAction(PropertyCollection properties)
            : base(properties)
        {
        }
    }
}
