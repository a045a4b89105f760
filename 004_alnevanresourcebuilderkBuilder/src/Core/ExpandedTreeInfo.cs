/*
 * Holds a tree's selected path and its expanded paths. The list starts empty and cannot be
 * replaced from outside.
 */
using System.Collections.Generic;


namespace alnevan.resourcebuilder.kBuilder.Core
{
  public sealed class ExpandedTreeInfo
  {
    public string SelectedPath { get; set; }
    public List<string> ExpandedPaths { get; private set; } = new List<string>();
  }
}
