/*
 * Defines the cost application template, a wizard whose steps run in the order added, starting
 * with application info and followed by cost-specific configuration steps.
 */
using System.ComponentModel.Composition;
using alnevan.resourcebuilder.kBuilder.Project.Templates.Cost;

namespace alnevan.resourcebuilder.kBuilder.Project.Templates
{
    /// <summary>
    /// NonShared gives every import its own instance, so entered step values are not shared between
    /// wizards.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CostApplicationTemplate : Template
    {
        public CostApplicationTemplate()
        {
            // The blank-application option stays hidden because IsBlankApplicationVisible is left
            // false.
            AddViewModel(new ApplicationInfoViewModel());
            AddViewModel(new CostInfoViewModel());
            AddViewModel(new AddEntitiesViewModel());
            AddViewModel(new AddCostUnitConfigurationViewModel());
            AddViewModel(new AddCostStatusConfigurationViewModel());
            AddViewModel(new AnchorSectionsViewModel());
            AddViewModel(new LogOptionsViewModel());
        }

        /// <summary>
        /// Gets the template name.
        /// </summary>
        public override string Name
        {
            get { return "Cost Application"; }
        }

        /// <summary>
        /// Gets a description about this application template.
        /// </summary>
        public override string Description
        {
            get { return "Defines a cost application using entity, view, and definitions."; }
        }
    }
}
