using System;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.media;
using Xunit;

namespace Program.Tests.galnelio_D
{
    public class MediaHelperTests
    {
        private static EntityData image(MediaMetadata metadata)
        {
            var record = new EntityData("alnevan_Core.alnevan_MediaImage");
            MediaHelper.UpdateImageMetadata(record, metadata);
            return record;
        }

        [Fact]
        public void WritesThePhotoMetadataWithTheCompassPointOfItsDirection()
        {
            var taken = new DateTime(2026, 5, 4, 10, 30, 0, DateTimeKind.Utc);
            var record = image(new MediaMetadata().GpsDirection(93.5m).GpsLatitude(51.5m).GpsLongitude(-0.12m)
                .Artist("Ann").Orientation(90).DateTime(taken));

            Assert.Equal("E", record.String(MediaImageAttributes.CompassHeading));
            Assert.Equal(93.5m, record.Decimal(MediaImageAttributes.GpsDirection));
            Assert.Equal(-0.12m, record.Decimal(MediaImageAttributes.GpsLongitude));
            Assert.Equal("Ann", record.String(MediaImageAttributes.Photographer));
            Assert.Equal(90m, record.Decimal(MediaImageAttributes.Rotation));
            Assert.Equal(taken, record.DateTime(MediaImageAttributes.DateTime));
        }

        [Theory]
        [InlineData(22.5, "NE")]
        [InlineData(350, "N")]
        [InlineData(-90, "W")]
        public void AHalfwayHeadingRoundsUpAndHeadingsPastNorthOrBelowZeroWrapAround(double degrees, string point)
        {
            Assert.Equal(point, image(new MediaMetadata().GpsDirection((decimal)degrees)).String(MediaImageAttributes.CompassHeading));
        }

        [Fact]
        public void NoDirectionGivesNoHeadingAndNoMetadataWritesNothing()
        {
            var record = image(new MediaMetadata().Artist("Ann"));
            Assert.Null(record.String(MediaImageAttributes.CompassHeading));
            Assert.Equal("Ann", record.String(MediaImageAttributes.Photographer));

            Assert.False(image(null).HasAttribute(MediaImageAttributes.Photographer, false));
        }
    }
}
