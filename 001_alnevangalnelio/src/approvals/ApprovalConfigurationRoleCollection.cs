/*
 * Typed collection of ApprovalConfigurationRole items: the base PropertiedCollection holds the
 * entries and calls createApprovalConfigurationRole to wrap each item's PropertyCollection in a
 * role object.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.approvals
{
  public class ApprovalConfigurationRoleCollection : PropertiedCollection<ApprovalConfigurationRole>
  {
    /// <summary>
    /// New collections always get the fixed name ApprovalRoles.
    /// </summary>
    public ApprovalConfigurationRoleCollection( string name ) : base( "ApprovalRoles", createApprovalConfigurationRole )
    {
    }

    public ApprovalConfigurationRoleCollection( PropertyCollection properties ) : base( properties, createApprovalConfigurationRole )
    {
    }

    private static ApprovalConfigurationRole createApprovalConfigurationRole( PropertyCollection properties )
    {
      return new ApprovalConfigurationRole( properties );
    }

    private static class Names
    {
      public const string Approvals = "ApprovalRoles";
    }
  }
}
