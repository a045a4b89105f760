/*
 * Response shapes for definition queries. GetDefinition carries one definition with its Content
 * and revision ids, used by the single and per-group lookups. GetDefinitions wraps a list of
 * Definition metadata that is pre-created, so it is never null after construction.
 */
using AppRepository.Common;
using System.Collections.Generic;

namespace AppRepository.Client.Model
{
    public class GetDefinition
    {
        public string Name { get; set; }
        public string Extends { get; set; }
        public string DevGroupOrganization { get; set; }
        public string DevGroup { get; set; }
        public string Content { get; set; }
        public long AppRevisionId { get; set; }
        public long ?SourceAppRevisionId { get; set; }
    }

    public class GetDefinitions
    {
        public List<AppRepository.Client.Model.Definition> Definitions { get; set; }

        public GetDefinitions()
        {
            Definitions = new List<AppRepository.Client.Model.Definition>();
        }
    }
}
