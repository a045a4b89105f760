/*
 * Company condition choices; an unset value is Default, not AlnevanCompany.
 */
namespace alnevan.galnelio.hub.condition {
  public enum CompanyIs {
    Default,
    AlnevanCompany
  }
}
