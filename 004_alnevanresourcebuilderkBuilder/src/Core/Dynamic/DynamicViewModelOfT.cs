using Caliburn.Micro;
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using Gemini.Modules.Inspector.ViewModels;
using alnevan.galnelio.datasource;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.definition.dataexchange;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.hub.definition.variable;
using alnevan.galnelio.hub.definition.variable.cost;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.loader;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.setting;
using alnevan.galnelio.token;
using alnevan.galnelio.utility;
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.resourcebuilder.kBuilder.Core.Documentation;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step.TaskDef;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Variable.Expression;
using alnevan.resourcebuilder.kBuilder.Properties;
using alnevan.resourcebuilder.kBuilder.Services;
using alnevan.resourcebuilder.kBuilder.Shell;
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using CategoryAttribute = System.ComponentModel.CategoryAttribute;
using DesignerAttribute = alnevan.galnelio.resourcebuilder.attribute.DesignerAttribute;
using EditorAttribute = alnevan.galnelio.resourcebuilder.attribute.EditorAttribute;
using Expression = System.Linq.Expressions.Expression;

namespace alnevan.resourcebuilder.kBuilder.Core.Dynamic
{
	/// <summary>Represents a view model with a dynamically generated backing type derived from the specified resource type.</summary>
	/// <remarks>
	/// <para>The <see cref="DynamicViewModel"/> is used to create editors and build collections transparently for specified resource types. Use this for complex/multi-level resource definitions.</para>
	/// <para>General editors are identified from public instance properties that have <see cref="EditorAttribute"/>(s) applied.</para>
	/// <para>Collections are identified from public instance properties that declare <see cref="ICollection{T}"/>. When such a property exists, a new collection is built for it.</para>
	/// <para>View properties not declared in the resource type are automatically bound to the resource and treated the same as declared properties including editors and collections.</para>
	/// </remarks>
	public class DynamicViewModel<T> : ResourceViewModel<T>, IDynamicViewModel<T>, IDynamicViewModel, ICustomTypeProvider, ICloneableViewModel, IProvideResourcesViewModel, IProvideEntityDefsViewModel, IProvideRelativePathViewModel
	{
		#region Event Handlers
		/// <inheritdoc/>
		protected override void OnChildrenChanged(NotifyCollectionChangedEventArgs e)
		{
			// On removal, any bindable property still pointing at a removed child is cleared. This
			// also sets the resource property to null, so the model stops referencing a node that
			// is no longer in the tree.
			if (e.Action == NotifyCollectionChangedAction.Remove)
			{
				//remove any bindable property values
				foreach (var item in e.OldItems)
					foreach (var child in _bindableViewModels.ToArray())
						if (child.Value == item)
							SetBindableProperty(child.Key, null);
			}

			// The base handler runs after the bindable cleanup, so it sees the model already
			// detached.
			base.OnChildrenChanged(e);
		}
		#endregion

		#region Fields
		/// <summary>
		/// Represents the declared type that will serve as a model within the view model.
		/// </summary>
		protected DynamicType<T> _customType;

		private DynamicPropertyInfo _displayLabel;
		private string _description;
		private string _formattedDisplayLabel;
		private bool _documentationFetched;
		private DocumentationInfo _documentationInfo;
		private Dictionary<string, PropertyValue> _properties = [];
		private Dictionary<string, IResourceViewModel> _bindableViewModels = [];
		private InspectorViewModel _inspector;
		private string _displayName;
		#endregion

		#region Properties
		/// <summary>Gets a <see cref="TreeItemMenuViewModel"/> for pasting an option.</summary>
		protected TreeItemMenuViewModel PasteMenuItem { get; }

		/// <inheritdoc/>
		public override bool CanOpen => GetDesigner() != null;

		/// <inheritdoc/>
		public override Uri IconSource => ImageSourceHelper.GetResource(typeof(T).Name + ".png");

		/// <summary>Gets a value whether the type name and description should be displayed with the resource name. The default is 'true'.</summary>
		[Browsable(false)]
		public bool ShowDisplayType { get; set; } = true;

		/// <inheritdoc/>
		[Browsable(false)]
		public InspectorViewModel Inspector
		{
			// Built lazily so the inspector's object builder runs only when the inspector is first
			// shown, after the node is in the tree and its ancestor-dependent editors can resolve.
			get
			{
				if (_inspector == null)
				{
					_inspector = new InspectorViewModel();
					_inspector.SelectedObject = this.ToInspectableObject();
				}
				return _inspector;
			}
		}

		/// <summary>Gets the inferred type's documentation.</summary>
		protected DocumentationInfo DocumentationInfo
		{
			get
			{
				// A separate flag caches a null result too, so missing documentation is not looked
				// up again.
				if (!_documentationFetched)
				{
					_documentationInfo = Documentation.Documentation.GetDocumentation(typeof(T));
					_documentationFetched = true;
				}

				return _documentationInfo;
			}
		}

		/// <inheritdoc/>
		[Browsable(false)]

		public override string Name
		{
			get
			{
				// Name is surfaced only when T has a Name property that is not defined on the view
				// model. Otherwise it is null and setting it does nothing.
				if (HasProperty("Name") && !(DynamicViewModel.TryGetPropertyInfo<T>("Name", out var pi) && pi.IsDefinedProperty))
				{
					return ((IDynamicViewModel)this).GetPropertyValue("Name")?.ToString();
				}

				return null;
			}
			set
			{
				if (HasProperty("Name") && !(DynamicViewModel.TryGetPropertyInfo<T>("Name", out var pi) && pi.IsDefinedProperty))
				{
					SetPropertyValue("Name", value);
				}
			}
		}

		/// <inheritdoc/>
		public override string TreeDescription
		{
			get
			{
				// When no description is assigned, the type's documented summary is used.
				return _description ?? DocumentationInfo.Summary;
			}
			set
			{
				if (_description != value)
				{
					_description = value;
					NotifyOfPropertyChange(nameof(TreeDescription));
				}
			}
		}

		/// <inheritdoc/>
		[Browsable(false)]
		public override string DisplayName
		{
			// The label is built as "<name> (<type>)" plus "*" when this node or any child is
			// dirty. The name source is tried in order: Name, the assigned display name, the
			// formatted label, then the label property. For example, Name "Orders" for a type
			// documented as "Hub" gives "Orders (Hub)*" once edited.
			get
			{
				var type = typeof(T);
				var result = "";

				if (ShowDisplayType)
					result = "(" + (DocumentationInfo.Name ?? type.Name) + ")";

				if (!string.IsNullOrEmpty(Name))
				{
					result = Name + " " + result;
				}
				else if (!string.IsNullOrEmpty(_displayName))
				{
					result = _displayName + " " + result;
				}
				else
				{
					if (_formattedDisplayLabel != null)
					{
						// Tokens in the formatted label are resolved through GetPropertyValue.
						// Unknown or null values become empty text. Note the two spaces before the
						// type suffix in this branch.
						var name = TokenHelper.Replace(_formattedDisplayLabel, token => ((IDynamicViewModel)this).GetPropertyValue(token)?.ToString() ?? "");
						result = name + "  " + result;
					}
					else if (_displayLabel != null)
					{
						var name = _displayLabel.GetValue(this)?.ToString();
						if (!string.IsNullOrEmpty(name))
						{
							result = name + " " + result;
						}
					}
				}

				if (IsDirty || IsChildrenDirty)
					return result + "*";
				else
					return result;
			}
			set
			{
				_displayName = value;
				NotifyOfPropertyChange(nameof(DisplayName));
			}
		}
		#endregion

