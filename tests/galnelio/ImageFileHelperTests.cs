/*
 * Builds an image URL from an ImageFileRequest and reads its p parameter back with
 * ImageFileRequest.Parse, checking that app and image names are split out of the resource URI and
 * that the other fields return unchanged.
 */
using System;
using alnevan.galnelio.image;
using Xunit;

namespace Program.Tests.galnelio
{
    public class ImageFileHelperTests
    {
        [Fact]
        public void AnImageUrlCarriesTheAppAndImageNameAndTheSessionAsGiven()
        {
            // The token and key contain +, / and =, which carry meaning in a query string; the
            // test expects them back exactly as given.
            var request = new ImageFileRequest
            {
                ImageResourceUri = "res/appResource;name=Sales.Logo",
                DomainServiceUri = "https://host",
                DomainKey = "key+1",
                SessionToken = "ab+c/d=",
                DomainShareId = "share"
            };

            var url = ImageFileHelper.CreateImageUrl(request);

            Assert.StartsWith("https://host/domainresource/image?p=", url);
            // Adding 3 skips past "?p=" to the start of the parameter's value.
            var sent = ImageFileRequest.Parse(url.Substring(url.IndexOf("?p=", StringComparison.Ordinal) + 3));
            // The resource name Sales.Logo is split at the dot into app Sales and image Logo.
            Assert.Equal("Sales", sent.AppName);
            Assert.Equal("Logo", sent.ImageName);
            Assert.Equal("ab+c/d=", sent.SessionToken);
            Assert.Equal("key+1", sent.DomainKey);
            Assert.Equal("share", sent.DomainShareId);
        }
    }
}
