/*
 * Checks that a log entry collection built from another collection's Properties reads back the
 * same single entry, with its message Started.
 */
using alnevan.galnelio.diagnostics;
using Xunit;

namespace Program.Tests.galnelio
{
    public class LogEntryCollectionTests
    {
        [Fact]
        public void ACollectionBuiltFromStoredPropertiesKeepsItsEntries()
        {
            var entries = new LogEntryCollection();
            entries.Add(new LogEntry().Message("Started"));

            var reloaded = new LogEntryCollection(entries.Properties);

            Assert.Equal("Started", Assert.Single(reloaded).Message());
        }
    }
}
