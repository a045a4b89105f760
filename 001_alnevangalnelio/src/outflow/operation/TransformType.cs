namespace alnevan.galnelio.outflow.operation
{
  /// <summary>
  /// How a transform operation turns its source entities into target items.
  /// </summary>
  public enum TransformType
  {
    Default
  }
}
