/*
 * Parses and rebuilds backslash-separated hub paths made of a workflow name, a step name and any
 * number of task names.
 */
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.hub.legacy
{
  public class LegacyHubPath
  {
    #region Constants
    public const string HUBPATH = "HubPath";
    #endregion Constants

    #region Properties
    public string WorkflowName 
    { 
      get; 
      protected set; 
    }
    public string StepName 
    { 
      get; 
      protected set; 
    }
    private List<string> _taskNames = new List<string>();
    public IEnumerable<string> TaskNames
    {
      get
      {
        return _taskNames;
      }
    }
    #endregion

    public static LegacyHubPath Parse(string path)
    {
      // Null or empty input returns null rather than a path.
      if ( !string.IsNullOrEmpty(path) )
      {
        // All spaces are removed before splitting, so "Flow A\Step" gives workflow "FlowA" and
        // step "Step".
        string[] pathParts = path.Replace(" ", string.Empty).Split('\\');
        var hubPath = new LegacyHubPath();

        if ( pathParts.Length > 1)
        {
          hubPath.WorkflowName = pathParts[0];
          hubPath.StepName = pathParts[1];
          if ( pathParts.Length > 2 )
          {
            // Parts after the second become task names in order: "W\S\T1\T2" gives tasks T1 and
            // T2.
            hubPath._taskNames = new List<string>();
            for ( var i = 2; i < pathParts.Length; i++ )
            {
              hubPath._taskNames.Add(pathParts[i]);
            }
          }
        }
        else
        {
          hubPath.WorkflowName = pathParts[0];
          // With no backslash the text names only the workflow and the step defaults to "Start",
          // so "Flow" rebuilds as Flow\Start.
          hubPath.StepName = "Start";
        }

        return hubPath;
      }
      return null;
    }

    private LegacyHubPath()
    {
    }

    #region Public
    public override string ToString()
    {
      // Rejoins the parts with backslashes; spaces removed by Parse are not restored.
      var builder = new System.Text.StringBuilder(string.Format("{0}\\{1}", WorkflowName, StepName));
      foreach (var taskName in _taskNames)
      {
        builder.AppendFormat(@"\{0}", taskName);
      }
      return builder.ToString();
    }
    #endregion Public
  }
}
