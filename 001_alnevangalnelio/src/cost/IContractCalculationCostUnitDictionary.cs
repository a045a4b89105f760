using System.Collections.Generic;

namespace alnevan.galnelio.cost
{
  /// <summary>
  /// Maps primary cost units used when doing calculations to associated cost units in the cost item, cost item line detail, and tax item line detail.
  /// </summary>
  public interface IContractCalculationCostUnitDictionary
  {
    /// <summary>
    /// Adds the specified cost unit to the the dictionary without any associated values.
    /// </summary>
    /// <param name="costUnitName">name of the cost unit.</param>
    void AddPrimaryCostUnit(string costUnitName);

    /// <summary>
    /// Adds the specified cost unit and associated cost unit values.
    /// </summary>
    /// <param name="primaryCostUnitName">name of the primary cost unit.</param>
    /// <param name="associatedCostUnitName">name of the associated cost unit.</param>
    void AddAssociatedCostUnit(string primaryCostUnitName, string associatedCostUnitName);

    /// <summary>
    /// Adds the specified cost unit and associated cost unit values and associates them with specific cost item type.
    /// </summary>
    /// <param name="primaryCostUnitName">name of the primary cost unit.</param>
    /// <param name="associatedCostUnitName">name of the associated cost unit.</param>
    /// <param name="costItemType">cost item type name.</param>
    void AddAssociatedCostItemType(string primaryCostUnitName, string associatedCostUnitName, string costItemType);

    /// <summary>
    /// Returns a dictionary of associated cost units given a primary cost unit.
    /// </summary>
    /// <param name="costUnitName">name of the primary cost unit.</param>
    /// <returns>a list of associated cost units. Returns null if the primary cost unit does not exist.</returns>
    Dictionary<string, string> GetPrimaryCostUnit(string costUnitName);

    /// <summary>
    /// Determines whether the specified primary cost unit has an associated cost unit.
    /// </summary>
    /// <param name="primaryCostUnitName">name of the primary cost unit.</param>
    /// <param name="associatedCostUnitName">name of the associated cost unit.</param>
    /// <returns><c>true</c> if the primary cost unit has the specified associated cost unit; otherwise, <c>false</c>.</returns>
    bool HasAssociatedCostUnit(string primaryCostUnitName, string associatedCostUnitName);

    /// <summary>
    /// Gets a value indicating whether this instance uses cost item types [determines what it associated by item type].
    /// </summary>
    /// <value>
    /// 	<c>true</c> if this instance uses cost item types; otherwise, <c>false</c>.
    /// </value>
    bool UsesCostItemType { get; }
  }
}
