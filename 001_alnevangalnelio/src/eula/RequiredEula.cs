/*
 * Names one EULA and the version of it that is required.
 */
using System;

namespace alnevan.galnelio.eula
{
	public class RequiredEula
	{
		#region Private Fields (2) 

		private string _name;
		private int _version;

		#endregion Private Fields 

		#region Properties (2) 

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}	//Name

		public int Version
		{
			get { return _version; }
			set { _version = value; }
		}	//Version

		#endregion Properties 

		#region Constructors (2) 

		public RequiredEula() { }

		/// <summary>
		/// Copies both fields; a null argument throws, since its properties are read directly.
		/// </summary>
		public RequiredEula(RequiredEula reqEula)
		{
			this.Name = reqEula.Name;
			this.Version = reqEula.Version;
		}

		#endregion Constructors 
	}

}
