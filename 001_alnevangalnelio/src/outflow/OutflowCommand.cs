using System;

namespace alnevan.galnelio.outflow
{
  /// <summary>
  /// Commands of the Outflow feature sent by OutflowController.
  /// </summary>
  [Serializable]
  public enum OutflowCommand
  {
    Run,
    GetDef,
    GetDefs
  }
}
