/*
 * Pairs one markup with its items; Items starts as an empty list.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.file
{
    public class GetMarkupResult
	{
		public FileMarkup Markup { get; set; }
		public List<FileMarkupItem> Items { get; set; }

		public GetMarkupResult()
		{
			Items = new List<FileMarkupItem>();
		}
	}
}
