/*
 * Pairs a list of version strings with a list of Deployment records; both lists start out null.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.deployment
{
    public class DeploymentState
    {
        public List<string> versions { get; set; }
        public List<Deployment> deployments { get; set; }

        public DeploymentState()
        {

        }
    }
}
