namespace alnevan.galnelio.outflow.operation
{
  /// <summary>
  /// Base of the outflow operations: a description and the target the operation writes to.
  /// Subclasses copy their own fields in Copy.
  /// </summary>
  public class Operation
  {
    public Operation()
    {
    }

    public Operation(Operation operation)
    {
      Description = operation.Description;
      Target = operation.Target;
    }

    public string Description { get; set; }

    public string Target { get; set; }

    public virtual Operation Copy()
    {
      return new Operation(this);
    }
  }
}
