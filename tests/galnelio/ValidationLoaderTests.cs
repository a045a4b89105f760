/*
 * Round-trips a Validation through ValidationLoader, checking that a MaxValue of zero is written
 * and read back as zero rather than dropped.
 */
using alnevan.galnelio.ui;
using alnevan.galnelio.ui.loader;
using Xunit;

namespace Program.Tests.galnelio
{
    public class ValidationLoaderTests
    {
        [Fact]
        public void AMaximumOfZeroIsKeptOnSave()
        {
            var loader = new ValidationLoader();

            var validation = loader.CreateFromXml(loader.CreateXml(new Validation { MaxValue = 0 }));

            Assert.Equal(0m, validation.MaxValue);
        }
    }
}
