/*
 * Describes a link from a MatchFrom field to a MatchTo field, with optional entity definition and
 * partition names. The copy constructor copies all four strings.
 */
using System;

namespace alnevan.galnelio.data
{
	public class In
	{
		#region Public members
		public string MatchFrom { get; set; }
		/// <summary>
		/// MatchTo
		/// </summary>
		/// <Usage>Data Sources: In.MatchTo</Usage>
		/// <InterfaceNotes>In Nullable={n}, [Alias=in_to], In Child Matches={n}</InterfaceNotes>
		/// <Type>string</Type>
		public string MatchTo { get; set; }

        public string MatchEntityDef { get; set; }

        public string MatchPartition { get; set; }

        #endregion
        #region Constructors
        public In()
		{
		}

		public In(In @in)
		{
			MatchFrom = @in.MatchFrom;
			MatchTo = @in.MatchTo;
            MatchEntityDef = @in.MatchEntityDef;
            MatchPartition = @in.MatchPartition;

        }
		#endregion
	}
}
