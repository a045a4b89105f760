/*
 * Typed list of PartitionInvitationTemplate items, created either under a new name or over an
 * existing PropertyCollection.
 */
using alnevan.galnelio.app;
using alnevan.galnelio.property;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.onboarding
{
  public class PartitionInvitationTemplateCollection : PropertiedCollection<PartitionInvitationTemplate>
  {
    public PartitionInvitationTemplateCollection(string name) : base(name, createPartitionInvitationTemplate) { }
    public PartitionInvitationTemplateCollection(PropertyCollection properties) : base(properties, createPartitionInvitationTemplate) { }

    /// <summary>
    /// Factory handed to the base class that wraps each item's PropertyCollection in a
    /// PartitionInvitationTemplate.
    /// </summary>
    static private PartitionInvitationTemplate createPartitionInvitationTemplate(PropertyCollection properties)
    {
      return new PartitionInvitationTemplate(properties);
    }
  }
}
