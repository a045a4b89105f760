using Newtonsoft.Json.Serialization;

namespace alnevan.galnelio.service.json
{
    /// <summary>
    /// Overridden because EntitySetDef's EntityDef dictionary contains property names that are entity names. 
    /// The base resolver converts first letter to lowercase.
    /// </summary>
    public class PropertyNameContractResolver : CamelCasePropertyNamesContractResolver
    {
        protected override string ResolveDictionaryKey(string dictionaryKey)
        {
            return dictionaryKey;
        }
    }
}
