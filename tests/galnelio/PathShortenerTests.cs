/*
 * Registers a snapshot file name with PathShortener and resolves it by the returned key, checking
 * that the file name comes back in its sanitized form.
 */
using alnevan.galnelio.path;
using alnevan.galnelio.snapshot;
using Xunit;

namespace Program.Tests.galnelio
{
    public class PathShortenerTests
    {
        [Fact]
        public void AFileNameTheSanitizerChangesResolvesFromTheKeyItWasRegisteredUnder()
        {
            var shortener = new PathShortener(new WebHostPathBuilder(), new PathSanitizer());
            var key = shortener.RegisterPath(new SnapshotItem { Timestamp = "20240101", PartitionPath = new[] { "Project" } }, "Plan: A.pdf");

            // The sanitizer has turned the colon into ^, and resolving the key gives that changed
            // name, not the one registered.
            Assert.Equal("Plan^ A.pdf", shortener.ResolvePath(key, "out").FileName);
        }
    }
}
