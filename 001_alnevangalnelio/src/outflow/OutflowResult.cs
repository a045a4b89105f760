/*
 * Holds the reply of an outflow run: its name and the targets it produced. Targets starts as an
 * empty list rather than null.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.outflow
{
  public class OutflowResult 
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


    #region Targets
    private List<Target> _targets;

    public List<Target> Targets
    {
      get { return _targets; }
      set { _targets = value; }
    }
    #endregion
    #endregion


    #region Constructors
    public OutflowResult()
    {
      Targets = new List<Target>();
    }
    #endregion
  }
}
