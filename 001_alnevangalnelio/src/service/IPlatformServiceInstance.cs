/*
 * Async contract that fetches app group information from controller settings and an
 * AppGroupInfoRequest, and returns it wrapped in a DataResult.
 */
using alnevan.galnelio.app;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using System.Threading.Tasks;

namespace alnevan.galnelio.service
{
    public interface IPlatformServiceInstance
    {
        Task<DataResult<AppGroupInfo>> GetAppGroupInfoAsync(ControllerSettings settings, AppGroupInfoRequest appGroupInfoRequest);
    }
}
