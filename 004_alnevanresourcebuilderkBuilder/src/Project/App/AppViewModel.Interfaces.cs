using Caliburn.Micro;

using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
using alnevan.resourcebuilder.kBuilder.Shell;

namespace alnevan.resourcebuilder.kBuilder.Project.App
{
	public partial class AppViewModel : DynamicViewModel<alnevan.galnelio.app.App>, IAppViewModel, IAppResourcesViewModel, IHandle<EnvironmentChangedEventMessage>, IHandle<ViewModelChangedEventMessage>, IHandle<XmlEditorSelectLineEventMessage>
	{
	}
}
