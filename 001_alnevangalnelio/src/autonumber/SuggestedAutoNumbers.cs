/*
 * Tracks suggested auto number values keyed first by path and then by client id. Copy constructors
 * duplicate both dictionary levels. Merge adds entries from another instance without replacing
 * existing ones, and Add records or overwrites a single value.
 */
using alnevan.galnelio.property;
using System.Collections.Generic;

namespace alnevan.galnelio.autonumber
{
    public class SuggestedAutoNumberPath
    {
        public Dictionary<string,string> Suggested { get; set; }

        public SuggestedAutoNumberPath()
        {
            Suggested = new Dictionary<string, string>();
        }

		public SuggestedAutoNumberPath( SuggestedAutoNumberPath suggestedAutoNumberPath )
		{
			Suggested = new Dictionary<string, string>();

			foreach( KeyValuePair<string, string> kvp in suggestedAutoNumberPath.Suggested )
			{
				Suggested.Add(kvp.Key, kvp.Value);
			}
		}

		/// <summary>
		/// Existing keys win: merging {b:3, a:2} into {a:1} gives {a:1, b:3}.
		/// </summary>
		public void Merge( SuggestedAutoNumberPath path )
		{
			foreach( KeyValuePair<string, string> kvp in path.Suggested )
			{
				if( Suggested.ContainsKey( kvp.Key ) == false )
				{
					Suggested.Add( kvp.Key, kvp.Value );
				}
			}
		}
    }

    public class SuggestedAutoNumbers
    {
        public Dictionary<string, SuggestedAutoNumberPath> Paths { get; set; }

        public SuggestedAutoNumbers()
        {
            Paths = new Dictionary<string, SuggestedAutoNumberPath>();
        }

		public SuggestedAutoNumbers( SuggestedAutoNumbers suggestedAutoNumbrers )
		{
			Paths = new Dictionary<string, SuggestedAutoNumberPath>();

			foreach( KeyValuePair<string, SuggestedAutoNumberPath> kvp in suggestedAutoNumbrers.Paths )
			{
				SuggestedAutoNumberPath path = new SuggestedAutoNumberPath( kvp.Value );
				
				Paths.Add( kvp.Key, path);
			}
		}

		public void Merge( SuggestedAutoNumbers suggestedAutoNumbers)
		{
			foreach( KeyValuePair<string, SuggestedAutoNumberPath> kvp in suggestedAutoNumbers.Paths )
			{
				// For a path present on both sides, only the missing client ids are added. A new
				// path is copied, so later changes to the source's path do not reach this
				// instance.
				if( Paths.ContainsKey(kvp.Key) == true )
				{
					Paths[kvp.Key].Merge(kvp.Value);
				}
				else
				{
					SuggestedAutoNumberPath path = new SuggestedAutoNumberPath( kvp.Value );  

					Paths.Add(kvp.Key, path);
				}
			}
		}

		/// <summary>
		/// Unlike Merge, Add overwrites: Add("p", "c1", "7") after Add("p", "c1", "5") leaves 7. A
		/// null path makes ContainsKey throw ArgumentNullException.
		/// </summary>
		public void Add( string path, string clientId, string value )
		{
			if( Paths.ContainsKey(path) == false )
			{
				SuggestedAutoNumberPath suggestedPath = new SuggestedAutoNumberPath();

				suggestedPath.Suggested[clientId] = value;

				Paths.Add(path,suggestedPath );
			}
			else
			{
				Paths[path].Suggested[clientId] = value;
			}
		}
    }
}
