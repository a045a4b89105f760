/*
 * Maps each LinkType to the URL path segment used for it; the six listed types get fixed segments,
 * and any other value falls back to its lowercased enum name.
 */
using System;

namespace alnevan.galnelio.environment
{
	public static class LinkTypeExtensions
	{
		public static string ToUrlPathPart(this LinkType linkType)
		{
			switch (linkType)
			{
				case LinkType.Document:
					return "link";
				case LinkType.File:
					return "file";
				case LinkType.Folder:
					return "folder";
				case LinkType.Page:
					return "pagelink";
				case LinkType.QR:
					return "qr";
				case LinkType.AppStart:
					return "app/start";
				default:
					return linkType.ToString().ToLower();
			}
		}
	}
}