		#region Constructors
		/// <summary>Initializes a new instance of the <see cref="DynamicViewModel"/> class.</summary>
		/// <param name="model">The bound object.</param>
		public DynamicViewModel(T model)
			: base(model)
		{
			// The label sources are read before collections and menus are built, so DisplayName
			// works for every child added below.
			_formattedDisplayLabel = DynamicViewModel.GetFormattedDisplayLabel<T>();
			_displayLabel = DynamicViewModel.GetDisplayLabel<T>();

			#region Collections
			GenerateCollections();
			#endregion

			#region Paste
			PasteMenuItem = new TreeItemMenuViewModel() { Name = "Paste", Label = "Paste" };

			// For each property whose value is itself a view-model-backed resource, this sets up
			// "Paste" and "Add" commands when the property is writable. It then wraps any existing
			// value as a child.
			foreach (var bindable in DynamicViewModel.GetReturnBindablePropertyInfos<T>())
			{
				var itemLabel = bindable.DocumentationInfo.Name ?? bindable.Name;

				if (bindable.CanWrite)
				{
					PasteMenuItem.Children.Add(new TreeItemMenuViewModel()
					{
						Label = itemLabel,
						CanExecuteAction = () =>
						{
							// Paste is allowed only while the property is empty.
							_bindableViewModels.TryGetValue(bindable.Name, out var vm);
							if (vm != null)
								return false; //has a value

							var clipboardService = IoC.Get<WindowsClipboardService>();
							var clipboardData = clipboardService.GetData<ResourceViewModel.ResourceData>();
							if (clipboardData == null)
								return false; //nothing to paste

							// First accepts pasted types registered under an abstract or
							// Abstract-marked property type.
							if (GetViewModelInfo(bindable.PropertyType, Type.GetType(clipboardData.ResourceType)) != null)
								return true;

							// For concrete types, the clipboard's recorded view model type must be
							// assignable to the dynamic view model for the property type.
							if (!bindable.PropertyType.IsAbstract && bindable.GetCustomAttribute<AbstractAttribute>() == null)
							{
								var anyViewModelType = DynamicViewModel.GetDynamicViewModelType(bindable.PropertyType);
								var anyViewModelGenericType = anyViewModelType.MakeGenericType([bindable.PropertyType]);

								if (anyViewModelGenericType.IsAssignableFrom(Type.GetType(clipboardData.ViewModelType)))
									return true;
							}

							return false;
						},
						ExecuteAction = () =>
						{
							var clipboardService = IoC.Get<WindowsClipboardService>();
							var clipboardData = clipboardService.GetData<ResourceViewModel.ResourceData>();
							var definitionElement = XElement.Parse(clipboardData.Definition);
							object resourceObject;
							// Resources without a loader are rebuilt from a PropertyCollection
							// over the XML. The rest go through LoaderFactory's generic loader and
							// its CreateFromXml method, both reached by reflection.
							if (!clipboardData.UsesLoader)
							{
								//custom loader
								var loaderProperties = new PropertyCollection(definitionElement, "");
								resourceObject = Activator.CreateInstance(Type.GetType(clipboardData.ResourceType), loaderProperties);
							}
							else
							{
								//instance loader
								var getLoaderMethod = typeof(LoaderFactory).GetMethod(nameof(LoaderFactory.ResolveLoader)).MakeGenericMethod([Type.GetType(clipboardData.ResourceType)]);
								var loader = getLoaderMethod.Invoke(null, null);
								var loaderCreateMethod = loader.GetType().GetMethod("CreateFromXml");
								resourceObject = loaderCreateMethod.Invoke(loader, [XElement.Parse(clipboardData.Definition)]);
							}
							var viewModelResourceType = Type.GetType(clipboardData.ResourceType);
							var viewModelViewModalType = GetViewModelInfo(bindable.PropertyType, viewModelResourceType);
							IResourceViewModel viewModel;
							// A registered view model is preferred. Otherwise the resource is
							// wrapped in the dynamic view model for its exact clipboard type.
							if (viewModelViewModalType != null)
							{
								viewModel = (IResourceViewModel)viewModelViewModalType.Create(resourceObject);
							}
							else
							{
								var anyViewModelType = DynamicViewModel.GetDynamicViewModelType(viewModelResourceType);
								var anyViewModelGenericType = anyViewModelType.MakeGenericType([viewModelResourceType]);

								viewModel = (IResourceViewModel)Activator.CreateInstance(anyViewModelGenericType, resourceObject);
							}
							// The child is labelled after the property, not after the resource's
							// own name.
							viewModel.DisplayName = itemLabel;
							SetBindableProperty(bindable.Name, viewModel, true);
						}
					});
					TreeMenuItems.Add(new TreeItemMenuViewModel()
					{
						Name = bindable.Name,
						Label = "Add " + itemLabel + "...",
						CanExecuteAction = () =>
						{
							_bindableViewModels.TryGetValue(bindable.Name, out var vm);
							// Add is enabled only while no child view model occupies the property.
							return vm == null; //has no value
						},
						ExecuteAction = () =>
						{
							//get the item type
							var itemType = bindable.PropertyType;
							var (newItemType, viewModelInfo) = GetItemType(itemType, itemLabel, null, null);

							IResourceViewModel itemViewModel;
							if (viewModelInfo != null)
							{
								//non-dynamic
								string newResourceName = null;
								//bindable property (like resource references) use property name as its name not "Name"
								if (bindable.HasPropertyName)
								{
									newResourceName = bindable.PropertyName;
								}
								itemViewModel = (IResourceViewModel)viewModelInfo.Create(null, newResourceName);
							}
							else
							{
								//dynamic

								itemType = newItemType;

								// A null type here means the selection prompt was cancelled.
								if (itemType == null)
									return; //user changed its mind

								//get dynamic view model generic for item
								var itemViewModelGenericType = DynamicViewModel.GetDynamicViewModelType(itemType).MakeGenericType([itemType]);

								// A constructor taking a string receives the property name.
								// Otherwise the parameterless constructor is used.
								var defaultConstructor = itemType.GetConstructor(BindingFlags.Public | BindingFlags.Instance, null, new[] { typeof(string) }, null);
								if (defaultConstructor != null && bindable.HasPropertyName)
								{
									itemViewModel = (IResourceViewModel)Activator.CreateInstance(itemViewModelGenericType, [Activator.CreateInstance(itemType, [bindable.PropertyName])]);
								}
								else
								{
									itemViewModel = (IResourceViewModel)Activator.CreateInstance(itemViewModelGenericType, [Activator.CreateInstance(itemType)]);
								}
							}
							itemViewModel.DisplayName = itemLabel;
							// On the static path itemType is still the declared property type.
							// Defaults are then looked up on that type, not on the chosen subtype.
							SetDefaults(itemType, itemViewModel, this);

							SetBindableProperty(bindable.Name, itemViewModel, true);
						}
					});
				}

				// Existing values are wrapped without selecting them. Read-only values skip the
				// registry lookup, which can prompt for abstract types, and get a dynamic view
				// model with removal disabled.
				var bindableValue = bindable.GetValue(this);
				if (bindableValue != null)
				{
					//get the dynamic type
					var itemType = bindableValue.GetType();
					var viewModelInfo = bindable.CanWrite ? GetItemType(itemType, itemLabel, null, null).ViewModelInfo : null;
					IResourceViewModel viewModel;
					if (viewModelInfo != null)
					{
						//non-dynamic
						viewModel = (IResourceViewModel)viewModelInfo.Create(bindableValue);
					}
					else
					{
						//dynamic
						//create dynamic view model
						var viewModelType = DynamicViewModel.GetDynamicViewModelType(itemType);
						var viewModelGenericType = viewModelType.MakeGenericType([itemType]);
						viewModel = (IResourceViewModel)Activator.CreateInstance(viewModelGenericType, bindableValue);
					}
					viewModel.DisplayName = itemLabel;
					viewModel.CanRemove = bindable.CanWrite;
					SetBindableProperty(bindable.Name, viewModel, false);
				}
			}
			// The Paste submenu only appears when at least one property is writable.
			if (PasteMenuItem.Children.Count > 0)
			{//only add paste when there is something to paste to
				TreeMenuItems.Add(PasteMenuItem);
			}
			#endregion
		}
		#endregion

		#region Methods
		/// <summary>Generates the collection view models for any collections declared.</summary>
		public void GenerateCollections()
		{
			var customType = GetCustomType();
			//add if marked to be added
			var hideProperties = typeof(T).GetCustomAttributes<HidePropertyAttribute>();
			Func<DynamicPropertyInfo, bool> browsableFilter = dpi => dpi.GetCustomAttribute<BrowsableAttribute>()?.Browsable ?? true;
			// Two mutually exclusive modes. When the custom type is itself a collection, the
			// resource is the list and one child node wraps it. Otherwise every browsable generic
			// collection property gets its own child node.
			if (customType.IsCollection)
			{
				//get the item type
				var itemType = customType.GetCollectionType();

				var itemDocInfo = Documentation.Documentation.GetDocumentation(itemType);
				var itemLabel = itemDocInfo.Name ?? itemType.Name;
				var itemPluralLabel = itemDocInfo.PluralName;
				var collectionItemType = typeof(IResourceViewModel<>).MakeGenericType(itemType);
				var collectionViewModelType = typeof(ResourceCollectionViewModel<,>).MakeGenericType(collectionItemType, itemType);

				//typeof(TOriginalViewModel) => originalViewModel => NewViewModel<TOriginalViewModel, itemType>(originalViewModel)
				var collectionNewViewModelMethod = typeof(DynamicViewModel<T>).GetMethod(nameof(NewResourceViewModel), BindingFlags.Static | BindingFlags.NonPublic).MakeGenericMethod(collectionItemType, itemType);
				var collectionNewViewModelDelegateType = typeof(Func<,>).MakeGenericType(itemType, collectionItemType);
				var collectionNewViewModelParameter = Expression.Parameter(itemType, "o");
				// Builds o => NewResourceViewModel(o). Func<,> is closed over the item type so the
				// compiled delegate matches the collection's generic constructor parameter.
				var collectionNewViewModelExpression = Expression.Lambda(collectionNewViewModelDelegateType, Expression.Call(collectionNewViewModelMethod, collectionNewViewModelParameter), collectionNewViewModelParameter);
				var collectionNewViewModelDelegate = collectionNewViewModelExpression.Compile();
				var collectionTypes = customType.GetCollectionTypes();
				var collectionFilterTypes = customType.GetCollectionFilterTypes();
				Func<Type, bool> collectionTypeFilter = null;
				if (collectionTypes.Any())
				{
					collectionTypeFilter = t => collectionTypes.Any(ct => t.IsAssignableFrom(ct));
				}

				// Constructor arguments are positional: icon name, backing list, item factory,
				// type filter, then three unused slots. Reordering them breaks Activator's
				// constructor match at runtime.
				var treeItemViewModel = (TreeItemViewModel)Activator.CreateInstance(collectionViewModelType, [
					itemType.Name + ".png", Resource, collectionNewViewModelDelegate, collectionTypeFilter, null, null, null]);
				treeItemViewModel.DisplayName = itemPluralLabel ?? "Plural name missing";
				treeItemViewModel.TreeDescription = itemDocInfo.Summary;

				treeItemViewModel.TreeMenuItems.Add(new TreeItemMenuViewModel()
				{
					Label = "Add " + itemLabel + "...",
					ExecuteAction = () =>
					{
						AddItem(treeItemViewModel, itemType, itemLabel, collectionTypes, collectionFilterTypes);
					}
				});
				var collectionViewModel = (ICollectionViewModel)treeItemViewModel;
				// The sort flag is resolved from the custom type first, then from T, and defaults
				// to sorted when neither declares IsSorted.
				collectionViewModel.IsSortedCollection = customType.GetCustomAttribute<IsSortedAttribute>()?.IsSorted ?? typeof(T).GetCustomAttribute<IsSortedAttribute>()?.IsSorted ?? true;
				Children.Add(collectionViewModel);
			}
			else foreach (var collection in DynamicViewModel.GetCollectionPropertyInfos<T>().Where(browsableFilter))
				{
					// Only generic collections expose an item type via GenericTypeArguments.
					// Non-generic collection properties get no node.
					if (!collection.PropertyType.IsGenericType)
					{
						continue;
					}

					// A HideProperty entry on T suppresses the whole collection node, not just an
					// editor.
					if (hideProperties.Any(hp => hp.PropertyName == collection.Name))
					{
						continue;
					}

					//don't persist collection values on view model properties
					_properties.Remove(collection.Name);

					//get the item type
					var itemType = collection.PropertyType.GenericTypeArguments[0];
					var collectionItemType = typeof(IResourceViewModel<>).MakeGenericType(itemType);
					var collectionViewModelType = typeof(ResourceCollectionViewModel<,>).MakeGenericType(collectionItemType, itemType);
					//get item documentation
					var itemLabel = Documentation.Documentation.GetDocumentation(itemType).Name ?? itemType.Name;

					//typeof(TOriginalViewModel) => originalViewModel => NewViewModel<TOriginalViewModel, itemType>(originalViewModel)
					var collectionNewViewModelMethod = typeof(DynamicViewModel<T>).GetMethod(nameof(NewResourceViewModel), BindingFlags.Static | BindingFlags.NonPublic).MakeGenericMethod(collectionItemType, itemType);
					var collectionNewViewModelDelegateType = typeof(Func<,>).MakeGenericType(itemType, collectionItemType);
					var collectionNewViewModelParameter = Expression.Parameter(itemType, "o");
					var collectionNewViewModelExpression = Expression.Lambda(collectionNewViewModelDelegateType, Expression.Call(collectionNewViewModelMethod, collectionNewViewModelParameter), collectionNewViewModelParameter);
					var collectionNewViewModelDelegate = collectionNewViewModelExpression.Compile();
					var collectionValue = collection.GetValue(this);
					var collectionTypes = collection.GetCollectionTypes();
					// The property's attributes win. The collection's runtime class is consulted
					// only when the property declares no collection types. When collectionValue is
					// null, GetType here would throw, so collection properties are expected to be
					// non-null.
					if (!collectionTypes.Any())
					{
						//try the collection itself for the attribute
						var collectionType = collectionValue.GetType();
						var attribute = collectionType.GetCustomAttribute<IsCollectionAttribute>();
						if (attribute != null)
						{
							collectionTypes = attribute.CollectionTypes;
						}
					}
					var collectionFilterTypes = collection.GetCollectionFilterTypes();
					// Filter types fall back the same way, independently of the collection types.
					// A property can therefore take its types from itself and its filters from the
					// collection class.
					if (!collectionFilterTypes.Any())
					{
						//try the collection itself for the attribute
						var collectionType = collectionValue.GetType();
						var attribute = collectionType.GetCustomAttribute<IsCollectionAttribute>();
						if (attribute != null)
						{
							collectionFilterTypes = attribute.CollectionFilterTypes;
						}
					}
					Func<Type, bool> collectionTypeFilter = null;
					// With no declared collection types the filter stays null, meaning every item
					// type is accepted. Otherwise a type passes when it is a base of any declared
					// type. For example, a declared Foo admits items of type Foo or any base of
					// Foo.
					if (collectionTypes.Any())
					{
						collectionTypeFilter = t => collectionTypes.Any(ct => t.IsAssignableFrom(ct));
					}

					var treeItemViewModel = (TreeItemViewModel)Activator.CreateInstance(collectionViewModelType, [
						itemType.Name + ".png", collectionValue, collectionNewViewModelDelegate, collectionTypeFilter, null, null, null]);
					treeItemViewModel.DisplayName = !string.IsNullOrEmpty(collection.DocumentationInfo.Name) ? collection.DocumentationInfo.Name : collection.Name;
					treeItemViewModel.TreeDescription = collection.DocumentationInfo.Summary;
					treeItemViewModel.Name = collection.Name;

					treeItemViewModel.TreeMenuItems.Add(new TreeItemMenuViewModel()
					{
						Label = "Add " + itemLabel + "...",
						ExecuteAction = () =>
						{
							AddItem(treeItemViewModel, itemType, itemLabel, collectionTypes, collectionFilterTypes);
						}
					});

					var collectionViewModel = (ICollectionViewModel)treeItemViewModel;
					// The same precedence applies at property level: the property's attribute,
					// then the collection type's attribute, then sorted.
					collectionViewModel.IsSortedCollection = collection.GetCustomAttribute<IsSortedAttribute>()?.IsSorted ?? collection.PropertyType.GetCustomAttribute<IsSortedAttribute>()?.IsSorted ?? true;

					Children.Add(collectionViewModel);
				}
		}

