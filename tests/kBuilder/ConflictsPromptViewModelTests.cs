/*
 * Checks that taking the source side of a listed conflict removes that conflict from the prompt
 * once its merge handler reports success.
 */
using System.Threading.Tasks;
using alnevan.resourcebuilder.kBuilder.Shell.ApplicationRepository;
using Xunit;

namespace Program.Tests.kBuilder
{
    public class ConflictsPromptViewModelTests
    {
        static ConflictsPromptViewModelTests()
        {
            WpfRuntimeContext.Install();
        }

        [Fact]
        public void TakingTheSourceOfAConflictRemovesItOnceTheHandlerSucceeds()
        {
            var prompt = new ConflictsPromptViewModel();
            // The handler returns true only for TakeSource, so this choice counts as a successful
            // merge.
            prompt.AddConflict("Orders", "Dev_A", 3, "Dev_B", 4, type => Task.FromResult(type == ConflictsPromptViewModel.MergeType.TakeSource));

            prompt.Conflicts[0].TakeSource();

            Assert.Empty(prompt.Conflicts);
        }
    }
}
