/*
 * Request shape carrying a single list of app strings.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.kpi.domain.snapshot
{
	public class ArchiveCreateRequest
	{
		public List<string> Apps { get; set; }
	}
}
