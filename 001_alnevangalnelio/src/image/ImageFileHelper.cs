using System;
using System.Linq;
using alnevan.galnelio.parameter;
using alnevan.galnelio.utility;
using alnevan.galnelio.service;

namespace alnevan.galnelio.image
{
    /// <summary>
    /// Turns an "/appResource;" resource reference into a link to the domain resource image
    /// endpoint.
    /// </summary>
    public class ImageFileHelper
    {
        /// <summary>
        /// The parameters that follow this token in ImageResourceUri carry the image name.
        /// </summary>
        private const string _appResourceToken = "/appResource;";
        /// <summary>
        /// "{resourceUri}" and "{p}" are filled by plain string replacement, not by String.Format.
        /// </summary>
        private const string _imageFileUriFormat = "{resourceUri}/domainresource/image?p={p}";

        /// <summary>
        /// Returns null when the resource URI has no app-resource token or no "name" parameter.
        /// This call overwrites AppName and ImageName on the given request.
        /// </summary>
        public static Uri CreateImageUri(ImageFileRequest imageRequest)
        {
            //Get data from the resource uri, parse it, convert to url form, put it in the
            // query string
            int indexOfAppResourceToken = imageRequest.ImageResourceUri.IndexOf(_appResourceToken);
            if (indexOfAppResourceToken > -1)
            {
                // Everything after the token is treated as the parameter string. For example,
                // "x/appResource;name=A" gives "name=A".
                int tokenEndLocation = indexOfAppResourceToken + _appResourceToken.Length;
                ParameterCollection imageParameters = ParameterHelper.CreateParameters(imageRequest.ImageResourceUri.Substring(tokenEndLocation, imageRequest.ImageResourceUri.Length - tokenEndLocation));

                if (imageParameters.HasParameter("name"))
                {
                    //We have to parse the name out, so we can supply the app and image individually to the request
                    imageRequest.AppName = ObjectNameHelper.GetAppNameFromRefValue(imageParameters["name"]);
                    imageRequest.ImageName = ObjectNameHelper.GetObjectNameFromRefValue(imageParameters["name"]);

                    //Serialize the data for the query string
                    string imageRequestString = imageRequest.ToString();

                    //Now create the url and return it
                    string urlString = _imageFileUriFormat.Replace("{resourceUri}", imageRequest.DomainServiceUri).Replace("{p}", imageRequestString);

                    try
                    {
                        // Only an absolute URL is accepted. Any parse failure is rethrown as
                        // HostException with the built text.
                        return new Uri(urlString, UriKind.Absolute);
                    }
                    catch
                    {
                        throw new HostException("Could not construct a valid url from {0}", urlString);
                    }
                }
            }

            return null;
        }

		/// <summary>
		/// Like CreateImageUri, but it leaves the request unchanged and returns a resolved string.
		/// It returns null under the same conditions.
		/// </summary>
		public static string CreateImageUrl(ImageFileRequest imageRequest)
		{
			//Get data from the resource uri, parse it, convert to url form, put it in the
			// query string
			int indexOfAppResourceToken = imageRequest.ImageResourceUri.IndexOf(_appResourceToken);
			if (indexOfAppResourceToken > -1)
			{
				int tokenEndLocation = indexOfAppResourceToken + _appResourceToken.Length;
				ParameterCollection imageParameters = ParameterHelper.CreateParameters(imageRequest.ImageResourceUri.Substring(tokenEndLocation, imageRequest.ImageResourceUri.Length - tokenEndLocation));

				if (imageParameters.HasParameter("name"))
				{
                    //We have to parse the name out, so we can supply the app and image individually to the request
                    var appName = ObjectNameHelper.GetAppNameFromRefValue(imageParameters["name"]);
                    var imageName = ObjectNameHelper.GetObjectNameFromRefValue(imageParameters["name"]);
                                        

                    var imageRequestLocal = new ImageFileRequest
                    {
                      AppName = appName,
                      ImageName = imageName,
                      DomainKey = imageRequest.DomainKey,
                      SessionToken = imageRequest.SessionToken,
                      DomainShareId = imageRequest.DomainShareId
                    };

                    //Serialize the data for the query string
                    string imageRequestString = imageRequestLocal.ToString();
                                        
					var DomainServiceUri = DomainResourceServiceFactory.ResolveDomainResourceUrl(_imageFileUriFormat
						.Replace("{resourceUri}", imageRequest.DomainServiceUri)
						.Replace("{p}", imageRequestString));

                    //Now create the url and return it
                    return DomainServiceUri;
				}
			}

			return null;
		}
    }
}
