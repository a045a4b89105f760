/*
 * Links fetched JSON records into object graphs: JSON objects with an uppercase Id are catalogued
 * by that Id, and stubs carrying referenceType plus a lowercase id are filled from the catalogue.
 * resolveRecordReferences catalogues and then inflates JObject trees in place.
 * convertJsonDataToObjects deserializes an array into ExpandoObjects, catalogues them, then swaps
 * stubs for catalogued instances. With image processing on, cataloguing also groups Media image
 * objects by their CurrentFile's FileId. The lookups are never cleared, so later calls can resolve
 * to objects catalogued earlier.
 */
namespace alnevan.galnelio.datasource.data
{
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Dynamic;
  using System.Linq;
  using Newtonsoft.Json.Linq;
  using Newtonsoft.Json;
  using alnevan.galnelio.datasource.fetch;
  using alnevan.galnelio.reporting;
  using System.ComponentModel;

  public abstract class DataSourceDataHolderBase : IDataSourceDataHolder
  {
    private const string _propertyNameReferenceType = "referenceType";
    private const string _propertyNameScopeId = "ScopeId";
    private const string _propertyNameIdUpper = "Id";
    private const string _propertyNameIdLower = "id";
    private const string _propertyNameInflated = "inflated";
    private const int _maxInflationDepth = 2;

    /// <summary>
    /// Full JSON records keyed by Id, filled by catalogJsonObjects and read by inflateObjects; a
    /// duplicate Id keeps the last record seen.
    /// </summary>
    private Dictionary<long, JObject> _recordLookup = new Dictionary<long, JObject>();
    /// <summary>
    /// Stubs resolve to these shared instances, not to copies.
    /// </summary>
    private Dictionary<long, ExpandoObject> _objectLookup = new Dictionary<long, ExpandoObject>();
    private Dictionary<long, List<ExpandoObject>> _imageObjectsByFileId = new Dictionary<long, List<ExpandoObject>>();

    /// <summary>
    /// Ids of the JSON objects being inflated, innermost on top, used to stop cycles and cap
    /// nesting.
    /// </summary>
    private Stack<long> _inflationStack = new Stack<long>();
    private bool _processImages;

    static DataSourceDataHolderBase()
    {
      // Runs once before the first instance exists and registers the provider for every
      // ExpandoObject.
      TypeDescriptor.AddProvider(new ExpandoObjectTypeDescriptionProvider(), typeof(ExpandoObject));
    }

    public DataSourceDataHolderBase() : this(ReportDataSourceType.JSON, false)
    {
    }

    public DataSourceDataHolderBase(ReportDataSourceType dataSourceType, bool processImages = false)
    {
      _processImages = processImages;
      DataSourceType = dataSourceType;
    }

    public ReportDataSourceType DataSourceType { get; set; }

    public IDictionary<long, List<ExpandoObject>> ImageObjectsByFileId => _imageObjectsByFileId;

    public IEnumerable<long> ImageIds => _imageObjectsByFileId.Select(i => i.Key);

    public abstract string Name { get; set; }
    public abstract bool IsUriBased { get; }
    public abstract void AddRecords(FetchRecord[] records);
    public abstract void Finish();
    public abstract Uri GetDataUri();
    public abstract string GetData();
    public abstract string GetData(DataSourceDataFormat format);
    public abstract void Dispose();

    protected void catalogJsonObjects(IEnumerable<JToken> records)
    {
      foreach (JToken jt in records)
      {
        switch (jt)
        {
          case JObject jsonObject:
            if (jsonObject.TryGetValue(_propertyNameIdUpper, out JToken jsonIdToken))
            {
              long jsonId = jsonIdToken.Value<long>();
              // Objects marked with referenceType are stubs, so only full records enter the
              // lookup.
              if (!jsonObject.TryGetValue(_propertyNameReferenceType, out JToken jsonRefType))
              {
                _recordLookup[jsonId] = jsonObject;
              }
            }

            // Property values are walked recursively so records nested at any depth are
            // catalogued; only objects and arrays act further.
            IEnumerable<JToken> propValues = jsonObject.PropertyValues().Where(pv => null != pv || pv is JArray);
            catalogJsonObjects(propValues);
            break;
          case JArray jsonArray:
            catalogJsonObjects(jsonArray);
            break;
        }
      }
    }

