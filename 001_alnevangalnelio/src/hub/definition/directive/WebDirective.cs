/*
 * Describes an outbound web request as a directive whose settings all live in a property
 * collection. Plain values such as URL, method, body, protocol, timeout and label are read and
 * written straight through Properties by key. Nested parts (form, authorization, response,
 * headers) are stored as child collections and also cached as typed wrappers that are kept in step
 * with them. Setters return the directive so calls chain, onPropertiesSet rebuilds the wrappers
 * from loaded data, and IBuild.Prepare makes sure a header list exists. The companion types model
 * the form as an ordered list of name/value fields, and a response that maps an event name to a
 * list of directives.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.rest;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace alnevan.galnelio.hub.definition.directive
{
	[Bindable(true)]
	public class WebDirective : Directive, IBuild
	{
		/// <summary>
		/// These four fields cache wrappers over nested collections inside Properties; each setter
		/// writes the child collection and the field together, so the getter and the stored data
		/// agree.
		/// </summary>
		private WebDirectiveForm _form;
		private Authorization _authorization;
		private WebResponse _webResponse;
		private PropertiedCollection<Header> _headers;

		/// <summary>
		/// timeout in seconds
		/// </summary>
		public const int MaxTimeoutInSeconds = 300;

		/// <summary>
		/// Serves as the getter's fallback when no timeout is stored, and as the value the setter
		/// stores when its input is out of range.
		/// </summary>
		public const int DefaultTimeoutInSeconds = 10;

		public const int BackgroundTimeoutInSeconds = 30;
		
        [Bindable(true)]
		public string Url()
		{
			return Properties.String(Names.Url);
		}

		[Bindable(true)]
		public WebResponse Response()
		{
			return _webResponse;
		}

		[Bindable(true)]
		[ExpressionEditor]
		public string UrlExpression()
		{
			return Properties.String(Names.UrlExpression);
		}

		[Bindable(true)]
		public Authorization Authorization()
		{
			return _authorization;
		}

		[Bindable(true)]
		[VisibilityCondition("MethodIsNotGet", "Method", false)]
		public string Body()
		{
			return Properties.String(Names.Body);
		}

		[Bindable(true)]
		[ExpressionEditor]
		[VisibilityCondition("MethodIsNotGet", "Method", false)]
		public string BodyExpression()
		{
			return Properties.String(Names.BodyExpression);
		}

		[Bindable(true)]
		public Method Method()
		{
			// With nothing stored this falls back to GET, so on a fresh directive MethodIsNotGet
			// is false and the members that carry that visibility condition are hidden.
			return Properties.EnumOrDefault(Names.Method, hub.rest.Method.GET);
		}

		[Bindable(true)]
		[VisibilityCondition("MethodIsNotGet", "Method", false)]
		public RequestBodyType RequestBodyType()
		{
			// Falls back to Text when no body type is stored.
			return Properties.EnumOrDefault(Names.RequestBodyType, hub.rest.RequestBodyType.Text);
		}

		[Bindable(true)]
		public WebDirectiveForm Form()
		{
			return _form;
		}

		[Bindable(true)]
		public WebDirectiveProtocolOption Protocol()
		{
			// Falls back to JSON when no protocol is stored.
			return Properties.EnumOrDefault(Names.Protocol, WebDirectiveProtocolOption.JSON);
		}

		[Bindable(true)]
		public string SOAPAction()
		{
			return Properties.String(Names.SOAPAction);
		}

		[Bindable(true)]
		public int TimeoutInSeconds()
		{
			// Returns 10 when nothing is stored. The getter does no range check of its own, so a
			// loaded collection is returned as it is; only the setter below limits the value.
			return Properties.IntOrDefault(Names.TimeoutInSeconds, DefaultTimeoutInSeconds).Value;
		}

		[Bindable(true)]
		public string InfoLabel()
		{
			return Properties.String(Names.InfoLabel);
		}

		[Bindable(true)]
		public bool OverrideDefaultWrap()
		{
			// A missing key reads as false.
			return Properties.BoolOrDefault(Names.OverrideDefaultWrap, false).GetValueOrDefault();
		}

		/// <summary>
		/// Creates the header collection on first use, so Headers() returns the shared empty list
		/// until a header is added or Prepare runs.
		/// </summary>
		public WebDirective Header(Header header)
		{
			createHeaders();
			_headers.Add(header);
			return this;
		}

		[Bindable(true)]
		public IOrdered<Header> Headers()
		{
			return _headers ?? OrderedHelper<Header>.Empty;
		}

		public WebDirective Url(string url)
		{
			Properties.String(Names.Url, url);
			return this;
		}

		public WebDirective Protocol(WebDirectiveProtocolOption protocol)
		{
			Properties.Enum(Names.Protocol, protocol);
			return this;
		}

		public WebDirective SOAPAction(string soapAction)
		{
			Properties.String(Names.SOAPAction, soapAction);
			return this;
		}

		public WebDirective UrlExpression(string urlExpression)
		{
			Properties.String(Names.UrlExpression, urlExpression);
			return this;
		}

		public WebDirective Body(string body)
		{
			Properties.String(Names.Body, body);
			return this;
		}

		public WebDirective BodyExpression(string bodyExpression)
		{
			Properties.String(Names.BodyExpression, bodyExpression);
			return this;
		}

		public WebDirective Method(Method method)
		{
			Properties.Enum(Names.Method, method);
			return this;
		}

		public WebDirective RequestBodyType(RequestBodyType requestBodyType)
		{
			Properties.Enum(Names.RequestBodyType, requestBodyType);
			return this;
		}

		public WebDirective TimeoutInSeconds(int timeoutInSeconds)
		{
			// Only values above 10 and no higher than 300 are kept. For example, 60 is stored as
			// 60 and 300 as 300, while 5, 10 and 400 are all stored as 10.
			var updatedTimeout = DefaultTimeoutInSeconds;

			// Fail silently to use default timeout if > max value
			if (timeoutInSeconds > DefaultTimeoutInSeconds && timeoutInSeconds <= MaxTimeoutInSeconds)
			{
				updatedTimeout = timeoutInSeconds;
			}

			Properties.Int(Names.TimeoutInSeconds, updatedTimeout);
			return this;
		}

		public WebDirective InfoLabel(string infoLabel)
		{
			Properties.String(Names.InfoLabel, infoLabel);
			return this;
		}

		public WebDirective Form(WebDirectiveForm form)
		{
			// The form's own collection is written under the Form key before the object is cached;
			// a null form makes form?.Properties evaluate to null.
			Properties.Properties(Names.Form, form?.Properties);
			_form = form;
			return this;
		}

		public WebDirective Authorization(Authorization authorization)
		{
			// Uses the same write-then-cache pattern as Form(...), under the Authorization key.
			Properties.Properties(Names.Authorization, authorization?.Properties);
			_authorization = authorization;
			return this;
		}

		public WebDirective Response(WebResponse webResponse)
		{
			// Uses the same pattern, under the WebResponse key.
			Properties.Properties(Names.WebResponse, webResponse?.Properties);
			_webResponse = webResponse;
			return this;
		}

		/// <summary>
		/// The directive's own property name is "Web".
		/// </summary>
		public WebDirective() : base(Names.Web) { }

		public WebDirective(PropertyCollection properties) : base(properties) { }

		/// <summary>
		/// After the base handling, each wrapper is rebuilt from its nested collection only when
		/// that key is present; an absent key leaves the field unchanged.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			var authorization = Properties.Properties(Names.Authorization);
			if (authorization != null)
			{
				_authorization = new Authorization(authorization);
			}

			var webResponse = Properties.Properties(Names.WebResponse);
			if (webResponse != null)
			{
				_webResponse = new WebResponse(webResponse);
			}

			var form = Properties.Properties(Names.Form);
			if (form != null)
			{
				_form = new WebDirectiveForm(form);
			}

			var headers = Properties.Properties(Names.Headers);
			if (headers != null)
			{
				_headers = new PropertiedCollection<Header>(headers);
			}
		}

		/// <summary>
		/// The VisibilityCondition attributes on Body, BodyExpression and RequestBodyType refer to
		/// this method by name, so renaming it breaks that link.
		/// </summary>
		private bool MethodIsNotGet()
		{
			return Method() != hub.rest.Method.GET;
		}

		/// <summary>
		/// The null check means later calls reuse the first collection instead of creating another
		/// one under Headers.
		/// </summary>
		private void createHeaders()
		{
			if (_headers == null)
			{
				_headers = new PropertiedCollection<Header>(Properties.New(Names.Headers));
			}
		}

		/// <summary>
		/// Lets a builder make sure the Headers collection exists even when no header was ever
		/// added.
		/// </summary>
		void IBuild.Prepare()
		{
			createHeaders();
		}

		/// <summary>
		/// These are the keys used inside Properties; Web is the name passed to the base
		/// constructor.
		/// </summary>
		private static class Names
		{
			public const string Web = "Web";
			public const string Url = "Url";
			public const string UrlExpression = "UrlExpression";
			public const string Method = "Method";
			public const string Form = "Form";
			public const string Headers = "Headers";
			public const string RequestBodyType = "RequestBodyType";
			public const string Body = "Body";
			public const string BodyExpression = "BodyExpression";
			public const string Authorization = "Authorization";
			public const string WebResponse = "WebResponse";
			public const string Protocol = "Protocol";
			public const string SOAPAction = "SOAPAction";
			public const string TimeoutInSeconds = "TimeoutInSeconds";
			public const string InfoLabel = "InfoLabel";
			public const string OverrideDefaultWrap = "OverrideDefaultWrap";
		}
	}

	/// <summary>
	/// An ordered list of form fields whose items live directly in the form's own property
	/// collection. Every collection, ordering and index operation is forwarded to _formDatas.
	/// </summary>
	[Bindable(true)]
	public class WebDirectiveForm : Propertied, IOrdered<WebDirectiveFormData>, IList<WebDirectiveFormData>
	{
		private PropertiedCollection<WebDirectiveFormData> _formDatas;

		/// <summary>
		/// Creates a collection named "Form" and keeps the fields inside that same collection.
		/// </summary>
		public WebDirectiveForm() : base(Names.Form)
		{
			_formDatas = new PropertiedCollection<WebDirectiveFormData>(Properties);
		}

		/// <summary>
		/// Wraps a stored Form collection, as WebDirective.onPropertiesSet does, so fields that
		/// already exist show up in the list.
		/// </summary>
		public WebDirectiveForm(PropertyCollection properties) : base(properties)
		{
			_formDatas = new PropertiedCollection<WebDirectiveFormData>(properties);
		}
		public int Count => ((ICollection<WebDirectiveFormData>)_formDatas).Count;

		public bool IsReadOnly => ((ICollection<WebDirectiveFormData>)_formDatas).IsReadOnly;

		public void Add(WebDirectiveFormData item)
		{
			_formDatas.Add(item);
		}

		public bool CanMoveDown(WebDirectiveFormData t)
		{
			return ((IOrdered<WebDirectiveFormData>)_formDatas).CanMoveDown(t);
		}

		public bool CanMoveUp(WebDirectiveFormData t)
		{
			return ((IOrdered<WebDirectiveFormData>)_formDatas).CanMoveUp(t);
		}

		public void Clear()
		{
			((ICollection<WebDirectiveFormData>)_formDatas).Clear();
		}

		public bool Contains(WebDirectiveFormData item)
		{
			return ((ICollection<WebDirectiveFormData>)_formDatas).Contains(item);
		}

		public void CopyTo(WebDirectiveFormData[] array, int arrayIndex)
		{
			((ICollection<WebDirectiveFormData>)_formDatas).CopyTo(array, arrayIndex);
		}

		public bool Down(WebDirectiveFormData t)
		{
			return ((IOrdered<WebDirectiveFormData>)_formDatas).Down(t);
		}

		public IEnumerator<WebDirectiveFormData> GetEnumerator()
		{
			return ((IEnumerable<WebDirectiveFormData>)_formDatas).GetEnumerator();
		}

		public void MoveTo(WebDirectiveFormData t, int index)
		{
			((IOrdered<WebDirectiveFormData>)_formDatas).MoveTo(t, index);
		}

		public bool Remove(WebDirectiveFormData item)
		{
			return ((ICollection<WebDirectiveFormData>)_formDatas).Remove(item);
		}

		public bool Up(WebDirectiveFormData t)
		{
			return ((IOrdered<WebDirectiveFormData>)_formDatas).Up(t);
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return ((IEnumerable<WebDirectiveFormData>)_formDatas).GetEnumerator();
		}

		/// <summary>
		/// The indexer, IndexOf, Insert and RemoveAt can only be reached through an
		/// IList&lt;WebDirectiveFormData&gt; reference; for index-based access the public surface
		/// offers Get, Remove(int) and Replace.
		/// </summary>
		WebDirectiveFormData IList<WebDirectiveFormData>.this[int index]
		{
			get
			{
				return ((IList<WebDirectiveFormData>)_formDatas)[index];
			}
			set
			{
				((IList<WebDirectiveFormData>)_formDatas)[index] = value;
			}
		}

		int IList<WebDirectiveFormData>.IndexOf(WebDirectiveFormData item)
		{
			return ((IList<WebDirectiveFormData>)_formDatas).IndexOf(item);
		}

		void IList<WebDirectiveFormData>.Insert(int index, WebDirectiveFormData item)
		{
			((IList<WebDirectiveFormData>)_formDatas).Insert(index, item);
		}

		void IList<WebDirectiveFormData>.RemoveAt(int index)
		{
			((IList<WebDirectiveFormData>)_formDatas).RemoveAt(index);
		}

		public WebDirectiveFormData Get(int index)
		{
			return _formDatas.Get(index);
		}

		/// <summary>
		/// This overload removes by position, unlike Remove(item), which reports whether the item
		/// was found.
		/// </summary>
		public void Remove(int index)
		{
			_formDatas.Remove(index);
		}

		public void Replace(int index, WebDirectiveFormData item)
		{
			_formDatas.Replace(index, item);
		}

		private static class Names
		{
			public const string Form = "Form";
		}
	}

	/// <summary>
	/// One form field: a Name and a Value stored under those keys in a collection named "Data";
	/// Value is edited with the expression editor.
	/// </summary>
	[Bindable(true)]
	public class WebDirectiveFormData : Propertied
	{
		[Bindable(true)]
		public string Name()
		{
			return Properties.String(Names.Name);
		}

		[Bindable(true)]
		[ExpressionEditor]
		public string Value()
		{
			return Properties.String(Names.Value);
		}

		public WebDirectiveFormData Name(string name)
		{
			Properties.String(Names.Name, name);
			return this;
		}

		public WebDirectiveFormData Value(string value)
		{
			Properties.String(Names.Value, value);
			return this;
		}

		public WebDirectiveFormData() : base(Names.Data) { }

		public WebDirectiveFormData(PropertyCollection properties) : base(properties) { }
		private static class Names
		{
			public const string Data = "Data";
			public const string Name = "Name";
			public const string Value = "Value";
		}
	}

	/// <summary>
	/// Pairs an event name with an ordered list of directives. The list is created by the first
	/// Directive(...) call, and Directives() returns the shared empty list until then.
	/// </summary>
	public class WebDirectiveResponse : Propertied
	{
		private DirectiveCollection _directives;

		public string Event()
		{
			return Properties.String(Names.Event);
		}

		public IOrdered<Directive> Directives()
		{
			return _directives ?? OrderedHelper<Directive>.Empty;
		}

		public WebDirectiveResponse Event(string @event)
		{
			Properties.String(Names.Event, @event);
			return this;
		}

		public WebDirectiveResponse Directive(Directive directive)
		{
			if (_directives == null)
			{
				_directives = new DirectiveCollection(Properties.New(Names.Directives));
			}

			_directives.Add(directive);

			return this;
		}

		public WebDirectiveResponse() : base(Names.Response) { }

		public WebDirectiveResponse(PropertyCollection properties) : base(properties) { }

		/// <summary>
		/// Restores the directive list from a stored Directives collection when one is present.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			var directives = Properties.Properties(Names.Directives);
			if (directives != null)
			{
				_directives = new DirectiveCollection(directives);
			}
		}
		
		private static class Names
		{
			public const string Response = "Response";
			public const string Event = "Event";
			public const string Directives = "Directives";
		}
	}
}
