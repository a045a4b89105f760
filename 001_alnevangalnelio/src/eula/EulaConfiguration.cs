/*
 * Holds the list of EULAs, each a name and version, that a configuration requires.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.eula
{
	public class EulaConfiguration
	{
		#region Private Fields (1) 

		private List<RequiredEula> _requiredEulas;

		#endregion Private Fields 

		#region Properties (1) 

		public List<RequiredEula> RequiredEulas
		{
			get { return _requiredEulas; }
			set { _requiredEulas = value; }
		}

		#endregion Properties 

		#region Constructors (2) 

		public EulaConfiguration()
		{
			RequiredEulas = new List<RequiredEula>();
		}

		/// <summary>
		/// The copy gets its own list but holds the same RequiredEula objects as the source, so
		/// changing one entry shows in both; a null source list becomes an empty list.
		/// </summary>
		public EulaConfiguration(EulaConfiguration eulaConfiguration)
		{
			RequiredEulas = new List<RequiredEula>();
			if (eulaConfiguration.RequiredEulas != null)
			{
				foreach (var reqEula in eulaConfiguration.RequiredEulas)
				{
					RequiredEulas.Add(reqEula);
				}
			}
		}

		#endregion Constructors 
	}
}
