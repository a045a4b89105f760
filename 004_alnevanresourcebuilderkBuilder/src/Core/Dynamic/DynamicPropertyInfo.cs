/*
 * Presents either a getter/setter method pair or a wrapped PropertyInfo as a PropertyInfo, so that
 * reflection-driven code can treat dynamic view model members like ordinary properties. A property
 * built from a real PropertyInfo (IsDefinedProperty) reads and writes through its accessor
 * methods. Any other one goes through IDynamicViewModel by Name. Attribute lists are extended with
 * DisplayName and Description taken from documentation, plus a Browsable entry. The attribute
 * arrays and the collection and bindability flags are computed on first read and then cached for
 * the life of the instance.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.resourcebuilder.kBuilder.Core.Documentation;
using System.ComponentModel;
using System.Linq;
using System;
using System.Collections;
using EditorAttribute = alnevan.galnelio.resourcebuilder.attribute.EditorAttribute;

namespace alnevan.resourcebuilder.kBuilder.Core.Dynamic
{
    [DebuggerDisplay("Name={Name}")]
    public sealed class DynamicPropertyInfo : PropertyInfo
    {
        /// <summary>
        /// Never null, because the constructor throws without a getter; Setter may be null, which
        /// makes CanWrite false.
        /// </summary>
        public MethodInfo Getter { get; private set; }
        public MethodInfo Setter { get; private set; }

        private string _name;
        private Type _propertyType;
        private Type _ownerType;
        private DocumentationInfo _documentationInfo;
        private bool _documentationFetched;
        private PropertyInfo _propertyInfo;
        /// <summary>
        /// Null means "not computed yet"; after the first read each flag keeps its value.
        /// </summary>
        private bool? _isCollection;
        private bool? _isCollectionProperty;
        private bool? _isEnumerable;
        private bool? _isReturnBindable;

        /// <summary>
        /// Kept separately for inherit false and inherit true, because the two calls can give
        /// different lists.
        /// </summary>
        private object[] _customAttributes;
        private object[] _customInheritedAttributes;

        public override Type PropertyType => _propertyType;
        public override PropertyAttributes Attributes => throw new NotImplementedException();
        public bool IsDefinedProperty { get; }

        public override bool CanRead => true;

        public override bool CanWrite
        {
            get
            {
                // A ReadOnlyAttribute with IsReadOnly true hides an existing setter; the check
                // uses the extended attribute list from GetCustomAttributes.
                var readOnly = GetCustomAttributes(true).OfType<ReadOnlyAttribute>().FirstOrDefault()?.IsReadOnly == true;
                return !readOnly && Setter != null;
            }
        }

        public bool IsCollection
        {
            get
            {
                if (_isCollection.HasValue)
                {
                    return _isCollection.Value;
                }
                var customAttributes = GetCustomAttributes(true);
                // True with a CollectionProxyAttribute, or when the type implements IList<> and
                // carries no EditorAttribute. GetInterfaces lists only inherited interfaces, so a
                // property typed as IList<X> itself doesn't match, while one typed List<X> does.
                _isCollection = customAttributes.OfType<CollectionProxyAttribute>().Any()
                    || (PropertyType.GetInterfaces().Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>))
                        && !customAttributes.OfType<EditorAttribute>().Any());
                return _isCollection.Value;
            }
        }

        public bool IsCollectionProperty
        {
            get
            {
                if (_isCollectionProperty.HasValue)
                {
                    return _isCollectionProperty.Value;
                }

                // Any array qualifies, whatever its element type.
                if (PropertyType.IsArray)
                {
                    _isCollectionProperty = true;
                    return true;
                }


                var interfaces = PropertyType.GetInterfaces();
                // Needs both an IList<> implementation and generic arguments on the property type
                // itself. A non-generic class deriving from List<Foo> has no GenericTypeArguments,
                // so it gives false.
                if (!interfaces.Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>))
                    || PropertyType.GenericTypeArguments.Length == 0)
                {
                    _isCollectionProperty = false;
                    return false;
                }

                // The first generic argument is taken as the element type, for example Foo for
                // List<Foo>. The result is true only when DynamicViewModel.HasModel reports false
                // for Foo, Foo is not abstract, and Foo has no AbstractAttribute.
                var childType = PropertyType.GenericTypeArguments[0];
                _isCollectionProperty = !DynamicViewModel.HasModel(childType)
                                        && !childType.IsAbstract
                                        && childType.GetCustomAttribute<AbstractAttribute>() == null;
                return _isCollectionProperty.Value;
            }
        }

        public bool IsEnumerable
        {
            get
            {
                if (_isEnumerable.HasValue)
                {
                    return _isEnumerable.Value;
                }

                // Only generic types qualify: List<int> gives true, while string and int[] give
                // false because neither is a generic type.
                _isEnumerable = PropertyType.IsGenericType
                                && (PropertyType.IsAssignableTo(typeof(IEnumerable))
                                || PropertyType.GetGenericTypeDefinition().IsAssignableTo(typeof(IEnumerable)));
                return _isEnumerable.Value;
            }
        }

        public bool IsReturnBindable
        {
            get
            {
                if (_isReturnBindable.HasValue)
                {
                    return _isReturnBindable.Value;
                }

                // Read from the attributes on the property's type, not from the property itself;
                // it is false when that type has no BindableAttribute.
                _isReturnBindable = PropertyType.GetCustomAttribute<BindableAttribute>()?.Bindable ?? false;
                return _isReturnBindable.Value;
            }
        }

        public bool HasPropertyName
        {
            get
            {
                var attribute = this.GetCustomAttribute<PropertyNameAttribute>();
                return attribute != null;
            }
        }

        public string PropertyName
        {
            get
            {
                var attribute = this.GetCustomAttribute<PropertyNameAttribute>();
                return attribute?.Name;
            }
        }

        public override string Name => _name;

        public override Type DeclaringType => _ownerType;
        public override Type ReflectedType => _ownerType;

        public DocumentationInfo DocumentationInfo
        {
            get
            {
                // A separate flag, rather than a null check, records that the lookup has run, so
                // that even a null result is fetched only once.
                if (!_documentationFetched)
                {
                    // Uses the wrapped PropertyInfo when there is one, otherwise the getter
                    // method.
                    _documentationInfo = _propertyInfo == null
                        ? Documentation.Documentation.GetDocumentation(Getter)
                        : Documentation.Documentation.GetDocumentation(_propertyInfo);
                    _documentationFetched = true;
                }

                return _documentationInfo;
            }
        }

        public DynamicPropertyInfo(Type owner, MethodInfo getter, MethodInfo setter, PropertyInfo propertyInfo = null)
        {
            // Both the name and the property type come from the getter, so there is nothing to
            // build from without it.
            if (getter == null)
            {
                throw new InvalidOperationException();
            }

            // For example, an accessor named get_Width yields "Width", while an ordinary method
            // named GetWidth keeps its full name.
            if (getter.IsSpecialName && getter.Name.StartsWith("get_"))
            {
                _name = getter.Name.Substring(4);
            }
            else
            {
                _name = getter.Name;
            }

            _propertyInfo = propertyInfo;
            _propertyType = getter.ReturnType;
            _ownerType = owner;
            Getter = getter;
            Setter = setter;
        }

        /// <summary>
        /// Throws through the other constructor when the property has no get accessor. Only this
        /// constructor sets IsDefinedProperty. A PropertyInfo passed to the first constructor
        /// supplies attributes and documentation, but values still go through IDynamicViewModel.
        /// </summary>
        public DynamicPropertyInfo(Type owner, PropertyInfo propertyInfo) : this(owner, propertyInfo.GetMethod, propertyInfo.SetMethod)
        {
            _propertyInfo = propertyInfo;
            IsDefinedProperty = true;
        }

        public IEnumerable<Type> GetCollectionTypes()
        {
            // An IsCollectionAttribute on the getter takes precedence. The attribute on
            // PropertyType is used when the getter has none or its CollectionTypes is null. The
            // result is empty if neither applies.
            IEnumerable<Type> collectionTypes = Getter.GetCustomAttribute<IsCollectionAttribute>()?.CollectionTypes;
            if (collectionTypes == null)
            {
                collectionTypes = PropertyType.GetCustomAttribute<IsCollectionAttribute>()?.CollectionTypes ?? Enumerable.Empty<Type>();
            }

            return collectionTypes;
        }

        public IEnumerable<Type> GetCollectionFilterTypes()
        {
            // Follows the same fallback order as GetCollectionTypes.
            IEnumerable<Type> filterTypes = Getter.GetCustomAttribute<IsCollectionAttribute>()?.CollectionFilterTypes;
            if (filterTypes == null)
            {
                filterTypes = PropertyType.GetCustomAttribute<IsCollectionAttribute>()?.CollectionFilterTypes ?? Enumerable.Empty<Type>();
            }

            return filterTypes;
        }

        public override MethodInfo[] GetAccessors(bool nonPublic)
        {
            throw new NotImplementedException();
        }

        public override object[] GetCustomAttributes(bool inherit)
        {
            // Returns the cached array for the requested inherit flavour; the same array instance
            // is handed to every caller.
            if (!inherit)
            {
                if (_customAttributes != null)
                {
                    return _customAttributes;
                }
            }
            else if (_customInheritedAttributes != null)
            {
                return _customInheritedAttributes;
            }

            // Defined properties return their attributes as they are, without the added display,
            // description or browsable entries.
            if (IsDefinedProperty)
            {
                var attribs = _propertyInfo.GetCustomAttributes(inherit);
                if (!inherit)
                {
                    _customAttributes = attribs;
                }
                else
                {
                    _customInheritedAttributes = attribs;
                }

                return attribs;
            }
            var customAttributes = _propertyInfo?.GetCustomAttributes(inherit) ?? Getter.GetCustomAttributes(inherit);

            var count = customAttributes.Length;


            // Sizes the array as the original count, plus 2 when documentation exists, plus 1 when
            // no BrowsableAttribute is present. For example, 3 attributes with documentation and
            // no Browsable give 6 slots: indexes 0–2 hold the copies, 3 DisplayName, 4 Description
            // and 5 Browsable.
            var attributesCount = count;
            if (DocumentationInfo != DocumentationInfo.Empty)
            {
                attributesCount += 2;
            }
            var addBrowsable = !customAttributes.Any(a => a is BrowsableAttribute);
            if (addBrowsable)
            {
                attributesCount++;
            }

            var all = new object[attributesCount];

            customAttributes.CopyTo(all, 0);
            if (DocumentationInfo != DocumentationInfo.Empty)
            {
                all[count++] = new DisplayNameAttribute(DocumentationInfo.Name);
                all[count++] = new DescriptionAttribute(DocumentationInfo.Summary);
            }

            if (addBrowsable)
            {
                // The added Browsable is false when an EditorAttribute is present, and true
                // otherwise.
                all[count++] = new BrowsableAttribute(!customAttributes.Any(a => a is EditorAttribute));
            }
            if (!inherit)
            {
                _customAttributes = all;
            }
            else
            {
                _customInheritedAttributes = all;
            }

            return all;
        }

        public override object[] GetCustomAttributes(Type attributeType, bool inherit)
        {
            // Matches by assignability, so subclasses of attributeType are included. The matches
            // are copied into an array typed as attributeType so callers can cast the result to
            // that array type. The cast to object[] works because array covariance applies to
            // reference element types.
            var attributes = GetCustomAttributes(inherit).Where(a => a.GetType().IsAssignableTo(attributeType)).ToArray();

            var array = Array.CreateInstance(attributeType, attributes.Length);
            attributes.CopyTo(array, 0);

            return (object[])array;
        }

        public override MethodInfo GetGetMethod(bool nonPublic)
        {
            return Getter;
        }

        public override ParameterInfo[] GetIndexParameters()
        {
            // Always non-indexed.
            return new ParameterInfo[0];
        }

        public override MethodInfo GetSetMethod(bool nonPublic)
        {
            return Setter;
        }

        public override object GetValue(object obj, BindingFlags invokeAttr, Binder binder, object[] index, System.Globalization.CultureInfo culture)
        {
            // Binder, index and culture are ignored. Any other property requires obj to implement
            // IDynamicViewModel, or the cast throws InvalidCastException.
            if (IsDefinedProperty)
            {
                return GetGetMethod().Invoke(obj, null);
            }
            return ((IDynamicViewModel)obj).GetPropertyValue(Name);
        }

        public override bool IsDefined(Type attributeType, bool inherit)
        {
            throw new NotImplementedException();
        }

        public override void SetValue(object obj, object value, BindingFlags invokeAttr, Binder binder, object[] index, System.Globalization.CultureInfo culture)
        {
            if (IsDefinedProperty)
            {
                // Writes mirror GetValue: defined properties go through the set accessor, and all
                // others go to IDynamicViewModel under Name.
                GetSetMethod().Invoke(obj, new[] { value });
                return;
            }
            ((IDynamicViewModel)obj).SetPropertyValue(Name, value);
        }
    }
}
