/*
 * Plain data holder for one deployment record with public settable properties; the scheduled date,
 * time and server are kept as strings and are not parsed.
 */
using System;

namespace alnevan.galnelio.deployment
{
    public class Deployment
    {
        public int id { get; set; }
        public DateTime created { get; set; }
        public string version { get; set; }
        public string status { get; set; }
        public string details { get; set; }
        public bool deployed { get; set; }
        public string scheduledDate { get; set; }
        public string scheduledTime { get; set; }
        public string scheduledServer { get; set; }

        public Deployment()
        {

        }
    }
}
