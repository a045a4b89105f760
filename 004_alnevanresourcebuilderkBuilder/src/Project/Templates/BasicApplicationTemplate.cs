using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace alnevan.resourcebuilder.kBuilder.Project.Templates
{
    /// <summary>
    /// NonShared gives every import a fresh instance, so its view models are never reused across
    /// wizard runs.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class BasicApplicationTemplate : Template
    {
        public BasicApplicationTemplate()
        {
            // Only this template offers the blank-application shortcut.
            AddViewModel(new ApplicationInfoViewModel() { IsBlankApplicationVisible = true });
            AddViewModel(new Hub.AddEntitiesViewModel());
            AddViewModel(new Hub.AnchorSectionsViewModel());
            AddViewModel(new Hub.LogOptionsViewModel());
        }

        /// <summary>
        /// Gets the template name.
        /// </summary>
        public override string Name
        {
            get { return "Basic Application"; }
        }

        /// <summary>
        /// Gets a description about this application template.
        /// </summary>
        public override string Description
        {
            get { return "Defines an application using entity, view, and definitions."; }
        }

        /// <summary>
        /// Gets the valid node names that support loads.
        /// </summary>
        protected override IEnumerable<string> ValidLoadNames
        {
            get
            {
                // Files whose root element is "HubApplication" are accepted besides files named
                // after this class.
                yield return "HubApplication";
            }
        }
    }
}
