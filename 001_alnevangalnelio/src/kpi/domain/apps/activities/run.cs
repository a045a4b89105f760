/*
 * Carries an activity run in both directions: the activity, how its list is identified, the list
 * id, sets, parameters and optional server diagnostics.
 */
namespace alnevan.galnelio.kpi.domain.apps.activities
{
    using System.Collections.Generic;
    using alnevan.galnelio.diagnostics;
    using alnevan.galnelio.hub.definition.activity;
    using Newtonsoft.Json;

    public class run
    {
        public Activity? activity { get; set; }

        public runListIdentifier listIdentifier { get; set; }

        public long listId { get; set; }

        public List<runSet> sets { get; set; }

        public List<runParameter> parameters { get; set; }

        /// <summary>
        /// Newtonsoft leaves diagnostics out of the written JSON while it holds its default value.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public ServerDiagnostics diagnostics { get; set; }

        /// <summary>
        /// The lists start empty rather than null, and listIdentifier starts at None.
        /// </summary>
        public run()
        {
            listIdentifier = runListIdentifier.None;
            sets = new List<runSet>();
            parameters = new List<runParameter>();
        }

    }
}