		/// <summary>Gets the collection with the specified name.</summary>
		/// <typeparam name="TViewModel">The type of the item that the collection contains.</typeparam>
		/// <param name="name">The name of the collection to get.</param>
		/// <returns>Returns a <see cref="ICollectionViewModel{TViewModel}"/> with the specified name that implements <typeparamref name="TViewModel"/>.</returns>
		public ICollectionViewModel<TViewModel> GetCollection<TViewModel>(string name) where TViewModel : IViewModel
		{
			// Only the first child collection with the given name is returned. If none matches,
			// the result is null.
			return GetChildren<ICollectionViewModel<TViewModel>>().Where(vm => vm.Name == name).FirstOrDefault();
		}

		/// <summary>Gets the derived collection with the specified name.</summary>
		/// <typeparam name="TViewModel">The type of the item that the collection contains.</typeparam>
		/// <param name="name">The name of the collection to get.</param>
		/// <returns>
		/// Returns a <see cref="ICollectionDerivedViewModel{TViewModel}"/>
		/// with the specified name that implements <typeparamref name="TViewModel"/>.
		/// </returns>
		public ICollectionDerivedViewModel<TViewModel> GetCollectionDerived<TViewModel>(string name) where TViewModel : IViewModel
		{
			return GetChildren<ICollectionDerivedViewModel<TViewModel>>().Where(vm => vm.Name == name).FirstOrDefault();
		}

		/// <summary>
		/// Gets the collection with the specified name.
		/// </summary>
		/// <typeparam name="TResource">The type of the resource associated with the items that the collection contains.</typeparam>
		/// <param name="name">The name of the collection to get.</param>
		/// <returns>
		/// Returns a <see cref="ICollectionViewModel{TViewModel}"/>
		/// with the specified name that implements <see cref="IResourceViewModel{TResource}"/>.
		/// </returns>
		public ICollectionViewModel<IResourceViewModel<TResource>> GetCollectionResource<TResource>(string name)
		{
			return GetCollection<IResourceViewModel<TResource>>(name);
		}

		/// <summary>Gets whether a resource property with the specified name either exists or is considered a property received purely through view model input.</summary>
		/// <param name="name">The property name.</param>
		/// <returns>Returns 'true' when a resource property with the specified name exists; otherwise, 'false'.</returns>
		public bool HasProperty(string name)
		{
			return DynamicViewModel.HasPropertyInfo<T>(name);
		}

		/// <summary>Gets the value of the specified property.</summary>
		/// <typeparam name="TValue">The property type.</typeparam>
		/// <param name="name">The name of the value to get.</param>
		/// <returns>Returns the data value whose name is <paramref name="name"/>.</returns>
		/// <remarks>
		/// The view model essentially reflects the members of the resource type, as well as any additional properties the view model needs.
		/// When the specified value does not exist in the resource type as a property, it is created as a dynamic property.
		/// A dynamic property is, essentially, a runtime/no-compile property that can be defined without the need to implementing further code.
		/// </remarks>
		public TValue GetPropertyValue<TValue>(string name)
		{
			return (TValue)((IDynamicViewModel)this).GetPropertyValue(name);
		}

		/// <summary>Gets the designer for the associated resource object.</summary>
		/// <returns>Returns a <see cref="DesignerAttribute"/> that is related to the designer for the resource object.</returns>
		public DesignerAttribute GetDesigner()
		{
			// Read from the runtime resource type, so a subclass's designer attribute applies.
			// CanOpen depends on it being present.
			return Resource.GetType().GetCustomAttribute<DesignerAttribute>();
		}

		/// <summary>Sets the value of the specified property.</summary>
		/// <param name="name">The name of the value to get.</param>
		/// <param name="value">The new value.</param>
		public void SetPropertyValue(string name, object value)
		{
			// Properties are registered lazily on first access. AddProperty throws for names T
			// does not declare, so unknown names fail here.
			if (!_properties.ContainsKey(name))
			{
				//resource view model properties are not defined by default
				AddProperty(name);
			}

			// View-model values are routed to the bindable child mechanism and never stored as
			// plain values. The dirty and change handling below is skipped for them.
			if (value is IResourceViewModel resourceViewModel)
			{
				//persist the resource property view model
				SetBindableProperty(name, resourceViewModel);
				return;
			}

			var property = _properties[name];
			// Change check for plain values. Null to value counts as a change and null to null
			// does not; otherwise Equals decides. Setting an equal value raises no notification
			// and does not set IsDirty.
			if (property.Value == null && value != null || property.Value != null && !property.Value.Equals(value))
			{
				// Name validation happens before the store, so an invalid name leaves the old
				// value intact. The caller receives the exception.
				if (name == "Name" && value is string newName && !ViewModel.Shell.ApplicationService.IsValidName(newName))
					throw new Exception("Invalid Name");

				property.Value = value;
				IsDirty = true;
				NotifyOfPropertyChange(name);
				// Anything that can change the visible label also refreshes DisplayName and may
				// re-sort the parent. With a formatted label, every property change counts, since
				// any token may feature in it.
				if (name == "Name" || _formattedDisplayLabel != null || _displayLabel != null && name == _displayLabel.Name)
				{
					//notify the name has changed
					if (name == "Name")
						DisplayName = Name;
					else
						NotifyOfPropertyChange("DisplayName");

					//sort item if in collection
					var parentVM = (this).GetParentViewModel<TreeItemViewModel>();
					// Inside a collection, re-sorting follows that collection's IsSortedCollection
					// flag. Any other parent is always re-sorted.
					if (parentVM is ICollectionViewModel collection)
					{
						if ((collection.IsSortedCollection))
						{
							parentVM?.Sort();
						}
					}
					else
					{
						parentVM?.Sort();
					}
				}

				OnViewModelChanged(false);
			}
		}

		/// <inheritdoc/>
		protected override void OnFirstInitializeViewModel()
		{
			// Records how many menu items existed before the base and move items are added. This
			// count decides whether the separators are needed.
			var numMenuSeperators = TreeMenuItems.Count; //keep a count of the menu items already added to determine when additional seperators need to be added later

			if (numMenuSeperators > 0)
				TreeMenuItems.Add(null); //add a seperator before the custom items

			base.OnFirstInitializeViewModel();

			if (CanMove())
			{
				TreeMenuItems.Add(new TreeItemMenuViewModel()
				{
					Label = "Move Up",
					ExecuteAction = () => MoveUp(),
					CanExecuteAction = () => CanMoveUp()
				});

				TreeMenuItems.Add(new TreeItemMenuViewModel()
				{
					Label = "Move Down",
					ExecuteAction = () => MoveDown(),
					CanExecuteAction = () => CanMoveDown()
				});
			}

			// The separator before Remove is added only if new items were appended after the
			// recorded count.
			if (TreeMenuItems.Count > numMenuSeperators)
				TreeMenuItems.Add(null); //add a seperator after the custom items

			TreeMenuItems.Add(new TreeItemMenuViewModel()
			{
				//setting label the same as name for consistent "delete" command mapping
				Label = "Remove",
				Name = "Remove",
				CanExecuteAction = () => ParentViewModel?.CanRemoveChild(this) ?? false,
				ExecuteAction = () =>
				{
					// Removing from the parent's Children triggers the parent's change handling,
					// which clears any bindable reference to this node.
					ParentViewModel.Children.Remove(this);
				}
			});
		}

		/// <inheritdoc/>
		protected override void OnInitializeViewModel()
		{
			// Only view models that implement an IHandle interface are wired to the event
			// aggregator. Subscribing and unsubscribing mirror each other across the initialize
			// and uninitialize lifecycle.
			if (this is IHandle)
				EventAggregator.Subscribe(this);

			base.OnInitializeViewModel();
		}

		/// <inheritdoc/>
		protected override void OnUninitializeViewModel()
		{
			if (this is IHandle)
				EventAggregator.Unsubscribe(this);

			base.OnUninitializeViewModel();
		}

