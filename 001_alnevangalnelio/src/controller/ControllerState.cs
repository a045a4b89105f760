/*
 * Carries caller values through an asynchronous call in a string-keyed dictionary; ControllerBase
 * attaches it to each processed result so the handler can read the values back. Nine named
 * properties read and write fixed keys that match the constants in Keys.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.controller
{
	public class ControllerState
	{
		/// <summary>
		/// Backing store for the Value properties; entries added under any other key can only be
		/// reached through this dictionary.
		/// </summary>
		public IDictionary<string, object> State { get; protected set; }

		public static class Keys
		{
			public const string ValueOne   = "ValueOne";
			public const string ValueTwo   = "ValueTwo";
			public const string ValueThree = "ValueThree";
			public const string ValueFour  = "ValueFour";
			public const string ValueFive  = "ValueFive";
			public const string ValueSix   = "ValueSix";
			public const string ValueSeven = "ValueSeven";
			public const string ValueEight = "ValueEight";
			public const string ValueNine  = "ValueNine";
		}

		public ControllerState()
		{
			State = new Dictionary<string, object>();
		}

		/// <summary>
		/// Stores at most the first nine values, in order. For example, new ControllerState("a", 5)
		/// sets ValueOne to "a" and ValueTwo to 5 and leaves the others absent; any tenth or later
		/// value is dropped by the loop bound.
		/// </summary>
		public ControllerState(params object[] values) : this()
		{
			for (int index = 0; index < values.Length && index < 9; index++)
			{
				switch (index)
				{
					case 0 : ValueOne   = values[index]; break;
					case 1 : ValueTwo   = values[index]; break;
					case 2 : ValueThree = values[index]; break;
					case 3 : ValueFour  = values[index]; break;
					case 4 : ValueFive  = values[index]; break;
					case 5 : ValueSix   = values[index]; break;
					case 6 : ValueSeven = values[index]; break;
					case 7 : ValueEight = values[index]; break;
					case 8 : ValueNine  = values[index]; break;
					default :
					{
						string keyName = string.Format("Value{0}", index + 1);
						State[keyName] = values[index];
						break;
					}
				}
			}
		}

		/// <summary>
		/// Getters return null for a key that was never set, so an unset value and one set to null
		/// read the same; setters add the key or overwrite it.
		/// </summary>
		public object ValueOne
		{
			get
			{
				return State.ContainsKey("ValueOne") ?
					State["ValueOne"] : 
					null;
			}
			set
			{
				State["ValueOne"] = value;
			}
		}
		public object ValueTwo
		{
			get { return State.ContainsKey("ValueTwo") ? State["ValueTwo"] : null; }
			set { State["ValueTwo"] = value; }
		}
		public object ValueThree
		{
			get { return State.ContainsKey("ValueThree") ? State["ValueThree"] : null; }
			set { State["ValueThree"] = value; }
		}
		public object ValueFour
		{
			get { return State.ContainsKey("ValueFour") ? State["ValueFour"] : null; }
			set { State["ValueFour"] = value; }
		}
		public object ValueFive
		{
			get { return State.ContainsKey("ValueFive") ? State["ValueFive"] : null; }
			set { State["ValueFive"] = value; }
		}
		public object ValueSix
		{
			get { return State.ContainsKey("ValueSix") ? State["ValueSix"] : null; }
			set { State["ValueSix"] = value; }
		}
		public object ValueSeven
		{
			get { return State.ContainsKey("ValueSeven") ? State["ValueSeven"] : null; }
			set { State["ValueSeven"] = value; }
		}
		public object ValueEight
		{
			get { return State.ContainsKey("ValueEight") ? State["ValueEight"] : null; }
			set { State["ValueEight"] = value; }
		}
		public object ValueNine
		{
			get { return State.ContainsKey("ValueNine") ? State["ValueNine"] : null; }
			set { State["ValueNine"] = value; }
		}
	}
}
