/*
 * Root of a snapshot manifest holding a timestamp and a list of app document sets, written as a
 * top-level object whose Apps array holds each ManifestApp's own object.
 */
using alnevan.galnelio.file;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi.domain.snapshot
{
	public class SnapshotManifest : IJsonStreamable
	{
		
		public DateTime Timestamp { get; set; }
		
		public List<ManifestApp> Apps { get; set; }

		public SnapshotManifest()
		{
			// Apps starts as an empty list, so the serialization loops work on a freshly created
			// manifest.
			Apps = new List<ManifestApp>();
		}
		public async Task SerializeAsync(JsonTextWriter writer)
		{
			await writer.WriteStartObjectAsync();
			await writer.WritePropertyNameAsync("Timestamp");
			// Timestamp is written as a string formatted with the invariant culture, so the output
			// doesn't vary with the machine's locale settings.
			await writer.WriteValueAsync(Timestamp.ToString(System.Globalization.CultureInfo.InvariantCulture));

			await writer.WritePropertyNameAsync("Apps");
			await writer.WriteStartArrayAsync();
			foreach (var app in Apps)
			{
				await app.SerializeAsync(writer);
			}
			await writer.WriteEndArrayAsync();
			await writer.WriteEndObjectAsync();
		}

		public void Serialize(JsonTextWriter writer)
		{
			writer.WriteStartObject();
			writer.WritePropertyName("Timestamp");
			writer.WriteValue(Timestamp.ToString(System.Globalization.CultureInfo.InvariantCulture));

			writer.WritePropertyName("Apps");
			writer.WriteStartArray();
			foreach (var app in Apps)
			{
				app.Serialize(writer);
			}
			writer.WriteEndArray();
			writer.WriteEndObject();
		}
	}
}
