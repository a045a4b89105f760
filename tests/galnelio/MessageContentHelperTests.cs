/*
 * Checks that GetFullMessage adds the html wrapper and an empty head without taking the header
 * element for an existing head.
 */
using alnevan.galnelio.messaging;
using Xunit;

namespace Program.Tests.galnelio
{
    public class MessageContentHelperTests
    {
        [Fact]
        public void AHeaderElementIsNotTakenForTheHead()
        {
            Assert.Equal("<html><head></head><body><header>Hi</header></body></html>",
                MessageContentHelper.GetFullMessage("<body><header>Hi</header></body>"));
        }
    }
}