    protected ExpandoObjectSource convertJsonDataToObjects(JArray jArray, string objectScopeId)
    {
      ExpandoObjectSource expObjects = new ExpandoObjectSource(objectScopeId);

      foreach (JToken jToken in jArray)
      {
        if (jToken is JObject jObj &&
          jObj.TryGetValue(_propertyNameIdUpper, out JToken jsonIdToken))
        {
          long jId = jsonIdToken.Value<long>();

          if (!jObj.TryGetValue(_propertyNameReferenceType, out JToken jRefType))
          {
            // Json.NET turns nested objects into ExpandoObjects, arrays into lists and integers
            // into long, which the later `is long` checks rely on.
            dynamic tempObj = JsonConvert.DeserializeObject<ExpandoObject>(jObj.ToString());
            tempObj.ScopeId = objectScopeId;
            expObjects.Add(tempObj);
          }
        }
      }

      // The whole batch is catalogued before any stub is resolved, so a stub can point at an
      // object later in the array.
      catalogExpandoObjects(expObjects, null);

      foreach (dynamic expObj in expObjects)
      {
        resolveChildObjectReferences(expObj);
      }

      return expObjects;
    }

    protected void catalogExpandoObjects(IEnumerable<object> objectList, string attributeName, ExpandoObject parentImageObject = null)
    {
      foreach (object obj in objectList)
      {
        if (obj is ExpandoObject expandoObj)
        {
          catalogExpandoObject(expandoObj, attributeName, parentImageObject);
        }
      }
    }

    protected void catalogExpandoObject(ExpandoObject expandoObject, string attributeName, ExpandoObject parentImageObject = null)
    {
      IDictionary<string, object> expandoDict = expandoObject;

      if (!expandoDict.ContainsKey(_propertyNameReferenceType))
      {
        // Only objects whose Id is a long are catalogued or descended into.
        if (expandoDict.TryGetValue(_propertyNameIdUpper, out object idObj) && idObj is long id)
        {
          _objectLookup[id] = expandoObject;

          if (_processImages && expandoDict.TryGetValue("entityDef", out object entityDefObj))
          {

            if (entityDefObj is string entityDef)
            {

              // Example: Media Id 10 with Type Image whose CurrentFile is FileData with FileId 99
              // adds Media 10 to the list for 99; the FileData object itself is not stored there.
              if (parentImageObject != null && entityDef == "alnevan_Core.alnevan_FileData" && attributeName == "CurrentFile" && expandoDict.TryGetValue("FileId", out object fileIdObj) && fileIdObj is long)
              {
                long fileId = (long)fileIdObj;
                if (!_imageObjectsByFileId.TryGetValue(fileId, out List<ExpandoObject> imageObjects))
                {
                  imageObjects = new List<ExpandoObject>();
                  _imageObjectsByFileId[fileId] = imageObjects;
                }

                imageObjects.Add(parentImageObject);
              }

              if (entityDef == "alnevan_Core.alnevan_Media" && expandoDict.TryGetValue("Type", out object imageTypeObj))
              {

                if (imageTypeObj is string imageType && imageType == "Image")
                {
                  // The Media object becomes the image parent handed to its own children.
                  parentImageObject = expandoObject;

                }
              }

            }
          }

          foreach (KeyValuePair<string, object> kvp in expandoDict)
          {
            // Children are walked with their property name as attributeName; a string is not an
            // IEnumerable<dynamic>, so text is skipped.
            if (kvp.Value is ExpandoObject expandoValue)
            {
              catalogExpandoObject(expandoValue, kvp.Key, parentImageObject);
            }
            else if (kvp.Value is IEnumerable<dynamic> arrayValue)
            {
              catalogExpandoObjects(arrayValue, kvp.Key, parentImageObject);
            }
          }
        }
      }
    }