		/// <inheritdoc/>
		protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
		{
			// A collection editor is added only for arrays or enumerables that have a setter. It
			// shows an item count and opens the item editor. Categorised properties are added at
			// top level; uncategorised ones go into the General group.
			IEditor BuildEnumerableEditor(InspectableObjectBuilder builder, DynamicPropertyInfo n, CategoryAttribute categoryAttribute)
			{
				IEditor editor = null;

				//create a collection editor if there's a setter
				if ((n.PropertyType.IsArray || n.IsEnumerable) && n.SetMethod != null)
				{
					TextBoxWithPromptEditorViewModel<string> promptViewModel = null;
					var collection = (IEnumerable)(n.GetMethod.Invoke(Resource, null));
					var count = 0;
					if (collection != null)
					{
						foreach (var item in collection)
							count++;
					}
					promptViewModel = new TextBoxWithPromptEditorViewModel<string>(n.DocumentationInfo.Name ?? n.Name, n.DocumentationInfo.Summary, $"Count: {count}",
					promptAction: () =>
					{
						PromptItems(n);
						var collection = (IEnumerable)(n.GetMethod.Invoke(Resource, null));
						var count = 0;
						if (collection != null)
						{
							foreach (var item in collection)
								count++;
						}
						// The count is recomputed after the prompt, because the prompt may replace
						// the whole collection.
						promptViewModel.Value = $"Count: {count}";
					})
					{ IsValueEnabled = false };
					editor = promptViewModel;
					if (categoryAttribute != null)
						//general category, show not in group
						builder.WithEditor(null, null, promptViewModel);
					else
						builder.WithCollapsibleGroup(GeneralCategory, g => g.WithEditor(null, null, promptViewModel));
				}
				return editor;
			}

			var builder = base.CreateInspectableObjectBuilder();

			//generate inspector

			foreach (var editorProperty in DynamicViewModel.GetPropertyInfos<T>())
			{
				//get the category, if any
				var categoryAttribute = editorProperty.GetCustomAttribute<CategoryAttribute>();

				//add editors
				var editors = editorProperty.GetCustomAttributes<EditorAttribute>();
				foreach (var editorAttribute in editors)
				{
					IEditor editor = null;
					// Here editorAttribute is never null, because the sequence is non-empty inside
					// this loop. The enumerable fallback is handled after the loop.
					if (editorAttribute != null)
					{
						//editor (may be null)

						if (categoryAttribute != null)
						//general category, show not in group
						{
							BuildEditor(builder, editorProperty, editorAttribute, out editor);
						}
						else
						{
							// The editor out value is assigned inside the group callback, so it is
							// usable only because the builder invokes the callback synchronously.
							builder.WithCollapsibleGroup(GeneralCategory, g => BuildEditor(g, editorProperty, editorAttribute, out editor));
						}
					}
					else
					{
						//see if there's an enumberable property and not something else
						editor = BuildEnumerableEditor(builder, editorProperty, categoryAttribute);
					}
					if (editor != null)
					{
						var editorVisibilityCondition = editorProperty.GetCustomAttribute<EditorVisibilityConditionAttribute>();
						if (editorVisibilityCondition != null)
						{
							var predicate = DynamicViewModel.GetPredicateMethod<T>(editorVisibilityCondition.EditorVisibilityConditionalPredicate, new Type[] { typeof(EditorAttribute) });
							// The predicate is a method on T taking the EditorAttribute. The
							// editor is visible when its result differs from Inverse, and
							// visibility is re-evaluated when the named property changes.
							editor.WithVisibilityConditional(() => (bool)(predicate.Invoke(Resource, new object[] { editorAttribute })) != editorVisibilityCondition.Inverse, this, editorVisibilityCondition.PropertyName);
						}
					}
				}
				if (editors.Any() == false)
				{//see if there's an enumberable property and not something else
					BuildEnumerableEditor(builder, editorProperty, categoryAttribute);
				}
			}
			var hideProperties = typeof(T).GetCustomAttributes<HidePropertyAttribute>();

			// Visibility rules cover editors nested one level inside collapsible groups as well as
			// top-level editors.
			foreach (var editor in builder.EnumerateInspectors
				.OfType<CollapsibleGroupViewModel>()
				.SelectMany(gvm => gvm.Children)
				.Concat(builder.EnumerateInspectors)
				.OfType<IVisibilityConditionEditor>())
			{
				ApplyVisibilityConditionalAttribute(editor, hideProperties);
			}

			return builder;
		}
		#endregion

		#region Utility
		/// <summary>
		/// Items whose type has a model are edited as dynamic view models over the live collection.
		/// All other items are wrapped as value items and written back once the prompt is accepted.
		/// </summary>
		private void PromptItems(DynamicPropertyInfo propertyInfo)
		{
			//get collection element type
			var itemType = propertyInfo.PropertyType.IsGenericType ? propertyInfo.PropertyType.GetGenericArguments()[0] : propertyInfo.PropertyType.GetElementType();
			Type genericCollectionEditorPromptViewModelType = null;
			PromptViewModel promptViewModel = null;
			if (DynamicViewModel.HasModel(itemType))
			{
				genericCollectionEditorPromptViewModelType = typeof(DynamicCollectionEditorPromptViewModel<>).MakeGenericType(itemType);
				promptViewModel = (PromptViewModel)Activator.CreateInstance(genericCollectionEditorPromptViewModelType, this, propertyInfo.GetMethod.Invoke(Resource, null));
			}
			else
			{
				//create collection value view model array
				var genericCollectionItemViewModelType = typeof(CollectionEditorItemViewModel<>).MakeGenericType(itemType);
				genericCollectionEditorPromptViewModelType = typeof(CollectionEditorPromptViewModel<>).MakeGenericType(genericCollectionItemViewModelType);
				//initialize viewmodel
				var items = (IEnumerable)propertyInfo.GetMethod.Invoke(Resource, null);
				var itemsArrayList = new ArrayList();
				if (items != null)
				{
					foreach (var item in items)
					{
						itemsArrayList.Add(Activator.CreateInstance(genericCollectionItemViewModelType, item));
					}
				}
				promptViewModel = (PromptViewModel)Activator.CreateInstance(genericCollectionEditorPromptViewModelType, null, itemsArrayList, null);
			}
			//prompt user
			ViewModel.Shell.ShowInput("Items", "Item Editor", null, null, promptViewModel);

			//update resource
			if (promptViewModel.Accepted)
			{
				var itemsArray = (IEnumerable)genericCollectionEditorPromptViewModelType.GetMethod("GetResourceItems").Invoke(promptViewModel, null);
				if (!DynamicViewModel.HasModel(itemType))
				{
					// Arrays are rebuilt at the new length. An existing IList is cleared and
					// refilled in place, so the same instance is reassigned. Any other enumerable
					// is replaced by a new List of the item type.
					if (propertyInfo.PropertyType.IsArray)
					{
						//create array and set items
						var count = 0;
						foreach (var item in itemsArray)
							count++;
						var resourceArray = Array.CreateInstance(itemType, count);
						count = 0;
						foreach (IValueProvider itemViewModel in itemsArray)
						{
							resourceArray.SetValue(itemViewModel.GetValue(), count++);
						}
						itemsArray = resourceArray;
					}
					else if (propertyInfo.GetMethod.Invoke(Resource, null) is IList resourceIList)
					{
						//clear original list and add new values
						resourceIList.Clear();
						foreach (IValueProvider itemViewModel in itemsArray)
						{
							resourceIList.Add(itemViewModel.GetValue());
						}
						itemsArray = resourceIList;
					}
					else if (propertyInfo.GetMethod.Invoke(Resource, null) is IEnumerable)
					{
						//can't find any other way to set the items.. set to a list
						var resourceList = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(itemType));
						foreach (IValueProvider itemViewModel in itemsArray)
						{
							resourceList.Add(itemViewModel.GetValue());
						}
						itemsArray = resourceList;
					}
				}
				// The setter is always invoked, even for the refilled list and the model path.
				// This makes the property's own change logic run.
				propertyInfo.SetMethod.Invoke(Resource, [itemsArray]);
			}
		}

		/// <summary>
		/// Bindable child view models take precedence over plain values with the same name. The
		/// first read of an unknown name registers it and throws when T has no such property.
		/// </summary>
		object IDynamicViewModel.GetPropertyValue(string name)
		{
			if (_bindableViewModels.TryGetValue(name, out var viewModel))
			{
				return viewModel;
			}

			if (!_properties.TryGetValue(name, out var property))
			{//add the property if it's not defined
				property = AddProperty(name);
			}
			return property.Value;

		}

