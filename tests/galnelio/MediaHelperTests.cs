/*
 * Writes photo metadata onto media image records with UpdateImageMetadata and builds media records
 * with CreateImage and CreateMedia, checking which attributes are filled, the compass heading
 * derived from the GPS direction, and how the source app label is built. The image helper starts
 * each call from a new, empty image record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.app;
using alnevan.galnelio.file;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.media;
using Xunit;

namespace Program.Tests.galnelio
{
    public class MediaHelperTests
    {
        /// <summary>
        /// Each call starts from an empty record of the media image entity definition.
        /// </summary>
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
            // Direction 93.5 is written as heading E; the latitude is set but not asserted, and
            // Orientation 90 ends up as Rotation 90.
            var record = image(new MediaMetadata().GpsDirection(93.5m).GpsLatitude(51.5m).GpsLongitude(-0.12m)
                .Artist("Ann").Orientation(90).DateTime(taken));

            Assert.Equal("E", record.String(MediaImageAttributes.CompassHeading));
            Assert.Equal(93.5m, record.Decimal(MediaImageAttributes.GpsDirection));
            Assert.Equal(-0.12m, record.Decimal(MediaImageAttributes.GpsLongitude));
            // The Artist value is stored under the Photographer attribute.
            Assert.Equal("Ann", record.String(MediaImageAttributes.Photographer));
            Assert.Equal(90m, record.Decimal(MediaImageAttributes.Rotation));
            Assert.Equal(taken, record.DateTime(MediaImageAttributes.DateTime));
        }

        /// <summary>
        /// 22.5 lies exactly between N and NE and gives NE; 350 wraps round to N; −90 maps to W,
        /// the same as 270.
        /// </summary>
        [Theory]
        [InlineData(22.5, "NE")]
        [InlineData(350, "N")]
        [InlineData(-90, "W")]
        public void AHalfwayHeadingRoundsUpAndHeadingsPastNorthOrBelowZeroWrapAround(double degrees, string point)
        {
            // The double is cast to decimal here because attribute arguments cannot be decimal.
            Assert.Equal(point, image(new MediaMetadata().GpsDirection((decimal)degrees)).String(MediaImageAttributes.CompassHeading));
        }

        [Fact]
        public void NoDirectionGivesNoHeadingAndNoMetadataWritesNothing()
        {
            var record = image(new MediaMetadata().Artist("Ann"));
            // Without a GpsDirection no heading is written, while the other metadata still is.
            Assert.Null(record.String(MediaImageAttributes.CompassHeading));
            Assert.Equal("Ann", record.String(MediaImageAttributes.Photographer));

            // With null metadata the record gets no Photographer attribute at all.
            Assert.False(image(null).HasAttribute(MediaImageAttributes.Photographer, false));
        }

        [Fact]
        public void AnImageMediaRecordHoldsItsFileCommentSourceAppAndHeading()
        {
            var file = new FileItem { FileName = "site.jpg" };
            // The comment has spaces at both ends; both the Caption and the Comments child are
            // expected to hold it trimmed.
            file.Comments.Add(" cracked kerb ");
            var photos = new AppInfo { Name = "alnevan_Photos", Label = "Photos" };
            // The group holds two apps, so the label is the group label and the app label joined:
            // Site - Photos.
            var group = new AppGroupInfo { Label = "Site", AppInfos = new List<AppInfo> { photos, new AppInfo() } };

            var media = MediaHelper.CreateImage(file, 7, group, photos, metadata: new MediaMetadata().GpsDirection(180m));

            Assert.Equal("alnevan_Core.alnevan_Media", media.EntityDef());
            Assert.Equal("Image", media.String("Type"));
            Assert.Equal("site.jpg", media.String("Title"));
            Assert.Equal("cracked kerb", media.String("Caption"));
            Assert.Equal("Site - Photos", media.String("SourceAppLabel"));
            // Direction 180 gives S on the nested Image record.
            Assert.Equal("S", media.Entities("Image", tryFill: false).Single().String(MediaImageAttributes.CompassHeading));
            Assert.Equal("cracked kerb", media.Entities("Comments", tryFill: false).Single().String("Comment"));
            var fileRecord = media.Entities("File", tryFill: false).Single();
            // CurrentFile and Files are expected to hold the same EntityData instance, not two
            // copies.
            Assert.Same(fileRecord.Entities("CurrentFile", tryFill: false).Single(), fileRecord.Entities("Files", tryFill: false).Single());

            // Once the group is down to the one app, the label drops the group prefix and is just
            // Photos.
            group.AppInfos.RemoveAt(1);
            Assert.Equal("Photos", MediaHelper.CreateMedia(file, 7, group, photos).String("SourceAppLabel"));
        }
    }
}
