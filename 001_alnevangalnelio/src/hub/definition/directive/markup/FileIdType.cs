/*
 * How a file is identified, by guid or by id; defaults to Guid.
 */
namespace alnevan.galnelio.hub.definition.directive.markup {
  public enum FileIdType {
    Guid,
    Id
  }
}
