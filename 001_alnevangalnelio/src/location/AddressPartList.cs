/*
 * A list of AddressPart items that wraps a private List and implements IList by passing each call
 * to it. Add, Insert and the indexer setter reject null by throwing a ValidationException, so
 * parts stored through them are never null. Two extra methods work by name: Find returns the first
 * part whose Name matches regardless of case, and Remove by name drops every part whose Name
 * matches exactly.
 */
using alnevan.galnelio.data;
using alnevan.galnelio.exceptions;
using alnevan.galnelio.localization;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.location
{
  /// <summary>
  /// Extende the base list of objects to support a custom AddressPart specific events.
  /// </summary>
  public class AddressPartList : IList<AddressPart>
  {
    #region Public Member Methods

    public int IndexOf(AddressPart addressPart)
    {
      // Uses the static object.Equals, which accepts null on either side and otherwise defers to
      // the stored part's Equals; it returns the index of the first match.
      for( int index = 0; index < m_addressPartCollection.Count; index++ )
      {
        if( Equals( m_addressPartCollection[index], addressPart ) )
          return index;
      }

      return -1;
    }

    public void Insert(int index, AddressPart addressPart)
    {
      checkForNull( addressPart );
      m_addressPartCollection.Insert( index, addressPart );
    }

    public void RemoveAt(int index)
    {
      checkForNull( index );
      m_addressPartCollection.RemoveAt( index );
    }

    public AddressPart this[int index]
    {
      get { return m_addressPartCollection[index]; }
      set
      {
        checkForNull( value );
        m_addressPartCollection[index] = value;
      }
    }

    public void Add(AddressPart addressPart)
    {
      checkForNull( addressPart );
      m_addressPartCollection.Add( addressPart );
    }

    public void Clear()
    {
      m_addressPartCollection.Clear();
    }

    public bool Contains(AddressPart addressPart)
    {
      // A null argument returns false at once; otherwise the inner list's own equality check
      // decides.
      return addressPart == null ? false : m_addressPartCollection.Contains( addressPart );
    }

    public void CopyTo(AddressPart[] array, int index)
    {
      m_addressPartCollection.CopyTo( array, index );
    }

    public bool Remove(AddressPart addressPart)
    {
      // A null argument is never searched and gives false. Otherwise only the first part equal to
      // the argument, judged by the argument's Equals, is removed, and true is returned.
      if( null != addressPart )
      {
        int removeIndex = -1;

        for( int index = 0; index < m_addressPartCollection.Count; index++ )
        {
          if( addressPart.Equals( m_addressPartCollection[index] ) )
          {
            removeIndex = index;
            break;
          }
        }

        if( removeIndex > -1 )
        {
          m_addressPartCollection.RemoveAt( removeIndex );
          return true;
        }
      }

      return false;
    }

    public void Remove(string addressPartName)
    {
      // Removes every part with this Name, not just the first, using exact ordinal string
      // equality; with no match the list is left unchanged.
      m_addressPartCollection.RemoveAll( addressPart => addressPart.Name == addressPartName );
    }

    public int Count
    {
      get { return m_addressPartCollection.Count; }
    }

    public bool IsReadOnly
    {
      // Always false, so callers may add and remove freely.
      get { return false; }
    }

    public IEnumerator<AddressPart> GetEnumerator()
    {
      // Returns the inner List's enumerator, so changing the list during enumeration throws
      // InvalidOperationException.
      return this.m_addressPartCollection.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return this.m_addressPartCollection.GetEnumerator();
    }

    public AddressPart Find(string name)
    {
      // Lowercases both names, so Find("City") and Find("city") return the same part; it returns
      // null when no part matches.
      return m_addressPartCollection.FirstOrDefault(part => part.Name.ToLower() == name.ToLower());
    }

    #endregion Public Member Methods

    #region Private Member Methods

    /// <summary>
    /// Checks a specified value for null and raises an exception if it is.
    /// </summary>
    /// <param name="value">The value to check for null.</param>
    private void checkForNull( object value )
    {
      if (value == null)
      {
        // The message fills the %1 placeholder with the literal word value, whatever the caller's
        // argument was named.
        throw new ValidationException(DataStatusCode.DataSourceParameterIsInvalid,Resources.String_Argument_Null_Format.Replace("%1", "value"));
      }
    }  // End of method call CheckForNull

    #endregion Private Member Methods

    #region Private member fields
    private readonly List<AddressPart> m_addressPartCollection = new List<AddressPart>();
    #endregion Private member fields
  } // End of class AddressPartList declaration

}  // End of namespace alnevan.galnelio.location
