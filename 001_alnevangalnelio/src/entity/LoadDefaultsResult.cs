/*
 * Pairs an EntityDefaultContext with an EntitySet. The copy constructor builds a new instance of
 * each part that is present and leaves absent parts null.
 */
namespace alnevan.galnelio.entity
{
	public class LoadDefaultsResult
	{
		public EntityDefaultContext EntityDefaultContext { get; set; }
		public EntitySet EntitySet { get; set; }

		public LoadDefaultsResult()
		{
		}

		public LoadDefaultsResult(LoadDefaultsResult loadDefaultResult)
		{
			if (loadDefaultResult.EntityDefaultContext != null)
			{
				EntityDefaultContext = new EntityDefaultContext(loadDefaultResult.EntityDefaultContext);
			}
			if (loadDefaultResult.EntitySet != null)
			{
				EntitySet = new EntitySet(loadDefaultResult.EntitySet, true);
			}
		}

	}
}
