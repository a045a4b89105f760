/*
 * Pulls the body and head sections out of stored message markup and rebuilds them into a plain
 * html document. GetMessageBody accepts either a BodyText wrapper holding a CDATA section or an
 * html body tag. GetFullMessage combines its output with that of GetMessageHead.
 */
using System.Text;
using System.Text.RegularExpressions;

namespace alnevan.galnelio.messaging
{
	public class MessageContentHelper
	{
		#region Public
		public static string BodyTagEnd = "</body>";
		public static string BodyTagStart = "<body>";
		public static string HeadTagEnd = "</head>";
		public static string BodyTextTagStart = "<BodyText>";
		public static string CDataTagEnd = "]]>";
		public static string CDataTagStart = "<![CDATA[";
		public static string HtmlOpenTagStart = "<html";
		public static string BodyOpenTagStart = "<body";
		public static string HeadOpenTagStart = "<head";
		public static Regex BodyTagStartRegex = new Regex("<body[^>]*>", RegexOptions.IgnoreCase | RegexOptions.Compiled);
		public static Regex HeadTagStartRegex = new Regex("<head\\b[^>]*>", RegexOptions.Compiled);

		public static bool HasBodyTextTag(string body)
		{
			return body.StartsWith(BodyTextTagStart);
		}

		/// <summary>
		/// With a leading &lt;BodyText&gt;, this returns what lies inside the CDATA section; 9 is
		/// the length of "&lt;![CDATA[". Otherwise, when "&lt;body" appears, it returns the text
		/// between the opening body tag and "&lt;/body&gt;", so "&lt;body
		/// class='a'&gt;Hi&lt;/body&gt;" gives "Hi". Any other input comes back unchanged. The
		/// input must be non-null, and the closing "]]&gt;" or "&lt;/body&gt;" must be present.
		/// </summary>
		public static string GetMessageBody(string body)
		{
			string returnBody = body;
			if (returnBody.StartsWith(BodyTextTagStart))
			{
				var contentStart = returnBody.IndexOf(CDataTagStart) + 9;
				var contentEnd = returnBody.IndexOf(CDataTagEnd, contentStart);
				returnBody = returnBody.Substring(contentStart, contentEnd - contentStart);
			}
			else if (returnBody.Contains(BodyOpenTagStart))
			{
				var match = MessageContentHelper.BodyTagStartRegex.Match(returnBody);
				var contentStart = match.Index + match.Length;
				var contentEnd = returnBody.IndexOf(BodyTagEnd, contentStart);
				returnBody = returnBody.Substring(contentStart, contentEnd - contentStart);
			}

			return returnBody;
		}

		/// <summary>
		/// The head regex is case-sensitive and needs a word boundary after "head", so
		/// "&lt;header&gt;" is not taken as a head tag; no match returns an empty string.
		/// </summary>
		public static string GetMessageHead(string content)
		{
			string returnHead = string.Empty;
			var match = HeadTagStartRegex.Match(content);
			if (match.Success)
			{
				var contentStart = match.Index + match.Length;
				var contentEnd = content.IndexOf(HeadTagEnd, contentStart);
				returnHead = content.Substring(contentStart, contentEnd - contentStart);
			}
			return returnHead;
		}

		public static string GetFullMessage(string content)
		{
			StringBuilder fullMessage = new StringBuilder();
			fullMessage.Append("<html><head>");
			fullMessage.Append(MessageContentHelper.GetMessageHead(content));
			fullMessage.Append("</head><body>");
			fullMessage.Append(MessageContentHelper.GetMessageBody(content));
			fullMessage.Append("</body></html>");
			return fullMessage.ToString();
		}
		#endregion
	}
}
