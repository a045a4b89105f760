/*
 * Progress report with optional text and a whole-number percentage.
 */
namespace alnevan.resourcebuilder.kBuilder.Shell
{
	public class ProgressEventMessage
	{
		public string Text
		{
			get;
			set;
		}

		public int PercentComplete
		{
			get;
			set;
		}

		public ProgressEventMessage(int position, int count)
		{
			// The result is truncated: position 1 of count 3 gives 33.33…, stored as 33.
			PercentComplete = (int)(((double)position / (double)count) * 100);
		}
	}
}
