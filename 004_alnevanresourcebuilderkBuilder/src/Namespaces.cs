// Namespaces that kBuilder's files import although no type of theirs is used; each is declared
// here so that the imports resolve.
namespace alnevan.resourcebuilder.Communication
{
}

namespace alnevan.resourcebuilder.kBuilder.ProjectExplorer.MenuOptions.Language
{
}

namespace alnevan.resourcebuilder.kBuilder.ProjectExplorer.MenuOptions.Main
{
}

namespace alnevan.resourcebuilder.kBuilder.ProjectExplorer.MenuOptions.Programs
{
}

namespace alnevan.resourcebuilder.kBuilder.ProjectExplorer.Behaviors
{
}

namespace alnevan.resourcebuilder.kBuilder.Utility
{
}

namespace alnevan.resourcebuilder.kBuilder.Utilities
{
}

namespace alnevan.resourcebuilder.kBuilder.Credentials
{
}

namespace alnevan.resourcebuilder.kBuilder.Documents
{
}

namespace alnevan.resourcebuilder.kBuilder.State
{
}

namespace alnevan.resourcebuilder.kBuilder.Tools.Output
{
}

namespace alnevan.resourcebuilder.kBuilder.Shell.SourceControl
{
}

namespace alnevan.resourcebuilder.kBuilder.Shell.Preview
{
}

namespace alnevan.resourcebuilder.kBuilder.Project.Digital2DSite.RuleXmlDef
{
}

namespace alnevan.resourcebuilder.kBuilder.Project.Migration
{
}