		private TBuilder BuildEditor<TBuilder>(InspectorBuilder<TBuilder> builder, DynamicPropertyInfo editorProperty, EditorAttribute editorAttribute, out IEditor editor) where TBuilder : InspectorBuilder<TBuilder>
		{
			switch (editorAttribute)
			{
				case LabelEditorAttribute _:
					// An app with no parent is the root, so it edits its label as plain text
					// instead of through its own label list.
					if (App.ParentViewModel == null) //special case for app -- no parent
					{
						editor = new TextBoxEditorViewModel<string>();
						return builder.WithEditor(this, editorProperty.Name, editor);
					}
					var labelEditorViewModel = new LabelEditorViewModel<IEnumerable<string>>(App, App, "LabelList", () => App.AddLabel(l => editorProperty.SetValue(this, l)), new CultureLabelConverter());
					editor = labelEditorViewModel;
					return builder.WithEditor(this, editorProperty.Name, editor);

				case PathEditorAttribute pathEditorAttribute:
					PathEditorViewModel pathEditorViewModel = null;
					var viewModelForEntityDef = (IResourceViewModel)this;
					// Entity defs and the relative path come from the nearest providing ancestors.
					// Either may be null when no ancestor provides it.
					var entityDefPaths = this.GetAncestorViewModel<IProvideEntityDefsViewModel>()?.ProvideEntityDefs();
					var childPath = this.GetAncestorViewModel<IProvideRelativePathViewModel>()?.ProvideRelativePath();
					if (!string.IsNullOrEmpty(pathEditorAttribute.Name))
					{
						// A composite name is passed through as a literal path. A simple name is
						// treated as a parameterless method on the resource (or on a ParentType
						// ancestor) that returns the path.
						if (ObjectNameHelper.IsCompositeName(pathEditorAttribute.Name))
						{
							pathEditorViewModel = new PathEditorViewModel(App, pathEditorAttribute.Name, relativePath: childPath);
						}
						else
						{
							if (pathEditorAttribute.ParentType != null)
							{
								//use the parent for sibling lookups
								var parentType = typeof(IResourceViewModel<>).MakeGenericType(pathEditorAttribute.ParentType);
								// The parent is found by reflection with the maximum depth, so the
								// nearest matching ancestor at any level is used.
								viewModelForEntityDef = (IResourceViewModel)(this.GetType().GetMethod(nameof(GetAncestorViewModel)).MakeGenericMethod(parentType).Invoke(this, [int.MaxValue]));
							}
							var path = (string)viewModelForEntityDef.Resource.GetType().GetMethod(pathEditorAttribute.Name, []).Invoke(viewModelForEntityDef.Resource, null);
							pathEditorViewModel = new PathEditorViewModel(App, [path], entityDefPaths, relativePath: childPath);
							// The entity-def refresh is wired only to this node itself. Paths read
							// from an ancestor do not refresh.
							if (pathEditorAttribute.ParentType == null)
								pathEditorViewModel.WithEntityDefRefresh((ViewModel)viewModelForEntityDef, pathEditorAttribute.Name);
						}
					}
					if (pathEditorViewModel == null)
						pathEditorViewModel = new PathEditorViewModel(App, entityDefPaths, relativePath: childPath);
					editor = pathEditorViewModel;
					return builder.WithEditor(this, editorProperty.Name, pathEditorViewModel);

				case ActorEditorAttribute _:
					//get the hub definition
					editor = null;
					var hubViewModel = this.GetAncestorViewModel<HubDefViewModel>();
					if (hubViewModel != null)
					{
						return builder.WithEditor(this, editorProperty.Name, editor = new ComboBoxEditorViewModel<string, IEnumerable<string>>(hubViewModel, () => hubViewModel.ActorList).IncludeEmpty());
					}
					return (TBuilder)builder;

				case ActorsEditorAttribute actorsEditorAttribute:
					//get the hub definition
					editor = null;
					var hubViewModel2 = this.GetAncestorViewModel<HubDefViewModel>();
					if (hubViewModel2 != null)
					{
						return builder.WithEditor(this, editorProperty.Name, editor = new CheckComboBoxEditorViewModel(hubViewModel2, nameof(hubViewModel2.ActorList), actorsEditorAttribute.DefaultActors == ActorsEditorAttribute.DefaultActor.Everyone ? Resources.Everyone : Resources.None));
					}
					return (TBuilder)builder;

				case ApprovalEditorAttribute _:
					//get the hub definition
					editor = null;
					var hubViewModel3 = this.GetAncestorViewModel<HubDefViewModel>();
					if (hubViewModel3 != null)
					{
						return builder.WithEditor(this, editorProperty.Name, editor = new ComboBoxEditorViewModel<string, IEnumerable<string>>(hubViewModel3, nameof(hubViewModel3.ApprovalList)).IncludeEmpty());
					}
					return (TBuilder)builder;

				case CostUnitEditorAttribute _:
					var costApp = ViewModel.Shell.ApplicationService.GetAppByName("alnevan_Cost");
					// With no cost app the list is empty. If the app exists, it must contain
					// exactly one CostUnits setting under the CostItemEntityDef capability, or
					// First or Single throws.
					var defaultList = costApp?.Capabilities.First(c => 
						c.Name == "CostItemEntityDef").Settings.OfType<TextValuesSetting>().Single(s => s.Name == "CostUnits").Values ?? [];

					return builder.WithEditor(this, editorProperty.Name, 
						editor = new ComboBoxEditorViewModel<string>(defaultList.OrderBy(s => s)).IncludeEmpty());

				case DirectiveSetEditorAttribute _:
					editor = null;
					ViewModel hubViewModel4 = this.GetAncestorViewModel<HubDefViewModel>();
					if (hubViewModel4 != null)
					{
						return builder.WithEditor(this, editorProperty.Name, editor = new ComboBoxEditorViewModel<string, IEnumerable<string>>(hubViewModel4, nameof(HubDefViewModel.DirectiveSetsList)).IncludeEmpty());
					}
					return (TBuilder)builder;

				case EntityDefEditorAttribute entityDefEditorAttribute:
					return builder.WithEditor(this, editorProperty.Name, editor = new ComboBoxEditorViewModel<string, IEnumerable<string>>(App, entityDefEditorAttribute.IncludeInherited ? "EntityDefList" : "AppEntityDefList").IncludeEmpty());

				case HubDefEditorAttribute _:
					return builder.WithEditor(this, editorProperty.Name, editor = new ComboBoxEditorViewModel<string, IEnumerable<string>>(App, "HubDefListWithoutReferences").IncludeEmpty());

				case EntityDefAttributeEditorAttribute entityDefAttributeEditorAttribute:
					editor = null;
					if (!string.IsNullOrEmpty(entityDefAttributeEditorAttribute.Name))
					{
						//see if the parent type is overriden
						ViewModel sibling = this;
						if (entityDefAttributeEditorAttribute.ParentType != null)
						{
							var parentType = typeof(DynamicViewModel<>).MakeGenericType(entityDefAttributeEditorAttribute.ParentType);
							var parent = this.GetType().GetMethod(nameof(GetAncestorViewModel)).MakeGenericMethod(parentType).Invoke(this, [int.MaxValue]);
							sibling = (ViewModel)parent;
						}
						var getValue = typeof(IDynamicViewModel).GetMethod("GetPropertyValue");

						// Deferred iterator: the entity def is read from the sibling each time the
						// list is enumerated. Combined with WithRefresh, this follows changes to
						// that property.
						IEnumerable<string> getAttributeSource()
						{
							var entityDef = (string)getValue.Invoke(sibling, [entityDefAttributeEditorAttribute.Name]);
							foreach (var attributeName in ViewModel.Shell.ApplicationService.GetAllAttributesForEntityDef(App.Resource, entityDef).Select(a => a.Name).OrderBy(s => s))
								yield return attributeName;
						}
						var comboBoxEditorViewModel = new ComboBoxEditorViewModel<string>(getAttributeSource()).IncludeEmpty();
						if (entityDefAttributeEditorAttribute.ParentType == null)
							comboBoxEditorViewModel.WithRefresh(sibling, entityDefAttributeEditorAttribute.Name);

						editor = comboBoxEditorViewModel;
						return builder.WithEditor(this, editorProperty.Name, editor);
					}
					else
					{
						var hubViewModel5 = this.GetAncestorViewModel<HubDefViewModel>();
						if (hubViewModel5 == null)
						{
							return (TBuilder)builder;
						}
						editor = new ComboBoxEditorViewModel<string>(ViewModel.Shell.ApplicationService.GetAllAttributesForEntityDef(App.Resource, hubViewModel5.EntityDef).Select(a => a.Name).OrderBy(s => s)).IncludeEmpty();
						return builder.WithEditor(this, editorProperty.Name, editor);
					}

				case StoreDirectiveEditorAttribute _:
					editor = null;
					var hubViewModel6 = this.GetAncestorViewModel<HubDefViewModel>();
					if (hubViewModel6 != null)
					{
						editor = new ComboBoxEditorViewModel<string>(hubViewModel6.GetDescendants<IResourceViewModel<StoreDirective>>().Select(sd => sd.Resource.Name()).OrderBy(s => s)).IncludeEmpty();
						return builder.WithEditor(this, editorProperty.Name, editor);
					}
					return (TBuilder)builder;

				case TaskDefEditorAttribute _:
					editor = null;
					var taskDefStepViewModel = this.GetAncestorViewModel<StepViewModel>();

					if (taskDefStepViewModel != null)
					{
						return builder.WithEditor(this, editorProperty.Name, editor = new ComboBoxEditorViewModel<string, IEnumerable<string>>(taskDefStepViewModel, "TaskDefList").IncludeEmpty());
					}

					return (TBuilder)builder;

				case VariableSetEditorAttribute _:
					editor = null;
					var hubViewModel8 = this.GetAncestorViewModel<HubDefViewModel>();
					if (hubViewModel8 != null)
					{
						return builder.WithEditor(this, editorProperty.Name, editor = new ComboBoxEditorViewModel<string, IEnumerable<string>>(hubViewModel8, nameof(hubViewModel8.VariableSetsList)).IncludeEmpty());
					}
					return (TBuilder)builder;

				case AppNameEditorAttribute appNameEditorAttribute:
					return builder.WithEditor(this, editorProperty.Name, editor = new ComboBoxEditorViewModel<string, IEnumerable<string>>(App, appNameEditorAttribute.IncludeSelf ? "AppListIncludingSelf" : "AppList").IncludeEmpty());

				case StepEditorAttribute _:
					editor = null;
					var hubViewModel9 = this.GetAncestorViewModel<HubDefViewModel>();
					if (hubViewModel9 != null)
					{
						return builder.WithEditor(this, editorProperty.Name, editor = new ComboBoxEditorViewModel<string, IEnumerable<string>>(hubViewModel9, nameof(hubViewModel9.StepList)).IncludeEmpty());
					}
					return (TBuilder)builder;

				case DataTagEditorAttribute _:
					return builder.WithEditor(this, editorProperty.Name, editor = new ComboBoxEditorViewModel<string, IEnumerable<string>>(App, "DataTagList").IncludeEmpty());

				case MapDefEditorAttribute _:
					var taskDefViewModel2 = this.GetAncestorViewModel<TaskDefViewModel>();
					if (taskDefViewModel2 != null)
					{
						return builder.WithEditor(this, editorProperty.Name, editor = new ComboBoxEditorViewModel<string, IEnumerable<string>>(taskDefViewModel2, nameof(taskDefViewModel2.MapDefList)).IncludeEmpty());
					}
					var stepViewModel = this.GetAncestorViewModel<StepViewModel>();
					if (stepViewModel != null)
					{
						return builder.WithEditor(this, editorProperty.Name, editor = new ComboBoxEditorViewModel<string, IEnumerable<string>>(stepViewModel, nameof(stepViewModel.MapDefList)).IncludeEmpty());
					}
					editor = null;
					var hubViewModel10 = this.GetAncestorViewModel<HubDefViewModel>();
					if (hubViewModel10 != null)
					{
						return builder.WithEditor(this, editorProperty.Name, editor = new ComboBoxEditorViewModel<string, IEnumerable<string>>(hubViewModel10, nameof(hubViewModel10.MapDefList)).IncludeEmpty());
					}
					return (TBuilder)builder;

				case BindingSourceEditorAttribute _:
					editor = null;
					var bindingSourceStepViewModel = this.GetAncestorViewModel<StepViewModel>();
					if (bindingSourceStepViewModel != null)
					{
						return builder.WithEditor(this, editorProperty.Name, editor = new ComboBoxEditorViewModel<string, IEnumerable<string>>(bindingSourceStepViewModel, "BindingSourceDefList").IncludeEmpty());
					}
					return (TBuilder)builder;

				case FieldGroupingEditorAttribute _:
					editor = null;
					//get items
					var viewModel12 = this.GetAncestorViewModel<IResourceViewModel<Items>>() as DynamicViewModel<Items>;
					if (viewModel12 != null)
					{
						return builder.WithEditor(this, editorProperty.Name, editor = new ComboBoxEditorViewModel<string>(viewModel12.GetCollection<IResourceViewModel<ItemsFieldGrouping>>("FieldGroupings").Select(fg => fg.Name).OrderBy(s => s)).IncludeEmpty());
					}
					return (TBuilder)builder;

				case ContentRegionEditorAttribute _:
					editor = null;
					//get layout
					var hubViewModel13 = this.GetAncestorViewModel<HubDefViewModel>();
					if (hubViewModel13 != null)
					{
						return builder.WithEditor(this, editorProperty.Name, editor = new ComboBoxEditorViewModel<string>(hubViewModel13.GetCollection<IResourceViewModel<ContentRegion>>("ContentRegions").Select(cr => cr.Resource.Name()).OrderBy(s => s)).IncludeEmpty());
					}
					return (TBuilder)builder;

				case VariableEditorAttribute _:
					editor = null;
					//just iterate through all the sibling view models and create variable sets
					var hubViewModel14 = this.GetAncestorViewModel<HubDefViewModel>();
					if (hubViewModel14 != null)
					{
						// Lists the distinct, non-empty names of all descendants of the hub,
						// excluding Variable and CostVariableItem resources.
						var variableNames = StringHelper.WhereNotNullOrEmpty(hubViewModel14.GetDescendants<IResourceViewModel>(r => r.Resource is not Variable && r.Resource is not CostVariableItem).Select(r => r.Name).OrderBy(s => s)).Distinct();
						return builder.WithEditor(this, editorProperty.Name, editor = new ComboBoxEditorViewModel<string>(variableNames).IncludeEmpty());
					}
					return (TBuilder)builder;

				case DataSourceEditorAttribute dataSourceEditorAttribute:
					editor = null;
					IEnumerable<string> dataSourceList;
					// When include types are given, only data sources of exactly those runtime
					// types are listed, not subclasses. Otherwise every data source except legacy
					// ones is listed.
					if (dataSourceEditorAttribute.IncludeTypes != null && dataSourceEditorAttribute.IncludeTypes.Any())
						//get only the dynamic types
						dataSourceList = ViewModel.Shell.ApplicationService.GetAllResourcesForApp(App.Resource, a => a.DataSources()?.Where(ds => dataSourceEditorAttribute.IncludeTypes.Contains(ds.GetType()))).Select(ds => ds.Resource.Name()).Distinct().OrderBy(s => s);
					else
						//don't return legacy data sources
						dataSourceList = ViewModel.Shell.ApplicationService.GetAllResourcesForApp(App.Resource, a => a.DataSources()?.Where(ds => ds is not LegacyDataSource)).Select(ds => ds.Resource.Name()).Distinct().OrderBy(s => s);

					return builder.WithEditor(this, editorProperty.Name, editor = new ComboBoxEditorViewModel<string>(dataSourceList).IncludeEmpty());

				case ExpressionEditorAttribute _:
					return builder.WithEditor(this, editorProperty.Name, editor = new TextBoxWithPromptEditorViewModel<string>(promptAction: () =>
					{
						var prompt = new ExpressionPromptViewModel(this) { Input = editorProperty.GetValue(this) as string };

						ViewModel.Shell.ShowInput("Expression", null, null, null, prompt);

						//update resource
						if (prompt.Accepted)
						{
							editorProperty.SetValue(this, prompt.Input);
						}
					}));
				case QueryEditorAttribute _:
					editor = null;
					var hubViewModel15 = this.GetAncestorViewModel<HubDefViewModel>();
					if (hubViewModel15 != null)
					{
						return builder.WithEditor(this, editorProperty.Name, editor = new ComboBoxEditorViewModel<string, IEnumerable<string>>(hubViewModel15, nameof(hubViewModel15.AppQueryList)).IncludeEmpty());
					}
					return (TBuilder)builder;

				case ThicknessEditorAttribute _:
					return builder.WithEditor(this, editorProperty.Name, editor = new ThicknessEditorViewModel());

				case ColorEditorAttribute _:
					return builder.WithEditor(this, editorProperty.Name, editor = new StringColorEditorViewModel());

				case ValuesEditorAttribute valuesEditorAttribute:
					return builder.WithEditor(this, editorProperty.Name, editor = new ComboBoxEditorViewModel<string>(valuesEditorAttribute.Values.OrderBy(s => s)).IncludeEmpty());

				case LookupListEditorAttribute _:
					return builder.WithEditor(this, editorProperty.Name, editor = new ComboBoxEditorViewModel<string, IEnumerable<string>>(App, "LookupListList").IncludeEmpty());

				case ReportEditorAttribute _:
					return builder.WithEditor(this, editorProperty.Name, editor = new ComboBoxEditorViewModel<string, IEnumerable<string>>(App, "ReportList").IncludeEmpty());

				case DocumentSourceEditorAttribute _:
					editor = null;
					var hubViewModel16 = this.GetAncestorViewModel<HubDefViewModel>();
					if (hubViewModel16 != null)
					{
						return builder.WithEditor(this, editorProperty.Name, editor = new ComboBoxEditorViewModel<string>(hubViewModel16.GetCollection<IResourceViewModel<DocumentSource>>("DocumentSources").Select(sd => sd.Resource.Name()).OrderBy(s => s)).IncludeEmpty());
					}
					return (TBuilder)builder;

				case ViewDefEditorAttribute _:
					editor = null;
					var hubViewModel17 = this.GetAncestorViewModel<HubDefViewModel>();
					if (hubViewModel17 != null)
					{
						return builder.WithEditor(this, editorProperty.Name, editor = new ComboBoxEditorViewModel<string, IEnumerable<string>>(hubViewModel17, nameof(hubViewModel17.ViewDefList)).IncludeEmpty());
					}
					return (TBuilder)builder;

				case OperationsEditorAttribute operationsEditorAttribute:
					return builder.WithEditor(this, editorProperty.Name, editor = new CheckComboBoxEditorViewModel(App, nameof(App.OperationList), operationsEditorAttribute.DefaultOperations == OperationsEditorAttribute.DefaultOperation.Everyone ? Resources.Everyone : Resources.None));

				case FormEditorAttribute _:
					editor = null;
					var hubViewModel19 = this.GetAncestorViewModel<HubDefViewModel>();
					if (hubViewModel19 != null)
					{
						return builder.WithEditor(this, editorProperty.Name, editor = new ComboBoxEditorViewModel<string, IEnumerable<string>>(hubViewModel19, nameof(hubViewModel19.FormList)).IncludeEmpty());
					}
					return (TBuilder)builder;

				case LookupListValueEditorAttribute lookupListValueEditorAttribute:
					IEnumerable<string> getLookupListValueSource()
					{
						var result = new List<string>();
						var lookupListName = GetPropertyValue<string>(lookupListValueEditorAttribute.LookupListPropertyName);
						if (!string.IsNullOrEmpty(lookupListName))
						{
							// The stored lookup list name is composite: the app root name plus the
							// list name. It is matched the same way here, and an unmatched name
							// gives an empty list.
							var lookupList = ViewModel.Shell.ApplicationService.GetAllResourcesForApp(App.Resource, a => a.LookupLists).FirstOrDefault(ll => lookupListName == ObjectNameHelper.CreateCompositeObjectName(ViewModel.Shell.ApplicationService.GetAppRootName(ll.App), ll.Resource.Name));
							if (lookupList != null)
							{
								foreach (var listItem in lookupList.Resource.Values.Select(llv => llv.Value))
								{
									result.Add(listItem);
								}
							}
						}

						return result;
					}
					var lookupValueEditorViewModel = new ComboBoxEditorViewModel<string>(getLookupListValueSource).WithRefresh(this, lookupListValueEditorAttribute.LookupListPropertyName);
					editor = lookupValueEditorViewModel;
					return builder.WithEditor(this, editorProperty.Name, editor);

				case SettingEditorAttribute _:
					IEnumerable<string> getSettingSource()
					{
						var appName = GetPropertyValue<string>("AppName");
						// With no AppName the setting list is empty. It is refreshed whenever
						// AppName changes.
						if (string.IsNullOrEmpty(appName))
							return Enumerable.Empty<string>();

						return ViewModel.Shell.ApplicationService.GetAppsByRootName(appName)
							.SelectMany(app => ViewModel.Shell.ApplicationService.GetResourcesForApp(app, a => a.Settings).Select(s => s.Resource.Name()))
							.Distinct()
							.OrderBy(s => s);
					}
					return builder.WithEditor(this, editorProperty.Name, editor = new ComboBoxEditorViewModel<string>(getSettingSource).WithRefresh(this, "AppName"));

				case DataExchangeEditorAttribute _:
					editor = null;
					var hubViewModel20 = this.GetAncestorViewModel<HubDefViewModel>();
					if (hubViewModel20 != null)
					{
						return builder.WithEditor(this, editorProperty.Name, editor = new ComboBoxEditorViewModel<string>(hubViewModel20.GetCollection<IResourceViewModel<DataExchange>>("DataExchanges").Select(sd => sd.Resource.Name()).OrderBy(s => s)).IncludeEmpty());
					}
					return (TBuilder)builder;

				case LaunchContainerEditorAttribute launchContainerEditorAttribute:
					var launchContainerResourceType = Resource.GetType();
					// Add and remove are public instance methods on the resource, named by the
					// attribute, each taking one string. Every toggle marks the property dirty.
					var launchContainerAddMethod = launchContainerResourceType.GetMethod(launchContainerEditorAttribute.AddMethod, BindingFlags.Instance | BindingFlags.Public, null, [typeof(string)], null);
					var launchContainerRemoveMethod = launchContainerResourceType.GetMethod(launchContainerEditorAttribute.RemoveMethod, BindingFlags.Instance | BindingFlags.Public, null, [typeof(string)], null);
					editor = new CheckComboBoxListEditorViewModel<string>(App, () => App.ContainersList,
						s =>
						{
							launchContainerAddMethod.Invoke(Resource, [s]);
							DirtyNotifyOfPropertyChange(editorProperty.Name, false);
						},
						s =>
						{
							launchContainerRemoveMethod.Invoke(Resource, [s]);
							DirtyNotifyOfPropertyChange(editorProperty.Name, false);
						}, null);
					return builder.WithEditor(this, editorProperty.Name, editor);

				case AppHostsEditorAttribute appHostsEditorAttribute:
					var appHostsResourceType = Resource.GetType();
					var appHostsAddMethod = appHostsResourceType.GetMethod(appHostsEditorAttribute.AddMethod, BindingFlags.Instance | BindingFlags.Public, null, [typeof(string)], null);
					var appHostsRemoveMethod = appHostsResourceType.GetMethod(appHostsEditorAttribute.RemoveMethod, BindingFlags.Instance | BindingFlags.Public, null, [typeof(string)], null);
					editor = new CheckComboBoxListEditorViewModel<string>(App, () => App.AppHostsList,
						s =>
						{
							appHostsAddMethod.Invoke(Resource, [s]);
							DirtyNotifyOfPropertyChange(editorProperty.Name, false);
						},
						s =>
						{
							appHostsRemoveMethod.Invoke(Resource, [s]);
							DirtyNotifyOfPropertyChange(editorProperty.Name, false);
						}, null);
					return builder.WithEditor(this, editorProperty.Name, editor);

				case SvgIconEditorAttribute _:
					return builder.WithEditor(this, editorProperty.Name, editor = new TextBoxWithPromptEditorViewModel<string>(promptAction: () =>
					{
						var file = new OpenFileDialog() { Filter = "Svg Icon (*.svg)|*.svg" };
						if (file.ShowDialog() == true)
						{
							var xml = XElement.Load(file.FileName);
							if (xml == null || xml.Name.LocalName != "svg")
							{
								ViewModel.Shell.ShowError("The file does not appear to be an SVG.");
								return;
							}
							var viewBoxValue = xml.Attribute("viewBox")?.Value;
							if (viewBoxValue == null)
							{
								ViewModel.Shell.ShowError("The SVG's ViewBox is undefined.");
								return;
							}
							// The viewBox is split on single spaces and must have four parts. For
							// example, "0 0 24 24" passes, while "0 0 48 48" is rejected by the
							// size check.
							var viewBoxArray = viewBoxValue.Split(' ');
							if (viewBoxArray.Length != 4)
							{
								ViewModel.Shell.ShowError("The SVG's ViewBox is not in the expected format.");
								return;
							}
							//expected format
							if (viewBoxArray[2] != "24" || viewBoxArray[3] != "24")
							{
								ViewModel.Shell.ShowError("Only an SVG ViewBox with a width and height of 24 is usable.");
								return;
							}

							var pathValue = string.Empty;

							// The root may contain exactly one child, and it must be a path. A
							// second element of any kind, or a path without d, is rejected.
							foreach (var element in xml.Elements())
							{
								if (pathValue != string.Empty)
								{
									ViewModel.Shell.ShowError("Only single path SVG is supported.");
									return;
								}
								if (element.Name.LocalName == "path")
								{
									pathValue = element.Attribute("d")?.Value;
								}
								else
								{
									ViewModel.Shell.ShowError("Only single path SVG is supported.");
									return;
								}
							}

							if (string.IsNullOrEmpty(pathValue))
							{
								ViewModel.Shell.ShowError("Only single path SVG is supported.");
								return;
							}

							editorProperty.SetValue(this, pathValue);


						}
					}));

				case FileEditorAttribute _:
					TextBoxWithPromptEditorViewModel<string> filePromptViewModel = null;
					var currentFileBytes = editorProperty.GetValue(this) as byte[];
					filePromptViewModel = new TextBoxWithPromptEditorViewModel<string>(null, null, $"{currentFileBytes?.Length ?? 0} Bytes", async () =>
					{
						var file = new OpenFileDialog() { Filter = "File (*.*)|*.*" };
						if (file.ShowDialog() == true)
						{
							// After ConfigureAwait(false) the continuation may run off the UI
							// thread, so the value and property updates below can run on a thread
							// pool thread.
							var fileBytes = await System.IO.File.ReadAllBytesAsync(file.FileName).ConfigureAwait(false);
							filePromptViewModel.Value = $"{fileBytes.Length} Bytes";
							editorProperty.SetValue(this, fileBytes);
						}
					})
					{ IsValueEnabled = false };
					editor = filePromptViewModel;
					return builder.WithEditor(this, editorProperty.Name, editor);
				case ImageFileEditorAttribute _:
					var imageViewModel = new ImageEditorViewModel(promptAction: async () => {
						var file = new OpenFileDialog { Filter = "Image File (*.png)|*.png" };
						if (file.ShowDialog() == true)
						{
							var fileBytes = await System.IO.File.ReadAllBytesAsync(file.FileName).ConfigureAwait(false);
							editorProperty.SetValue(this, fileBytes);
						}
					});
					editor = imageViewModel;
	
					return builder.WithEditor(this, editorProperty.Name, imageViewModel);
					
			}
			// Every EditorAttribute subtype needs a case here. A new attribute without one fails
			// when the inspector is built.
			throw new InvalidOperationException("Unknown editor attribute '" + editorAttribute.GetType().Name + "'.");
		}

