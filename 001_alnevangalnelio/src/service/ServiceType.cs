/*
 * Five service kinds; Authentication is 0, so it is the default.
 */
namespace alnevan.galnelio.service
{
    public enum ServiceType
    {
        Authentication,
        Client,
        Community,
        Domain,
        Gateway
    }
}
