/*
 * A dev group name with a list of app names, the list starting empty.
 */
using AppRepository.Common;
using System.Collections.Generic;

namespace AppRepository.Client.Model
{
    public class Install
    {
        public string DevGroup { get; set; }
        public List<string> Apps { get; set; }

        public Install()
        {
            Apps = new List<string>();
        }
    }
}
