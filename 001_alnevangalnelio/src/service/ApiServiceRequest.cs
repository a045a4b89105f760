namespace alnevan.galnelio.service
{
	using get;
	using hostservicelog;
	using save;
	using execute;

	using System.Collections.Generic;
	using System.Text;
	using System.Linq;

	/// <summary>
	/// Represents a API Service request (Executes/Gets/Saves).
	/// </summary>
	public class ApiServiceRequest : ServiceRequest
	{
		#region Properties

		/// <summary>
		/// Gets a list of Executes.
		/// </summary>
		/// <value>
		/// List of <see cref="ExecuteRequest"/>.
		/// </value>
		public List<ExecuteRequest> Executes { get; protected set; }

		/// <summary>
		/// Gets a list of Saves.
		/// </summary>
		/// <value>
		/// List of <see cref="SaveRequest"/>.
		/// </value>
		public List<SaveRequest> Saves { get; protected set; }

		/// <summary>
		/// Gets a list of Gets.
		/// </summary>
		/// <value>
		/// List of <see cref="GetRequest"/>.
		/// </value>
		public List<GetRequest> Gets { get; protected set; }

		/// <summary>
		/// Gets a list of Http Headers.
		/// </summary>
		/// <value>
		/// Dictionary of <see cref="string"/> key's and <see cref="string"/> values.
		/// </value>
		public Dictionary<string, string> HttpHeaders { get; protected set; }

		/// <summary>
		/// Gets or sets entire Xml payload; Overrides existing Executes/Saves/Gets.
		/// </summary>
		/// <value>
		/// The xml.
		/// </value>
		/// 
		public string Xml { get; set; }

		#endregion Properties

		/// <summary>
		/// Picks one category by priority (Executes, then Saves, then Gets) and names only its
		/// first entry. Other entries do not affect the label.
		/// </summary>
		public override string Label
		{
			get
			{
				if (Executes != null && Executes.Any())
				{
					ExecuteRequest ex = Executes.First();
					return string.Format("Execute - {0}", ex.CommandName);
				}
				else if (Saves != null && Saves.Any())
				{
					SaveRequest sv = Saves.First();
					string name = string.IsNullOrEmpty(sv.DataSource) ? "Entity" : sv.DataSource;

					return string.Format("Save - {0}", name);
				}
				else if (Gets != null && Gets.Any())
				{
					GetRequest gt = Gets.First();
					// DataSource itself must be non-null for a Get; only an empty name falls back
					// to Dynamic.
					string name = string.IsNullOrEmpty(gt.DataSource.Name) ? "Dynamic" : gt.DataSource.Name;

					return string.Format("Get - {0}", name);
				}
				return "Unknown";
			}
		}

		/// <summary>
		/// Gets the XML that is the request payload to send.
		/// </summary>
		/// <param name="allowPackingAndCompressing">Packs and Compress payloads.</param>
		/// <returns>
		/// The Xml Payload of Gets/Executes/Saves.
		/// </returns>
		public override string GetPayload(bool allowPackingAndCompressing)
        {
            // Calls ToXml, so a preset Xml string bypasses both packing and the request lists.
            return ToXml(allowPackingAndCompressing);
        }

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="ApiServiceRequest"/> class.
		/// </summary>
		public ApiServiceRequest() : this(null)
        { }

		/// <summary>
		/// Initializes a new instance of the <see cref="ApiServiceRequest"/> class.
		/// </summary>
		/// <param name="settings">The settings that will be used to communicate with Agent.</param>
		public ApiServiceRequest(ServiceSettings settings) : base(settings)
        {
            Executes = new List<ExecuteRequest>();
            Saves = new List<SaveRequest>();
            Gets = new List<GetRequest>();
        }

		#endregion Constructor

		#region Add Methods

		/// <summary>
		/// Adds the execute to the list of Executes.
		/// </summary>
		/// <param name="execute">The execute.</param>
		/// @parent AddExecuteRequest
		///  
		public void AddExecute(ExecuteRequest execute)
        {

            Executes.Add(execute);
        }

		/// <summary>
		/// Adds a save to the list of Saves.
		/// </summary>
		/// <param name="save">The save.</param>
		/// @parent AddEntitySaveRequest
		public void AddCreate(SaveRequest save)
        {
            Saves.Add(save);
        }

		/// <summary>
		/// Adds a get to the list of Gets.
		/// </summary>
		/// <param name="get">The get.</param>
		/// @parent AddEntityGetRequest
		/// 
		public void AddGet(GetRequest get)
        {
            Gets.Add(get);
        }

        /// <summary>
        /// Adds each Key-Value Pair of a dictionary to the list of HttpHeaders 
        /// </summary>
        /// <param name="headers">Dictionary of Http Headers</param>
        /// @parent AddHttpHeader
        public void AddHttpHeaders(Dictionary<string,string> headers)
        {
            if (HttpHeaders == null)
            {
                // HttpHeaders stays null until a header is added, and a repeated key replaces the
                // earlier value.
                HttpHeaders = new Dictionary<string, string>();
            }
            // A null dictionary throws here, after the header map has already been created.
            foreach (var entry in headers)
            {
                HttpHeaders[entry.Key] = entry.Value;
            }
        }

        public void AddHttpHeader(string key, string value)
        {
            if(HttpHeaders == null)
            {
                HttpHeaders = new Dictionary<string,string>();
            }
            HttpHeaders[key] = value;
        }
            #endregion Add Methods


        /// <summary>
        /// Creates a Xml Payload for Gets/Saves/Executes.
        /// </summary>
        /// <param name="packingAndCompressingAllowed">packingAndCompressingAllowed Packs and Compress payloads.</param>
        /// <returns>
        /// Returns the Xml Payload.
        /// </returns>
        public string ToXml(bool packingAndCompressingAllowed = true)
        {
            // A preset Xml is returned as it is: no wrapping, no host service logs, and the
            // compression flag is ignored.
            if (!string.IsNullOrEmpty(Xml))
            {
                return Xml;
            }

            // Sections are written in a fixed order: Executes, Saves, Gets, then the host service
            // log properties. An empty list writes no section, so with nothing queued only the log
            // element, if any, is wrapped.
            StringBuilder sb = new();

            if (Executes.Count > 0)
            {
                sb.Append("<Executes>");

                foreach (ExecuteRequest execute in Executes)
                {
                    // Each item is serialized with Settings.Session, so Settings must be non-null
                    // once any list has entries.
                    sb.Append(execute.ToXml(Settings.Session));
                }

                sb.Append("</Executes>");
            }

            if (Saves.Count > 0)
            {
                sb.Append("<Saves>");

                foreach (SaveRequest save in Saves)
                {
                    sb.Append(save.ToXml(Settings.Session));
                }

                sb.Append("</Saves>");
            }

            if (Gets.Count > 0)
            {
                sb.Append("<Gets>");

                foreach (GetRequest get in Gets)
                {
                    sb.Append(get.ToXml(Settings.Session));
                }

                sb.Append("</Gets>");
            }

            if (HostServiceLogs.Collect(out HostServiceLogs settings))
            {
                var xml  = settings.Properties.CreateXml();
                sb.Append(xml.ToString());
            }

            // ActivityId is passed as text to the wrapper along with the compression flag.
            return ServiceHelper.WrapRequest(sb.ToString(), packingAndCompressingAllowed, ActivityId.ToString());
        }
    }
}
