using System;
using System.Threading.Tasks;
using alnevan.resourcebuilder.kBuilder.Services;
using Xunit;

namespace Program.Tests.kBuilder
{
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
    }
}