    protected void resolveChildObjectReferences(ExpandoObject parentObject)
    {
      IDictionary<string, object> parentDict = parentObject;
      Dictionary<string, object> objectsToReplace = new Dictionary<string, object>();
      // The parent must already hold ScopeId or the indexer throws; each level sets it on its
      // children before recursing.
      string scopeId = parentDict[_propertyNameScopeId] as string;

      foreach (KeyValuePair<string, object> kvp in parentDict)
      {
        switch (kvp.Value)
        {
          case ExpandoObject kvpExpandoObj:
            (kvpExpandoObj as dynamic).ScopeId = scopeId;

            // A stub found in the lookup is swapped for the shared instance; a full child is
            // resolved recursively inside resolveObjectReference.
            if (resolveObjectReference(kvpExpandoObj, out ExpandoObject resolvedObjectRef))
            {
              objectsToReplace[kvp.Key] = resolvedObjectRef;
            }
            break;
          case IEnumerable<object> kvpEnumerableObj:
            ExpandoObjectSource kvpRefList = new ExpandoObjectSource(scopeId);
            foreach (object objectInArray in kvpEnumerableObj)
            {
              if (objectInArray is ExpandoObject expObj)
              {
                (expObj as dynamic).ScopeId = scopeId;

                if (resolveObjectReference(expObj, out ExpandoObject resolvedObjectRefInArray))
                {
                  kvpRefList.Add(resolvedObjectRefInArray);
                }
                else
                {
                  kvpRefList.Add(expObj);
                }
              }
            }

            // The rebuilt list replaces the original only when it holds at least one object.
            if (kvpRefList.Any())
            {
              objectsToReplace[kvp.Key] = kvpRefList;
            }

            break;
        }
      }

      // Replacements wait until after the loop because changing the dictionary while enumerating
      // it throws.
      foreach (KeyValuePair<string, object> replaceKvp in objectsToReplace)
      {
        parentDict[replaceKvp.Key] = replaceKvp.Value;
      }
    }

    protected bool resolveObjectReference(ExpandoObject expandoObject, out ExpandoObject replacementObject)
    {
      replacementObject = null;
      IDictionary<string, object> expandoDict = expandoObject;
      if (expandoDict.ContainsKey(_propertyNameReferenceType))
      {
        expandoDict.TryGetValue(_propertyNameIdLower, out object idObj);

        if (idObj is long referenceId)
        {
          if (_objectLookup.TryGetValue(referenceId, out ExpandoObject objectRef))
          {
            replacementObject = objectRef;
          }
        }
      }
      else
      {
        if (expandoDict.TryGetValue(_propertyNameIdUpper, out object idObj) && idObj is long recordId)
        {
          resolveChildObjectReferences(expandoObject);
        }
      }

      // False for full objects and for uncatalogued stubs, which then stay in place.
      return replacementObject != null;
    }

    protected void inflateObjects(IEnumerable<JToken> records)
    {
      foreach (JToken jt in records)
      {
        switch (jt)
        {
          case JObject jsonObject:
            bool containsId = jsonObject.TryGetValue(_propertyNameIdLower, out JToken jsonIdToken);
            bool doInflate = true;
            if (containsId)
            {
              long jsonId = jsonIdToken.Value<long>();
              // Example: with id 5 on the stack, inner id 7 sees count 1 and is inflated; an id 9
              // inside it sees count 2 and is left alone. An id already on the stack is skipped to
              // break cycles.
              doInflate = !_inflationStack.Contains(jsonId) && _inflationStack.Count < _maxInflationDepth;
              if (doInflate && jsonObject.TryGetValue(_propertyNameReferenceType, out JToken jsonRefType) && jsonRefType.Value<int>() == 1)
              {
                if (_recordLookup.TryGetValue(jsonId, out JObject jsonObjectReference))
                {
                  // A stub with referenceType 1 takes on the properties of its catalogued record.
                  jsonObject.ReplaceAll(jsonObjectReference.Children());
                }
              }

              // The id is pushed even when inflation is skipped so the pop below stays balanced.
              _inflationStack.Push(jsonId);
            }

            if (doInflate)
            {
              // The marker stops an object being walked twice, including a stub whose copied
              // record already carried it.
              if (!jsonObject.TryGetValue(_propertyNameInflated, out JToken jsonInflated) || !jsonInflated.Value<bool>())
              {
                jsonObject.Add(_propertyNameInflated, true);
                IEnumerable<JToken> propValues = jsonObject.PropertyValues().Where(pv => null != pv || pv is JArray);
                inflateObjects(propValues);
              }
            }

            if (containsId)
            {
              _inflationStack.Pop();
            }

            break;
          case JArray jsonArray:
            inflateObjects(jsonArray);
            break;
        }
      }
    }

    protected void resolveRecordReferences(FetchRecord[] records)
    {
      IEnumerable<JToken> attrValues = records.SelectMany(fr => fr.attributes.Values.Where(av => av is JObject || av is JArray));
      // Cataloguing must finish before inflation so stubs can find records from any attribute.
      catalogJsonObjects(attrValues);
      inflateObjects(attrValues);
    }
  }
}
