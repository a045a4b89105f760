/*
 * Builds standalone HTML pages that embed a third-party video player or a PDF viewer. Each page
 * interpolates an id or address into a fixed template, and the embedded frame fills the page. All
 * methods but YoutubeUrl are extension methods on string, so a page can be built as
 * vimeoId.ToVimeoEmbeddedHtml().
 */
using alnevan.galnelio.utility;

namespace alnevan.galnelio.media
{
	public static class MediaVideoHelper
	{
		/// <summary>
		/// The id is placed directly into the embed path, and the query asks the player to autoplay
		/// with reduced branding.
		/// </summary>
		public static string ToYouTubeEmbeddedHtml(this string youtubeId)
		{
			return $@"
                <html style=""width: 100%; height: 100%; margin: 0px; padding: 0px;"">
                    <body style=""width: 100%; height: 100%; margin: 0px; padding: 0px;"">
                        <iframe width=""100%"" height=""100%"" src=""https://www.youtube-nocookie.com/embed/{youtubeId}?autoplay=1&modestbranding=1"" frameborder=""0"" allow=""autoplay; encrypted-media"" allowfullscreen></iframe>
                    </body>
                </html>";
		}

		/// <summary>
		/// Returns the same embed address that ToYouTubeEmbeddedHtml puts in its iframe, so the two
		/// strings must be changed together to stay in step.
		/// </summary>
		public static string YoutubeUrl(string youtubeId)
		{
			return $@"https://www.youtube-nocookie.com/embed/{youtubeId}?autoplay=1&modestbranding=1";
		}

		/// <summary>
		/// Unlike the other pages, the html element is sized to 98% with 1px margin and padding,
		/// and the query adds loop=1 and autopause=0 alongside autoplay.
		/// </summary>
		public static string ToVimeoEmbeddedHtml(this string vimeoId)
		{
			return $@"
                <html style=""width: 98%; height: 98%; margin: 1px; padding: 1px;"">
                    <body style=""width: 100%; height: 100%; margin: 0px; padding: 0px;"">
                        <embed style=""border:0;top:0;left:0;width:100%;height:100%""
                                src=""https://player.vimeo.com/video/{vimeoId}?autoplay=1&loop=1&autopause=0""
                                frameborder=""0"" allow=""autoplay;fullscreen"" allowfullscreen=""true""
                                vwmode=""transparent"">
                        </embed>
                    </body>
                </html>";
		}

		public static string ToWistiaEmbeddedHtml(this string wistiaId)
		{
			// Doubled braces escape the interpolated string and produce literal { } in the CSS
			// rule. The id appears twice, once in the script path and once in the wistia_async_
			// class name.
			return $@"
                <html style=""width: 100%; height: 100%; margin: 0px; padding: 0px;"">
                    <head>
                        <style type=""text/css""> body {{ overflow: hidden; }}</style>
                        <script src=""https://fast.wistia.com/embed/medias/{wistiaId}.jsonp?autoPlay=true"" async autoPlay></script>
                        <script src=""https://fast.wistia.com/assets/external/E-v1.js?autoPlay=true"" async autoPlay></script>
                    </head>
                    <body style=""width: 100%; height: 100%; margin: 0px; padding: 0px;"">
                        <div class=""wistia_embed wistia_async_{wistiaId}"" autoPlay=""true"" style=""width: 100%; height: 100%; margin: 0px; padding: 0px;"">&nbsp;</div>
                    </body>
                </html>";
		}

		/// <summary>
		/// Only this method URL-encodes its input, because a full address carries characters such
		/// as ? and &amp; that would otherwise break the viewer's url query value.
		/// </summary>
		public static string ToGoogleDocsPdfEmbeddedHtml(this string location)
		{
			return $@"
                <html style=""width: 100%; height: 100%; margin: 0px; padding: 0px;"">
                    <body style=""width: 100%; height: 100%; margin: 0px; padding: 0px;"">
                        <iframe src=""https://docs.google.com/viewer?url={location.UrlEncode()}&embedded=true"" frameborder=""0"" height=""100%"" width=""100%""></iframe>
                    </body>
                </html>";
		}
	}
}
