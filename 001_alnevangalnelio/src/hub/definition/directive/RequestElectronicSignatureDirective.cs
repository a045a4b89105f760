/*
 * Describes an electronic signature request step as a set of named values held in the inherited
 * Properties store, which is the only state the class keeps. Each setting is a pair of overloads:
 * a parameterless getter reads the key from Names, and a one-argument setter writes that key and
 * returns this, so several settings can be set in one chained expression. String settings come
 * back exactly as stored. The three flag getters substitute a fixed default when their key is
 * unset. The parameterless constructor gives the directive its name, and the other constructor
 * takes an existing property collection.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.utility;
using Newtonsoft.Json;

namespace alnevan.galnelio.hub.definition.directive
{
	[Bindable(true)]
	public class RequestElectronicSignatureDirective : Directive
	{
		/// <summary>
		/// These key strings are shared by every getter and its setter. Changing a value here
		/// changes the key that is both written and read, so collections built under the old string
		/// would read those settings as unset.
		/// </summary>
		public static class Names
		{
			/// <summary>
			/// This constant is passed to the base constructor as the directive's name; it is not a
			/// setting key.
			/// </summary>
			public const string RequestElectronicSignature = "RequestElectronicSignature";
			public const string Actors = "Actors";
			public const string MessageParticipantsPath = "MessageParticipantsPath";
			public const string SignedEvent = "SignedEvent";
			public const string DeclinedEvent = "DeclinedEvent";
			public const string Subject = "Subject";
			public const string Body = "Body";
			public const string TargetDocumentPath = "TargetDocumentPath";
			public const string TargetFileName = "TargetFileName";
			public const string SourceDocumentPaths = "SourceDocumentPaths";
			public const string SourceDocumentOnlyIncludeOnSend = "SourceDocumentOnlyIncludeOnSend";
			public const string SourceDocumentMergeOnSend = "SourceDocumentMergeOnSend";
			public const string SourceDocumentMergeOnSendDocumentName = "SourceDocumentMergeOnSendDocumentName";
			public const string PortableViewName = "PortableViewName";
			public const string DeclinedReasonPath = "DeclinedReasonPath";
			public const string NotifyInitiator = "NotifyInitiator";
			public const string ActorsPath = "ActorsPath";
		}

		/// <summary>
		/// Actors and ActorsPath are stored under separate keys, and nothing in this class picks
		/// one over the other or keeps them consistent.
		/// </summary>
		[Bindable(true)]
		[ActorsEditor(ActorsEditorAttribute.DefaultActor.Everyone)]
		public string Actors() { return Properties.String(Names.Actors); }

		public RequestElectronicSignatureDirective Actors(string actors)
		{
			// Writes the value and returns the same instance, so calls chain, as in new
			// RequestElectronicSignatureDirective().Subject(s).Body(b).
			Properties.String(Names.Actors, actors);
			return this;
		}

		[Bindable(true)]
		public string SignedEvent() { return Properties.String(Names.SignedEvent); }

		public RequestElectronicSignatureDirective SignedEvent(string signedEvent)
		{
			Properties.String(Names.SignedEvent, signedEvent);
			return this;
		}

		[Bindable(true)]
		public string DeclinedEvent() { return Properties.String(Names.DeclinedEvent); }

		public RequestElectronicSignatureDirective DeclinedEvent(string declinedEvent)
		{
			Properties.String(Names.DeclinedEvent, declinedEvent);
			return this;
		}

		[Bindable(true)]
		[PathEditor()]
		public string DeclinedReasonPath() { return Properties.String(Names.DeclinedReasonPath); }

		public RequestElectronicSignatureDirective DeclinedReasonPath(string declinedReasonPath)
		{
			Properties.String(Names.DeclinedReasonPath, declinedReasonPath);
			return this;
		}

		[Bindable(true)]
		[LabelEditor()]
		public string Subject() { return Properties.String(Names.Subject); }

		public RequestElectronicSignatureDirective Subject(string subject)
		{
			Properties.String(Names.Subject, subject);
			return this;
		}

		[Bindable(true)]
		[LabelEditor()]
		public string Body() { return Properties.String(Names.Body); }

		public RequestElectronicSignatureDirective Body(string body)
		{
			Properties.String(Names.Body, body);
			return this;
		}

		[Bindable(true)]
		[PathEditor()]
		public string TargetDocumentPath() { return Properties.String(Names.TargetDocumentPath); }

		public RequestElectronicSignatureDirective TargetDocumentPath(string targetDocumentPath)
		{
			Properties.String(Names.TargetDocumentPath, targetDocumentPath);
			return this;
		}

		[Bindable(true)]
		public string TargetFileName() { return Properties.String(Names.TargetFileName); }

		public RequestElectronicSignatureDirective TargetFileName(string targetFileName)
		{
			Properties.String(Names.TargetFileName, targetFileName);
			return this;
		}

		[Bindable(true)]
		public string SourceDocumentPaths() { return Properties.String(Names.SourceDocumentPaths); }

		public RequestElectronicSignatureDirective SourceDocumentPaths(string sourceDocumentPaths)
		{
			Properties.String(Names.SourceDocumentPaths, sourceDocumentPaths);
			return this;
		}

		/// <summary>
		/// BoolOrDefault is given false, so an unset key reads as false through that default.
		/// </summary>
		[Bindable(true)]
		public bool SourceDocumentOnlyIncludeOnSend() { return Properties.BoolOrDefault(Names.SourceDocumentOnlyIncludeOnSend, false).Value; }

		public RequestElectronicSignatureDirective SourceDocumentOnlyIncludeOnSend(bool sourceDocumentOnlyIncludeOnSend)
		{
			Properties.Bool(Names.SourceDocumentOnlyIncludeOnSend, sourceDocumentOnlyIncludeOnSend);
			return this;
		}

		/// <summary>
		/// An unset key also reads as false here; the getter only returns true after
		/// SourceDocumentMergeOnSend(true) has been written.
		/// </summary>
		[Bindable(true)]
		public bool SourceDocumentMergeOnSend() { return Properties.BoolOrDefault(Names.SourceDocumentMergeOnSend, false).Value; }

		public RequestElectronicSignatureDirective SourceDocumentMergeOnSend(bool sourceDocumentMergeOnSend)
		{
			Properties.Bool(Names.SourceDocumentMergeOnSend, sourceDocumentMergeOnSend);
			return this;
		}

		[Bindable(true)]
		public string SourceDocumentMergeOnSendDocumentName() { return Properties.String(Names.SourceDocumentMergeOnSendDocumentName); }

		public RequestElectronicSignatureDirective SourceDocumentMergeOnSendDocumentName(string sourceDocumentMergeOnSendDocumentName)
		{
			Properties.String(Names.SourceDocumentMergeOnSendDocumentName, sourceDocumentMergeOnSendDocumentName);
			return this;
		}

		[Bindable(true)]
		public string PortableViewName() { return Properties.String(Names.PortableViewName); }

		public RequestElectronicSignatureDirective PortableViewName(string portableViewName)
		{
			Properties.String(Names.PortableViewName, portableViewName);
			return this;
		}

		/// <summary>
		/// Unlike the other two flags, this one defaults to true. An unset key reads as true, and
		/// only an explicit NotifyInitiator(false) makes it read false.
		/// </summary>
		[Bindable(true)]
		public bool NotifyInitiator() { return Properties.BoolOrDefault(Names.NotifyInitiator, true).Value; }

		public RequestElectronicSignatureDirective NotifyInitiator(bool notifyInitiator)
		{
			Properties.Bool(Names.NotifyInitiator, notifyInitiator);
			return this;
		}
		[Bindable(true)]
		public string ActorsPath() { return Properties.String(Names.ActorsPath); }

		public RequestElectronicSignatureDirective ActorsPath(string actorsPath)
		{
			Properties.String(Names.ActorsPath, actorsPath);
			return this;
		}

		[Bindable(true)]
		[PathEditor()]
		public string MessageParticipantsPath() { return Properties.String(Names.MessageParticipantsPath); }

		public RequestElectronicSignatureDirective MessageParticipantsPath(string messageParticipantsPath)
		{
			Properties.String(Names.MessageParticipantsPath, messageParticipantsPath);
			return this;
		}

		/// <summary>
		/// Names the new directive through the base constructor. Settings not written afterward
		/// read as null strings or as their flag defaults.
		/// </summary>
		public RequestElectronicSignatureDirective() : base(Names.RequestElectronicSignature) { }
		/// <summary>
		/// Takes an existing collection as it is; no key is written or checked here.
		/// </summary>
		public RequestElectronicSignatureDirective(PropertyCollection properties) : base(properties) { }
	}
}
