/*
 * Factory contract that supplies an IPlatformServiceInstance when asked.
 */
using alnevan.galnelio.service;

namespace alnevan.galnelio.service
{
    public interface IPlatformServiceProvider
    {
        IPlatformServiceInstance GetInstance();
    }
}
