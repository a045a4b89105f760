/*
 * Markup kinds, with Default as the zero value when unset.
 */
namespace alnevan.galnelio.hub.behavior {
  public enum MarkupType {
    Default,
    FundingOnly,
    FundingWithBalancedExpense
  }
}
