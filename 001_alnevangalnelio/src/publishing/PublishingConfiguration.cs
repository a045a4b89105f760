/*
 * Holds the list of publish item configurations. The copy constructor rebuilds the list item by
 * item through PublishItemConfiguration's copy constructor and passes copyKeys down, so the copy
 * and the source share no List instances.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.publishing
{
    public class PublishingConfiguration
    {
        private List<PublishItemConfiguration> _publishItemConfigs;
        public List<PublishItemConfiguration> PublishItemConfigs
        {
            get => _publishItemConfigs;
            set => _publishItemConfigs = value;
        }

        public PublishingConfiguration()
        {
            PublishItemConfigs = new List<PublishItemConfiguration>();
        }

        public PublishingConfiguration(PublishingConfiguration publishingConfiguration, bool copyKeys)
        {
            PublishItemConfigs = new List<PublishItemConfiguration>();
            // A null list in the source gives an empty list rather than null, so callers can
            // enumerate the copy directly.
            if (publishingConfiguration.PublishItemConfigs != null)
            {
                foreach (PublishItemConfiguration publishItemConfig in publishingConfiguration.PublishItemConfigs)
                {
                    PublishItemConfigs.Add(new PublishItemConfiguration(publishItemConfig, copyKeys));
                }
            }
        }

    }
}
