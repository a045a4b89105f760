using System.Threading.Tasks;
using alnevan.galnelio.common;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.service;

namespace alnevan.galnelio.hub
{
    /// <summary>
    /// Submits hub events, with the entity data they act on, to the hub service.
    /// </summary>
    public interface IHubController
    {
        void Submit<T>(T hubEvent, EntityData[] entityDatas, DataResultHandler<ServiceCall<T>> dataResultHandler) where T : HubEvent;
        Task<DataResult<ServiceCall<T>>> SubmitAsync<T>(T hubEvent, EntityData[] entityDatas) where T : HubEvent;
    }
}
