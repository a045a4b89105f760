/*
 * Plain data holder for one feedback entry: who sent it, for which domain, the comment and its
 * context, whether it is closed, and the operations recorded against it.
 */
using System;
using System.Collections.Generic;


namespace alnevan.galnelio.feedback
{
	public class Feedback
	// ########################################
	{
		public int Id { get; set; }

        public string Username { get; set; }
		
		public string Domain { get; set; }

		public string Comment { get; set; }

		public DateTime Created { get; set; }

		public string Environment { get; set; }

		public string Impact { get; set; }

		public bool Closed { get; set; }

		public List<FeedbackOperation> Operations { get; set; }


		public Feedback()
		{
			// Starts with an empty list so callers can add operations without a null check.
			Operations = new List<FeedbackOperation>();
		}
	}

    // ========================================
}
