namespace alnevan.galnelio.datasource.data
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using Newtonsoft.Json;
  using alnevan.galnelio.datasource.fetch;
  using System.Dynamic;
  using System.Diagnostics;

  /// <summary>
  /// Exposes an ExpandoObject key as a bindable property through the provider registered for
  /// ExpandoObject.
  /// </summary>
  public class ExpandoObjectPropertyDescriptor : PropertyDescriptor
  {
    private const string _getActualComponentMethodName = "GetActualComponent";
    private const string _getPropertyValueMethodName = "GetPropertyValue";
    private const string _getNestedContextMethodName = "GetNestedContext";

    private Type _propertyType;

    public string LinkedEntityDefName { get; set; }

    public ExpandoObjectPropertyDescriptor(string name, Type propertyType, string linkedEntityDefName = null) : base(name, null)
    {
      _propertyType = propertyType;
      LinkedEntityDefName = linkedEntityDefName;
    }

    // Return true/false depending on whether you want this property to be read-only.
    public override bool IsReadOnly => false;

    // Return the type of the property.
    public override Type PropertyType => _propertyType ?? typeof(object);

    // Called to get the value of the property.
    public override object GetValue(object component)
    {
      if (component is IDictionary<string, object> expandoDict && expandoDict.ContainsKey(Name))
      {
        object propValue = expandoDict[Name];
        if (propValue is ExpandoObject)
        {
          // A nested object is wrapped in a one-element array when the caller is
          // GetActualComponent, or when GetPropertyValue is called from GetNestedContext; this
          // hangs on those method names, so renaming them or inlining changes the result.
          string getPropValueCaller = new StackFrame(1).GetMethod().Name;
          if (getPropValueCaller == _getActualComponentMethodName)
          {
            propValue = new object[] { propValue };
          }
          else if (getPropValueCaller == _getPropertyValueMethodName)
          {
            string getPropDescriptorCaller = new StackFrame(2).GetMethod().Name;
            if (getPropDescriptorCaller == _getNestedContextMethodName)
            {
              propValue = new object[] { propValue };
            }
          }
        }

        return propValue;
      }

      // Missing keys and components that are not dictionaries read as null.
      return null;
    }

    // Return the component type that the property belongs to.
    public override Type ComponentType => typeof(object);

    // Called to reset the state of the property based on what is using it.
    public override void ResetValue(object component)
    {
    }

    // Return whether we can reset the value.
    public override bool CanResetValue(object component)
    {
      // Always return false because we can't reset the underlying value.
      return false;
    }

    // Called to set the value of the property.
    public override void SetValue(object component, object value)
    {
      if (component is IDictionary<string, object> expandoDict)
      {
        expandoDict[Name] = value;
      }
    }

    // Called to test whether the value should be persisted.
    public override bool ShouldSerializeValue(object component)
    {
      // Always false, so no value is ever reported as needing to be persisted.
      return false;
    }

    public override string DisplayName => base.DisplayName;

    public override string Category => string.Empty;

    /// <summary>
    /// The property type comes from the current value; a null or missing value falls back to
    /// object.
    /// </summary>
    public static PropertyDescriptor GetProperty(string name, object obj)
    {
      Type propType = null;
      if (obj is IDictionary<string, object> expandoDict && expandoDict.ContainsKey(name))
      {
        var expandoProp = expandoDict[name];
        propType = expandoProp == null ? null : expandoProp.GetType();
      }

      return new ExpandoObjectPropertyDescriptor(name, propType);
    }
  }
}
