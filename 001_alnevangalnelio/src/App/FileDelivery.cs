/*
 * Groups delivery instructions with lists of files and links. The copy constructor does not chain
 * to the parameterless one, so it builds both lists itself. It then adds a new copy of each file
 * and link, and a null source list leaves an empty list.
 */
using alnevan.galnelio.resourcebuilder.attribute;
using System.Collections.Generic;
using System.ComponentModel;

namespace alnevan.galnelio.app
{
    [Bindable(true)]
    public class FileDelivery
    {
        private string _instructions;

        private List<FileDeliveryFile> _files;

        private List<FileDeliveryLink> _links;

        public FileDelivery()
        {
            this.Files = new List<FileDeliveryFile>();
            this.Links = new List<FileDeliveryLink>();
        }

        /// <summary>
        /// Instructions is assigned directly. Each list is created before its null check, so the
        /// copy never ends up with a null list even when the source has one.
        /// </summary>
        public FileDelivery(FileDelivery fileDelivery)
        {
            this.Instructions = fileDelivery.Instructions;
            this.Files = new List<FileDeliveryFile>();
            if (fileDelivery.Files != null)
            {
                foreach (FileDeliveryFile file in fileDelivery.Files)
                {
                    // Each file's copy shares the source file's byte array, because
                    // FileDeliveryFile's copy constructor assigns Data directly.
                    this.Files.Add(new FileDeliveryFile(file));
                }
            }
            this.Links = new List<FileDeliveryLink>();
            if (fileDelivery.Links != null)
            {
                foreach (FileDeliveryLink link in fileDelivery.Links)
                {
                    this.Links.Add(new FileDeliveryLink(link));
                }
            }
        }

        [Bindable(true)]
        public string Instructions
        {
            get { return _instructions; }
            set { _instructions = value; }
        }

        [Bindable(true)]
        public List<FileDeliveryFile> Files
        {
            get { return _files; }
            set { _files = value; }
        }

        [Bindable(true)]
        public List<FileDeliveryLink> Links
        {
            get { return _links; }
            set { _links = value; }
        }
    }
}
