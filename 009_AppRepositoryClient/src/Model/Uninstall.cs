/*
 * Names a dev group and the list of apps to uninstall from it.
 */
using System.Collections.Generic;

namespace AppRepository.Client.Model
{
    public class Uninstall
    {
        public string DevGroup { get; set; }
        public List<string> Apps { get; set; }
        
        public Uninstall()
        {
            // Starting with an empty list lets callers add apps without a null check.
            Apps = new List<string>();
        }
    }
}
