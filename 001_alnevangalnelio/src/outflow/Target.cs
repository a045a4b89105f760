/*
 * Models what an outflow run returns: a named Target holds TargetItems, and each item carries an
 * id, an Entity and a list of references. Target and TargetItem create their lists in their
 * constructors, so a new instance has empty collections, not null ones. TargetFileItem is a
 * separate flat record of file metadata (id, name, creator display name, creation time, size in
 * bytes and page count) and is not linked to the other two types here.
 */
using alnevan.galnelio.entity;
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.outflow
{
  #region Target
  public class Target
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


    #region Items
    private List<TargetItem> _items;

    public List<TargetItem> Items
    {
      get { return _items; }
      set { _items = value; }
    }
    #endregion
    #endregion


    #region Constructors
    public Target()
    {
      Items = new List<TargetItem>();
    }
    #endregion
  }
  #endregion


  #region TargetItem
  public class TargetItem
  {
    #region Properties
    #region Id
    private long _id;

    public long Id
    {
      get { return _id; }
      set { _id = value; }
    }
    #endregion


    #region Entity
    /// <summary>
    /// No default is set, so Entity stays null until it is assigned.
    /// </summary>
    private Entity _entity;

    public Entity Entity
    {
      get { return _entity; }
      set { _entity = value; }
    }
    #endregion


    #region References
    private List<TargetItemReference> _references;

    public List<TargetItemReference> References
    {
      get { return _references; }
      set { _references = value; }
    }
    #endregion
    #endregion


    #region Constructors
    public TargetItem()
    {
      References = new List<TargetItemReference>();
    }
    #endregion
  }
  #endregion


  #region TargetFileItem
  public class TargetFileItem
  {
    public long FileId { get; set; }
    public string FileName { get; set; }
    public string CreatedByDisplayName { get; set; }
    public DateTime CreatedDateTime { get; set; }
    public long SizeInBytes { get; set; }
    public long PageCount { get; set; }
  }
  #endregion
}
