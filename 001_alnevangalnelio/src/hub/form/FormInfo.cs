/*
 * Describes one form to show. Scalar settings such as name, title, type, action and prompt options
 * live directly in the property collection. Nested objects (form definition, view event, files,
 * behaviors, operations, commands) are held in a field and also as a named sub-collection.
 * onPropertiesSet rebuilds those fields from the sub-collections, so an instance created from
 * properties exposes the same objects. Culturize passes the displayed text through a tokenizer the
 * caller supplies.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.bindingSource;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.form;
using alnevan.galnelio.hub.definition.form.behavior;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.view;
using alnevan.galnelio.property;
using System;
using System.Linq;

namespace alnevan.galnelio.hub.form
{
   public class FormInfo : Propertied
   {
      private static class Names
      {
         public const string FormInfo = nameof(FormInfo);
         public const string Form = nameof(Form);
         public const string Name = nameof(Name);
         public const string Title = nameof(Title);
         public const string Type = nameof(Type);
         public const string OperationInfos = nameof(OperationInfos);
         public const string SourceEntityDataStrings = nameof(SourceEntityDataStrings);
         public const string SourceEntityDataPack = nameof(SourceEntityDataPack);
         public const string ViewEvent = nameof(ViewEvent);
         public const string Files = nameof(Files);
         public const string Behaviors = nameof(Behaviors);
         public const string Action = nameof(Action);
         public const string LoadDefaults = nameof(LoadDefaults);
         public const string ConflictPromptVisible = nameof(ConflictPromptVisible); 
         public const string ConflictPromptCaption = nameof(ConflictPromptCaption);
         public const string TargetFolderId = nameof(TargetFolderId);
         public const string Commands = nameof(Commands);
      }
      

      /// <summary>
      /// The form definition is kept as a collection so it can live under the "Form" key. Only its
      /// first item is ever read.
      /// </summary>
      private FormCollection _form;

      /// <summary>
      /// Kept outside the properties and skipped by Newtonsoft.Json serialization, so it is not
      /// carried over when an instance is built from properties.
      /// </summary>
      [Newtonsoft.Json.JsonIgnore]
      public BindingSource[] BindingSources { get; set; }

      public definition.form.Form Form()
      {
         return _form?.FirstOrDefault();
      }

      /// <summary>
      /// Clears any existing item before adding, so at most one form remains. Null only clears, and
      /// the collection is created on the first non-null form.
      /// </summary>
      public FormInfo Form(definition.form.Form form)
      {

         _form?.Clear();
         if (form != null)
         {
            if (_form == null)
            {
               _form = new FormCollection(Properties.New(Names.Form));
            }
               _form.Add(form);
         }
         return this;
      }

      public string Name()
      {

         return Properties.String(Names.Name);
      }

      public FormInfo Name(string name)
      {

         Properties.String(Names.Name, name);
         return this;
      }

      public string Title()
      {

         return Properties.String(Names.Title);
      }

      public FormInfo Title(string title)
      {

         Properties.String(Names.Title, title);
         return this;
      }

      /// <summary>
      /// Entity data is stored through two keys, a string form and a pack form. Encoding and
      /// decoding are left to the property collection.
      /// </summary>
      public EntityData[] Source()
      {

         return Properties.EntityDatas(Names.SourceEntityDataStrings, Names.SourceEntityDataPack);
      }


      public FormInfo Source(EntityData[] source)
      {

         Properties.EntityDatas(Names.SourceEntityDataStrings, Names.SourceEntityDataPack, source);
         return this;
      }
      public string Type()
      {

         return Properties.String(Names.Type);
      }

      public FormInfo Type(string type)
      {

         Properties.String(Names.Type, type);
         return this;
      }

      public string Action()
      {

         return Properties.String(Names.Action);
      }

      public FormInfo Action(string action)
      {

         Properties.String(Names.Action, action);
         return this;
      }

      private ViewEvent _viewEvent;

      public ViewEvent ViewEvent()
      {

         return _viewEvent;
      }

      public FormInfo ViewEvent(ViewEvent viewEvent)
      {

         _viewEvent = viewEvent;
         Properties.Properties(Names.ViewEvent, viewEvent?.Properties);
         return this;
      }

      public bool LoadDefaults()
      {
         // Unset means true, so defaults are loaded unless this is explicitly set to false.
         return Properties.BoolOrDefault(Names.LoadDefaults) ?? true;
      }

      public FormInfo LoadDefaults(bool loadDefaults)
      {

         Properties.Bool(Names.LoadDefaults, loadDefaults);
         return this;
      }

      public bool ConflictPromptVisible()
      {
         // Unset means false.
         return Properties.BoolOrDefault(Names.ConflictPromptVisible) ?? false;
      }

      public FormInfo ConflictPromptVisible(bool conflictPromptVisible)
      {

         Properties.Bool(Names.ConflictPromptVisible, conflictPromptVisible);
         return this;
      }

      public string ConflictPromptCaption()
      {
         return Properties.String(Names.ConflictPromptCaption);
      }

      public FormInfo ConflictPromptCaption(string conflictPromptCaption)
      {

         Properties.String(Names.ConflictPromptCaption, conflictPromptCaption);
         return this;
      }

      public long? TargetFolderId()
      {
         // Null when no folder id is stored.
         return Properties.LongOrDefault(Names.TargetFolderId);
      }

      public FormInfo TargetFolderId(long? targetFolderId)
      {

         Properties.Long(Names.TargetFolderId, targetFolderId);
         return this;
      }

      private FormFiles _formFiles;

      public FormFiles Files()
      {

         return _formFiles;
      }

      /// <summary>
      /// Keeps the field and the "Files" sub-collection in step. Null clears the field.
      /// </summary>
      public FormInfo Files(FormFiles formFiles)
      {
         _formFiles = formFiles;
         Properties.Properties(Names.Files, formFiles?.Properties);
         return this;
      }

      private BehaviorCollection _behaviors;

      /// <summary>
      /// Never null: an empty ordered set is returned when no behavior was added.
      /// </summary>
      public IOrdered<Behavior> Behaviors()
      {
         return _behaviors ?? OrderedHelper<Behavior>.Empty;
      }

      /// <summary>
      /// Appends a behavior, creating the "Behaviors" collection on first use. No method here
      /// replaces the whole list.
      /// </summary>
      public FormInfo Behavior(Behavior behavior)
      {
         
         if (_behaviors == null)
         {
            _behaviors = new BehaviorCollection(Properties.New(Names.Behaviors));
         }
         _behaviors.Add(behavior);
         return this;
      }

      private OperationInfoCollection _operationInfos;

      public IOrdered<OperationInfo> Operations()
      {
         return _operationInfos ?? OrderedHelper<OperationInfo>.Empty;
      }

      /// <summary>
      /// Makes sure the collection exists, then appends, so operations accumulate in call order.
      /// </summary>
      public FormInfo Operation(OperationInfo operation)
      {

         createOperationInfos();
         _operationInfos.Add(operation);
         return this;
      }

      /// <summary>
      /// Creates the "OperationInfos" sub-collection lazily, so Operations() stays empty until the
      /// first add.
      /// </summary>
      private void createOperationInfos()
      {
         if (_operationInfos == null)
         {
            _operationInfos = new OperationInfoCollection(Properties.New(Names.OperationInfos));
         }
      }

      private FormCommandsEvent _commands;

      public FormCommandsEvent Commands()
      {

         return _commands;
      }

      /// <summary>
      /// The commands event's whole property collection is stored under the "Commands" key.
      /// </summary>
      public FormInfo Commands(FormCommandsEvent commands)
      {
         _commands = commands;
         Properties.Properties(Names.Commands, commands?.Properties);
         return this;
      }

      public FormInfo() : base(Names.FormInfo)
      {
      }

      public FormInfo(PropertyCollection properties) : base(properties)
      {

      }
      /// <summary>
      /// Replaces the title and each operation label with the tokenizer's result, then lets the
      /// commands and the form definition translate themselves if they are present. The tokenizer
      /// receives the current text, which may be null when unset. Calling this again feeds already
      /// converted text back into the tokenizer.
      /// </summary>
      public void Culturize(Func<string, string> tokenizer)
      {
         Title(tokenizer(Title()));
         foreach (var operation in Operations())
         {
            operation.Label(tokenizer(operation.Label()));
         }

         Commands()?.Culturize(tokenizer);

         Form()?.Culturize(tokenizer);

      }

      /// <summary>
      /// Rebuilds each nested field from its sub-collection when that key is present. If a key is
      /// absent, the field keeps whatever value it already had.
      /// </summary>
      protected override void onPropertiesSet()
      {

         base.onPropertiesSet();
         var formProperties = Properties.Properties(Names.Form);
         if (formProperties != null)
            _form = new FormCollection(formProperties);

         var operationInfosProperties = Properties.Properties(Names.OperationInfos);
         if (operationInfosProperties != null)
            _operationInfos = new OperationInfoCollection(operationInfosProperties);

         var viewEventProperties = Properties.Properties(Names.ViewEvent);
         if (viewEventProperties != null)
            _viewEvent = new ViewEvent(viewEventProperties);

         var filesProperties = Properties.Properties(Names.Files);
         if(filesProperties != null)
         {
            _formFiles = new FormFiles(filesProperties);
         }

         var commandsProperties = Properties.Properties(Names.Commands);
         if (commandsProperties != null)
         {
            _commands = new FormCommandsEvent(commandsProperties);
         }

         //Behaviors
         var behaviorsProperties = Properties.Properties(Names.Behaviors);
         if (behaviorsProperties != null)
            _behaviors = new BehaviorCollection(behaviorsProperties);
      }
   }
}
