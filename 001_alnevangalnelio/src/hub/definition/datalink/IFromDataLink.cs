/*
 * Exposes the from value of a data link as a string.
 */
namespace alnevan.galnelio.hub.definition.datalink {
  public interface IFromDataLink {
    string From();
  }
}
