/*
 * Describes an outflow definition: a name, a description and the list of its operations, as
 * returned by OutflowController.GetDef and GetDefs.
 */
using alnevan.galnelio.outflow.operation;
using System.Collections.Generic;

namespace alnevan.galnelio.outflow
{
  public class OutflowDef
  {
    #region Properties
    #region Name
    private string _name;

    public string Name
    {
      get { return _name; }
      set { _name = value; }
    }
    #endregion

    #region Description
    private string _description;

    public string Description
    {
      get { return _description; }
      set { _description = value; }
    }
    #endregion


    #region Operations
    private List<Operation> _operations;

    /// <summary>
    /// The list of operations in Package order.
    /// </summary>
    public List<Operation> Operations
    {
      get { return _operations; }
      set { _operations = value; }
    }
    #endregion
    #endregion


    #region Constructors
    public OutflowDef()
    {
      Operations = new List<Operation>();
    }

    /// <summary>
    /// Copy constructor. this() creates an empty list first, and each source operation is added as
    /// the result of its Copy method. A source with null Operations produces a definition with an
    /// empty list.
    /// </summary>
    public OutflowDef(OutflowDef outflowDef) : this()
    {
      Name = outflowDef.Name;
      Description = outflowDef.Description;

      if (outflowDef.Operations != null)
      {
        foreach (Operation operation in outflowDef.Operations)
        {
          Operations.Add(operation.Copy());
        }
      }
    }
    #endregion
  }
}
