using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Threading.Tasks;
using alnevan.resourcebuilder.kBuilder.Services;
using Xunit;

namespace Program.Tests.kBuilder
{
    [Collection("kBuilder workspace")]
    public class ApplicationServiceTests
    {
        /// <summary>
        /// The project's save awaits SaveApp before it reports the app saved. An AppViewModel
        /// cannot be made without WPF, so the save here fails on the missing app, inside the save.
        /// </summary>
        [Fact]
        public async Task AFailedSaveFailsTheAwaitedTask()
        {
            var save = new ApplicationService().SaveApp(null);

            var failure = await Assert.ThrowsAsync<NullReferenceException>(() => save);
            Assert.Contains(nameof(ApplicationService.SaveApp), failure.StackTrace);
        }

        /// <summary>
        /// Publishing an app opened from a file sends prior revision 0; the repository's version
        /// conflict is first given to AutoResolveConflict, with no workspace copy to merge into.
        /// </summary>
        [Fact]
        public async Task AConflictOfAnAppWithNoWorkspaceCopyIsLeftForThePrompt()
        {
            var service = new ApplicationService();
            var container = new CompositionContainer();
            container.ComposeExportedValue(new WorkspaceService());
            container.SatisfyImportsOnce(service);

            Assert.False(await service.AutoResolveConflict("Orders", "alnevan_Main", 0, 1));
        }
    }
}
