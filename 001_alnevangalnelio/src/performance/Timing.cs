/*
 * Runs an action and returns the wall-clock milliseconds between DateTime.Now readings taken
 * before and after it.
 */
using System;

namespace alnevan.galnelio.performance
{
	public static class Timing
	{
		public static double MeasureElapsed(Action action)
		{
			var dtStart = DateTime.Now;
			action();
			var elapsed = DateTime.Now.Subtract(dtStart);
			return elapsed.TotalMilliseconds;
		}
	}
}