		/// <summary>
		/// A HideProperty with Hide set always hides the editor and skips the predicate. Otherwise
		/// the property's VisibilityCondition predicate, called with no arguments on the resource,
		/// is XOR'd with Inverse.
		/// </summary>
		private IEditor ApplyVisibilityConditionalAttribute(IVisibilityConditionEditor editor, IEnumerable<HidePropertyAttribute> hideProperties)
		{
			var attributes = editor?.BoundPropertyDescriptor?.PropertyDescriptor?.Attributes;

			var hideEditorCheck = hideProperties.FirstOrDefault(hp => hp.PropertyName == editor.BoundPropertyDescriptor.PropertyDescriptor.Name);
			editor.IsVisible = hideEditorCheck?.Hide != true;
			if (!editor.IsVisible)
				return editor;

			var visibilityCondition = attributes?.OfType<VisibilityConditionAttribute>().FirstOrDefault();
			if (visibilityCondition == null)
				return editor;
			var predicate = DynamicViewModel.GetPredicateMethod<T>(visibilityCondition.VisibilityConditionalPredicate, null);
			editor.WithVisibilityConditional(() => (bool)(predicate.Invoke(Resource, new object[] { })) != visibilityCondition.Inverse, this, visibilityCondition.PropertyName);

			return editor;
		}

