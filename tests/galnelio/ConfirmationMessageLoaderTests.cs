/*
 * Checks that the confirmation loader builds items only from Confirmation children. The sibling
 * Error element is skipped, leaving one result with the caption Sure?.
 */
using System.Xml.Linq;
using alnevan.galnelio.message.loader;
using Xunit;

namespace Program.Tests.galnelio
{
    public class ConfirmationMessageLoaderTests
    {
        [Fact]
        public void ConfirmationsAreReadFromConfirmationElementsNotErrorElements()
        {
            var confirmationsXml = XElement.Parse(
                "<Confirmations><Confirmation Caption=\"Sure?\" /><Error Caption=\"Failed\" /></Confirmations>");

            var confirmations = new ConfirmationMessageLoader().CreateListFromXml(confirmationsXml);

            Assert.Equal("Sure?", Assert.Single(confirmations).Caption);
        }
    }
}
