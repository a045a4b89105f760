/*
 * Round-trips a Share through ShareLoader's XML writer and reader, checking that a share group id
 * of 42 comes back unchanged.
 */
using alnevan.galnelio.share;
using alnevan.galnelio.share.loader;
using Xunit;

namespace Program.Tests.galnelio
{
    public class ShareLoaderTests
    {
        [Fact]
        public void AShareKeepsItsShareGroupIdWhenSavedAndLoaded()
        {
            var loader = new ShareLoader();

            Share back = loader.CreateFromXml(loader.CreateXml(new Share { ShareGroupId = 42 }));

            Assert.Equal(42, back.ShareGroupId);
        }
    }
}