		/// <summary>
		/// Keeps three things in step for a single-valued child: the tree child, the
		/// _bindableViewModels entry, and the resource property. It does nothing when the name is
		/// not a known property or the value is unchanged. Passing null removes the child and
		/// clears the resource value.
		/// </summary>
		private void SetBindableProperty(string propertyName, IResourceViewModel value, bool select = true)
		{
			if (DynamicViewModel.TryGetPropertyInfo<T>(propertyName, out var dpi))
			{
				//local reference
				_bindableViewModels.TryGetValue(propertyName, out var oldValue);
				if (oldValue != value)
				{
					//remove the old child view model
					if (oldValue != null)
					{
						// The old node is removed from Children before the map is updated.
						// OnChildrenChanged then finds the map still pointing at it and calls back
						// here with null. That nested call clears the entry first, so when this
						// outer call resumes the values differ and it proceeds.
						Children.Remove(oldValue);
					}

					if (value != null)
					{
						//add the new child view model
						Children.Add(value);
						Sort();

						// While an app is loading, the selection is left untouched so opening a
						// definition does not jump the tree selection around.
						if (!ViewModel.Shell.ApplicationService.IsAppOpening)
							((TreeItemViewModel)value).TreeIsSelected = select;
					}
					//update reference
					_bindableViewModels[propertyName] = value;
					//update property value
					if (dpi.CanWrite) dpi.Setter.Invoke(Resource, [value?.Resource]);

					//mark as dirty (since it must have been called from a property changed event)
					DirtyNotifyOfPropertyChange(nameof(SetBindableProperty));

					//update context menu
					TreeMenuItems.FirstOrDefault(m => m?.Name == propertyName)?.RequeryCanExecute();
				}
			}
		}

		/// <summary>Gets the custom attribute with the specified property name.</summary>
		/// <typeparam name="TAttribute">The type of the attribute.</typeparam>
		/// <param name="propertyName">The property name.</param>
		/// <returns>
		///  Returns a <typeparamref name="TAttribute"/> that has the specified type and was applied to the specified declared property or defaults to 'null'.
		/// </returns>
		private TAttribute GetCustomAttribute<TAttribute>(string propertyName) where TAttribute : Attribute
		{
			if (!DynamicViewModel.TryGetPropertyInfo<T>(propertyName, out var pi))
			{
				return default;
			}
			return pi.GetCustomAttribute<TAttribute>();
		}

		/// <summary>Gets the custom attributes with the specified property name.</summary>
		/// <typeparam name="TAttribute">The type of the attribute.</typeparam>
		/// <param name="propertyName">The name of the property.</param>
		/// <returns>
		/// Returns an enumerable collection of custom attributes for the property specified with the name <paramref name="propertyName"/>.
		/// </returns>
		private IEnumerable<TAttribute> GetCustomAttributes<TAttribute>(string propertyName) where TAttribute : Attribute
		{
			if (!DynamicViewModel.TryGetPropertyInfo<T>(propertyName, out var pi))
			{
				return null;
			}

			return pi.GetCustomAttributes<TAttribute>();
		}

		/// <summary>
		/// Registry lookup applies only to abstract or Abstract-marked base types. Concrete bases
		/// return null and fall back to dynamic view models.
		/// </summary>
		private IViewModelInfo GetViewModelInfo(Type baseType, Type itemType)
		{
			//see if it's abstract, and thus does not use a dynamic view model
			if (baseType.IsAbstract || baseType.GetCustomAttribute<AbstractAttribute>() != null)
			{
				var resourceViewModelType = typeof(IResourceViewModel<>).MakeGenericType(baseType);
				var registryType = typeof(ResourceRegistry<,>).MakeGenericType(resourceViewModelType, baseType);

				return (IViewModelInfo)registryType.GetMethod("GetInfo", BindingFlags.Public | BindingFlags.Static).Invoke(null, new object[] { itemType });
			}
			return null;
		}

