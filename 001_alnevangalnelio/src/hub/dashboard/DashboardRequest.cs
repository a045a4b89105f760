/*
 * Plain data holder with a settable ST string and an STEncrypted flag.
 */
namespace alnevan.galnelio.hub.dashboard
{
    using System;

    public class DashboardRequest
    {
        public bool STEncrypted { get; set; }
        public String ST { get; set; }
    }
}
