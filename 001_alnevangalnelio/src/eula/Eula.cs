/*
 * Models an EULA app resource with a version and a list of per-culture bodies, tied to EulaLoader
 * through the Loader attribute for XML conversion. The copy constructors make deep copies of the
 * bodies: Eula copies its name and version and builds a fresh list holding a new EulaBody for each
 * source body, so editing the copy's bodies does not change the source.
 */
using System.Collections.Generic;
using System.ComponentModel;
using alnevan.galnelio.appresource;
using alnevan.galnelio.eula.loader;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.eula
{
	[Bindable(true)]
	[Loader(typeof(EulaLoader))]
	public class Eula : AppResourceBase
	{
		#region Private Fields (2) 

		private int _version;
		private List<EulaBody> _bodies;

		#endregion Private Fields 

		#region Public Properties (2) 

		[Bindable(true)]
		public int Version
		{
			get { return _version; }
			set { _version = value; }
		}
		
		[Bindable(true)]
		public List<EulaBody> Bodies
		{
			get { return _bodies; }
			set { _bodies = value; }
		}

		#endregion Public Properties 

		#region Constructors (2) 

		public Eula() : base()
		{ 
			// Starts with an empty list so the loader can add bodies without a null check.
			Bodies = new List<EulaBody>();
		}

		public Eula(Eula eula) : base(eula)
		{
			//Allows for copy to work for DataGridViewRow
			Name = eula.Name;
			Version = eula.Version;
			Bodies = new List<EulaBody>();
			// A null Bodies on the source gives the copy an empty list rather than null.
			if (eula.Bodies != null)
				eula.Bodies.ForEach(body => Bodies.Add(new EulaBody(body)));
		}

		#endregion Constructors 
	}

	[Bindable(true)]
	public class EulaBody
	{
		#region Private Fields (2) 
		private string _body;
		private string _cultureCode;
		#endregion Private Fields 

		#region Public Properties (2) 

		[Bindable(true)]
		public string Body
		{
			get { return _body; }
			set { _body = value; }
		}
		
		[Bindable(true)]
		public string CultureCode
		{
			get { return _cultureCode; }
			set { _cultureCode = value; }
		}


		#endregion Public Properties 

		#region Constructors (2) 

		public EulaBody() : base() { }

		public EulaBody(EulaBody eulaBody) 
		{
			//Allows for copy to work for DataGridViewRow
			Body = eulaBody.Body;
			CultureCode = eulaBody.CultureCode;
		}

		#endregion Constructors 
	}
}
