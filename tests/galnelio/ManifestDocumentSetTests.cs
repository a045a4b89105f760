/*
 * Serializes a ManifestDocumentSet through a JsonTextWriter and compares the exact JSON text it
 * produces.
 */
using System.Collections.Generic;
using System.IO;
using alnevan.galnelio.kpi.domain.snapshot;
using Newtonsoft.Json;
using Xunit;

namespace Program.Tests.galnelio
{
    public class ManifestDocumentSetTests
    {
        [Fact]
        public void TheSyncWriterGivesEachDocumentItsObject()
        {
            var set = new ManifestDocumentSet { Name = "Plans", Documents = new List<Document> { new PortableViewDocument { EntityId = 9, FileName = "a.pv", Name = "View" } } };
            var text = new StringWriter();

            set.Serialize(new JsonTextWriter(text));

            // The document appears as its own object with EntityId, FileName and Name, in that
            // order and with no type field, inside the Documents array.
            Assert.Equal("{\"Name\":\"Plans\",\"Documents\":[{\"EntityId\":9,\"FileName\":\"a.pv\",\"Name\":\"View\"}]}", text.ToString());
        }
    }
}
