/*
 * Lookup tables by name, each mapping a numeric key to its text.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace alnevan.galnelio.Configuration.KpiModels.Lookups
{
    public class LookupsConfiguration : Dictionary<string, Dictionary<long, string>>
    {
    }
}
