/*
 * Checks that a new workspace service with nothing loaded finds no definition by name and returns
 * an empty list for the workspace. Its xUnit collection keeps it from running alongside the other
 * workspace tests.
 */
using System.Threading.Tasks;
using alnevan.resourcebuilder.kBuilder.Services;
using Xunit;

namespace Program.Tests.kBuilder
{
    [Collection("kBuilder workspace")]
    public class WorkspaceServiceTests
    {
        [Fact]
        public async Task WithNoWorkspaceLoadedNoDefinitionIsFound()
        {
            var workspace = new WorkspaceService();

            Assert.Null(await workspace.GetWorkspaceDefinitionAsync("alnevan_Main", "alnevan_Core"));
            Assert.Empty(await workspace.GetWorkspaceDefinitionsAsync("alnevan_Main"));
        }
    }
}
