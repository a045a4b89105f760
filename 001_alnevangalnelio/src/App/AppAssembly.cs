/*
 * Describes an assembly by culture, name, file name and raw file bytes, with lists of required and
 * resource assemblies that can nest further AppAssembly entries into a tree. The default
 * constructor starts both lists empty, and the copy constructor rebuilds the tree recursively.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.app
{
    public class AppAssembly
    {
        public string Culture { get; set; }
        public string Name { get; set; }
        public string FileName { get; set; }
        public byte[] FileData { get; set; }

        public List<AppAssembly> RequiredAssemblies { get; set; }
        public List<AppAssembly> ResourceAssemblies { get; set; }

        public AppAssembly()
        {
            RequiredAssemblies = new List<AppAssembly>();
            ResourceAssemblies = new List<AppAssembly>();
        }

        /// <summary>
        /// Each nested entry is copied through this same constructor, so the copy gets new
        /// AppAssembly objects at every level. A null list in the source becomes an empty one.
        /// </summary>
        public AppAssembly(AppAssembly appAssembly)
        {
            Culture = appAssembly.Culture; 
            Name = appAssembly.Name;
            FileName = appAssembly.FileName;

            RequiredAssemblies = new List<AppAssembly>();
            if (appAssembly.RequiredAssemblies != null)
            {
                foreach (AppAssembly a in appAssembly.RequiredAssemblies)
                {
                    RequiredAssemblies.Add(new AppAssembly(a));
                }
            }
            ResourceAssemblies = new List<AppAssembly>();
            if (appAssembly.ResourceAssemblies != null)
            {
                foreach (AppAssembly a in appAssembly.ResourceAssemblies)
                {
                    ResourceAssemblies.Add(new AppAssembly(a));
                }
            }
        }
    }
}