		/// <summary>
		/// Returns one of three shapes. (null, info) means add through a registered static view
		/// model. (type, null) means build a dynamic view model of that type. (null, null) means
		/// the user cancelled the selection prompt. Abstract types always go through the prompt.
		/// </summary>
		private (Type ItemType, IViewModelInfo ViewModelInfo) GetItemType(Type itemType, string itemLabel, IEnumerable<Type> collectionTypes, IEnumerable<Type> collectionFilterTypes)
		{
			var resourceViewModelType = typeof(IResourceViewModel<>).MakeGenericType(itemType);
			var registryType = typeof(ResourceRegistry<,>).MakeGenericType(resourceViewModelType, itemType);

			if (itemType.IsAbstract || itemType.GetCustomAttribute<AbstractAttribute>() != null)
			{
				//need to prompt and select the type

				Func<IEnumerable<IViewModelInfo>, IEnumerable<IViewModelInfo>> viewModelInfosFilter = (vmis) =>
				{
					// Restricts the choices to exactly the declared collection types, compared by
					// equality. The tree filter above uses assignability instead.
					if (collectionTypes?.Any() == true)
					{
						vmis = vmis.Where(vmi => collectionTypes.Contains(vmi.Type));
					}
					if (collectionFilterTypes?.Any() == true)
					{
						// Removes any choice that derives from a filter type. For example, a
						// filter of Base hides Base and every subclass of it.
						vmis = vmis.Where(vmi => !collectionFilterTypes.Any(ft => ft.IsAssignableFrom(vmi.Type)));
					}
					return vmis;
				};

				//select new editor type
				var prompt = (PromptSelectionViewModel<IViewModelInfo>)registryType.GetMethod("ShowPrompt", BindingFlags.Public | BindingFlags.Static)
												.Invoke(null, [
													"New " + itemLabel, //title
												"Select a new " + itemLabel + ":", //content
												  "The " + itemLabel + " type is required.", //message
												  null, //initSelect
												  viewModelInfosFilter]); //viewModelInfosFilter

				if (!prompt.Accepted)
					return (null, null); //user didn't specify

				return (null, prompt.SelectedItem); //use info for static adding

			}
			else
			{
				var viewModelInfo = (IViewModelInfo)registryType.GetMethod("GetInfo", BindingFlags.Public | BindingFlags.Static).Invoke(null, [itemType]);
				if (viewModelInfo != null)
					return (null, viewModelInfo); //use info for static adding
				// There is no registered view model for a concrete type, so the caller must create
				// a DynamicViewModel of it. This requires a public parameterless constructor.
				return (itemType, null); //use the item type for dynamic adding
			}
		}

		private void AddItem(ViewModel collectionViewModel, Type itemType, string itemLabel, IEnumerable<Type> collectionTypes, IEnumerable<Type> collectionFilterTypes)
		{
			//get the new item type, get from abstract list if null
			var (newItemType, viewModelInfo) = GetItemType(itemType, itemLabel, collectionTypes, collectionFilterTypes);
			// The requested type is replaced by the resolved one. From here on it is null whenever
			// the static info path was chosen.
			itemType = newItemType;

			if (itemType == null && viewModelInfo == null)
				return; //user changed its mind

			IViewModel resultViewModel;
			if (itemType != null)
			{
				resultViewModel = (IViewModel)Activator.CreateInstance(typeof(DynamicViewModel<>).MakeGenericType(itemType), [Activator.CreateInstance(itemType)]);
			}
			else
			{
				//static prompted
				resultViewModel = viewModelInfo.Create(null);
			}
			// The item is added to the tree before defaults are applied, because SetDefaults reads
			// values from the collection node passed as parent.
			collectionViewModel.Children.Add(resultViewModel);

			// On the static path itemType is null, so the registered info's type drives the
			// default-value lookup.
			SetDefaults(itemType ?? viewModelInfo.Type, resultViewModel, collectionViewModel);
		}

		/// <summary>
		/// Copies each DefaultParentValue property from the given parent by name, through
		/// IDynamicViewModel.GetPropertyValue. When parent is null nothing is copied. The parent
		/// must implement IDynamicViewModel, or the reflective invoke fails.
		/// </summary>
		private void SetDefaults(Type itemType, IViewModel viewModel, IViewModel parent)
		{
			// see if any default value attributes exists
			var getPropertyInfosMethod = typeof(DynamicViewModel).GetMethod("GetPropertyInfos").MakeGenericMethod(itemType);
			foreach (DynamicPropertyInfo dpi in (IEnumerable<DynamicPropertyInfo>)getPropertyInfosMethod.Invoke(null, null))
			{
				if (dpi.GetCustomAttribute<DefaultParentValueAttribute>() is DefaultParentValueAttribute attribute)
				{
					if (parent != null)
					{
						// The overload is selected with zero generic parameters and a string
						// argument. This picks the untyped interface method rather than the
						// generic GetPropertyValue<TValue>.
						var value = typeof(IDynamicViewModel).GetMethod("GetPropertyValue", 0, [typeof(string)]).Invoke(parent, new[] { attribute.Name });
						dpi.SetValue(viewModel, value);
					}
				}
			}
		}

		/// <summary>
		/// Compiled into the per-collection factory delegate, so it runs once for every resource
		/// the collection wraps. It tries three routes in order: a registered view model for the
		/// runtime type (which may be a subclass of TResource), then a dynamic view model when the
		/// type has a model, then an output message. A null return means no view model could be
		/// built for that item.
		/// </summary>
		private static IResourceViewModel<TResource> NewResourceViewModel<TResourceViewModel, TResource>(TResource resource) where TResourceViewModel : IResourceViewModel<TResource>
		{
			//get dynamic view model generic for item
			var itemType = resource.GetType();
			var resourceViewModelType = typeof(IResourceViewModel<>).MakeGenericType(itemType);
			var registryType = typeof(ResourceRegistry<,>).MakeGenericType(resourceViewModelType, itemType);
			var viewModelInfo = (IViewModelInfo)registryType.GetMethod("GetInfo", BindingFlags.Public | BindingFlags.Static).Invoke(null, [itemType]);
			if (viewModelInfo != null)
			{
				return viewModelInfo.Create(resource) as IResourceViewModel<TResource>;
			}
			else if (DynamicViewModel.HasModel(itemType))
			{
				//attempt to create dynamic view model for type
				var viewModelType = DynamicViewModel.GetDynamicViewModelType(itemType);
				var viewModelGenericType = viewModelType.MakeGenericType([itemType]);
				return Activator.CreateInstance(viewModelGenericType, resource) as IResourceViewModel<TResource>;
			}
			var shell = IoC.Get<ShellViewModel>();
			shell.Output("Unknown model '" + ((resource as Propertied)?.Properties.PropertyName ?? itemType.Name) + "'.", true);
			return null;
		}

		/// <summary>
		/// Defined properties, declared on the view model rather than on T, read and write against
		/// this instance. All others go to Resource. Adding the same name twice throws from
		/// Dictionary.Add, so callers check _properties first.
		/// </summary>
		private PropertyValue AddProperty(string name)
		{
			if (!DynamicViewModel.TryGetPropertyInfo<T>(name, out var info))
			{
				throw new InvalidOperationException("No such property exists.");
			}
			var dynamicPropertyValue = new DynamicPropertyValue(info.IsDefinedProperty ? this : (object)Resource, info);
			_properties.Add(name, dynamicPropertyValue);
			return dynamicPropertyValue;
		}

		/// <summary>Gets the custom type.</summary>
		/// <returns>Returns a <see cref="Type"/> that is related to the custom type.</returns>
		protected virtual DynamicType<T> GetCustomType()
		{
			if (_customType == null)
			{
				//create a new, or retrieve the defined custom type
				var thisType = GetType();
				if (thisType == typeof(DynamicViewModel<T>))
					_customType = new DynamicType<T>();
				else _customType = (DynamicType<T>)Activator.CreateInstance(typeof(DefinedDynamicType<,>).MakeGenericType(thisType, typeof(T)));
			}
			return _customType;
		}
		#endregion

		Type ICustomTypeProvider.GetCustomType()
		{
			return GetCustomType();
		}

		/// <summary>
		/// Only Propertied resources can be cloned. The copy is built from cloned properties and is
		/// always wrapped in the plain DynamicViewModel&lt;T&gt;, even when this is a subclass.
		/// </summary>
		ViewModel ICloneableViewModel.Clone(ViewModel parent)
		{
			if (Resource is not Propertied propertiedResource)
			{
				throw new InvalidOperationException("Invalid to clone this type.");
			}

			var newResource = Activator.CreateInstance(typeof(T), propertiedResource.Properties.Clone());
			return (ViewModel)Activator.CreateInstance(typeof(DynamicViewModel<T>), newResource);
		}

		/// <summary>
		/// Gathers items from every collection property whose single generic argument is exactly
		/// TResource, then joins in the resources that ancestors provide.
		/// </summary>
		IEnumerable<TResource> IProvideResourcesViewModel.ProvideResources<TResource>()
		{
			IEnumerable<TResource> result = null;
			result = DynamicViewModel.GetCollectionPropertyInfos<T>()
				.Where(dpi => dpi.PropertyType.IsGenericType ? dpi.PropertyType.GenericTypeArguments[0] == typeof(TResource) : false)
				.SelectMany(dpi => this.GetPropertyValue<IList<TResource>>(dpi.Name));
			return ResourceViewModelExtension.JoinAncestorProvidedResources(this, result);
		}

		/// <summary>
		/// Only the entity defs of the nearest level are returned. If this node sets any, ancestor
		/// values are not merged in.
		/// </summary>
		IEnumerable<string> IProvideEntityDefsViewModel.ProvideEntityDefs()
		{
			List<string> entityDefs = null;
			foreach (var dpi in DynamicViewModel.GetPropertyInfos<T>())
			{
				//see if the editor can provide entity defs to children
				var editorAttribute = dpi.GetCustomAttribute<EntityDefEditorAttribute>();
				if (editorAttribute != null && editorAttribute.ProvideForChildPaths)
				{
					var entityDef = GetPropertyValue<string>(dpi.Name);
					if (!string.IsNullOrEmpty(entityDef))
					{
						entityDefs ??= [];
						entityDefs.Add(entityDef);
					}
				}
			}

			//returns this model's entity defs or all closest ancestor entity defs (a bit awkward, but this is to 'keep' the closest ancestor entity defs in the list)
			return entityDefs ?? GetAncestorViewModel<IProvideEntityDefsViewModel>()?.ProvideEntityDefs();
		}

		/// <summary>
		/// Path segments run from the root down. This node's values are appended after the
		/// ancestor's path with dots; for example, "Order" and then "Lines" gives "Order.Lines".
		/// </summary>
		string IProvideRelativePathViewModel.ProvideRelativePath()
		{
			string result = GetAncestorViewModel<IProvideRelativePathViewModel>()?.ProvideRelativePath();
			foreach (var dpi in DynamicViewModel.GetPropertyInfos<T>())
			{
				//see if the editor provides a relative path to descendants
				var editorAttribute = dpi.GetCustomAttribute<PathEditorAttribute>();
				if (editorAttribute != null && editorAttribute.DescendentsRelative)
				{
					var name = GetPropertyValue<string>(dpi.Name);
					if (!string.IsNullOrEmpty(name))
					{
						result = result == null ? name : string.Join('.', result, name);
					}
				}
			}
			return result;
		}
	}
}
