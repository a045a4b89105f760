using Newtonsoft.Json;
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi.domain.snapshot
{
    /// <summary>
    /// A snapshot part that writes itself to a JSON writer, synchronously or not.
    /// </summary>
    public interface IJsonStreamable
    {
        Task SerializeAsync(JsonTextWriter writer);

        void Serialize(JsonTextWriter writer);
    }
}
