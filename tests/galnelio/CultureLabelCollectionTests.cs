/*
 * Checks that a Label entry holding Key and Value child elements is read as one label with the key
 * Save. The stored collection still has a single entry afterwards.
 */
using alnevan.galnelio.app.supplement;
using alnevan.galnelio.property;
using Xunit;

namespace Program.Tests.galnelio
{
    public class CultureLabelCollectionTests
    {
        [Fact]
        public void ALabelEntryWithChildPropertiesStaysOneLabel()
        {
            var stored = PropertyCollection.Parse("<Labels><Label Key=\"Save\" Value=\"Save\"><Key Text=\"Save\" /><Value Text=\"Enregistrer\" /></Label></Labels>");

            var labels = new CultureLabelCollection(stored);

            Assert.Equal("Save", Assert.Single(labels).Key());
            Assert.Single(stored);
        }
    }
}
