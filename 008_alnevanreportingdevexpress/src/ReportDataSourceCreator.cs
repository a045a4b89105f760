/*
 * Turns a data holder into an object a DevExpress report can bind to. A JSON holder yields a
 * JsonDataSource whose source is the holder's JSON text or its file URI. An object-based holder
 * yields the holder's data objects, after any supplied image data has been copied into the objects
 * that refer to it. Any other pairing of data source type and holder throws
 * NotImplementedException.
 */
using DevExpress.DataAccess.Json;
using alnevan.galnelio.datasource.data;
using alnevan.galnelio.reporting;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using Image = System.Drawing.Image;

namespace alnevan.reporting.devexpress
{
	public static class ReportDataSourceCreator
	{
		/// <summary>
		/// A JsonDataSource passed in is reused with its JsonSource replaced; any other dataSource
		/// value is ignored for JSON and replaced for object-based data.
		/// </summary>
		public static object CreateReportDataSource(IDataSourceDataHolder dataHolder, object dataSource = null,
			string objectScopeId = null, IEnumerable<DataSourceImageData> images = null)
		{
			switch (dataHolder.DataSourceType)
			{
				case ReportDataSourceType.JSON:
				{
					var jsonDataSource = dataSource as JsonDataSource ?? new JsonDataSource();
					switch (dataHolder)
					{
						case MemoryDataSourceData memoryDataHolder:
							jsonDataSource.JsonSource = new CustomJsonSource(memoryDataHolder.GetData());
							break;
						case FileDataSourceData fileDataHolder:
						{
							jsonDataSource.JsonSource = new UriJsonSource(fileDataHolder.GetDataUri());
							break;
						}
						default:
							throw new NotImplementedException(
								$@"Missing DataSource data holder implementation for JsonDataSource");
					}

					dataSource = jsonDataSource;
					break;
				}
				case ReportDataSourceType.ObjectBased:
				{
					switch (dataHolder)
					{
						case MemoryDataSourceData dataObjectDataHolder:
						{
							// objectScopeId selects which objects the holder returns, and images
							// are then written into the holder's image referrer objects.
							dataSource = dataObjectDataHolder.GetDataObjects(objectScopeId);
							hydrateImageData(dataHolder, images);
							break;
						}

						case FileDataSourceData fileDataHolder:
							throw new NotImplementedException(
								$@"File data sources are not supported for object-based data sources");
						default:
							throw new NotImplementedException(
								$@"Missing DataSource data holder implementation for JsonDataSource");
					}

					break;
				}
				default:
					throw new NotImplementedException($@"Missing ReportDataSourceType implementation");
			}

			return dataSource;
		}

		/// <summary>
		/// Sets ImageData on each object that refers to an image's id. Example: if image id 7 is
		/// listed for two objects, both get that image's ImageData, and an image whose id is not
		/// listed is skipped. Nothing happens when images is null or the holder has no image
		/// referrers.
		/// </summary>
		private static void hydrateImageData(IDataSourceDataHolder dataSourceHolder,
			IEnumerable<DataSourceImageData> images)
		{
			if (images != null && dataSourceHolder.ImageObjectsByFileId.Any())
			{
				foreach (var image in images)
				{
					if (dataSourceHolder.ImageObjectsByFileId.TryGetValue(image.ImageId,
						    out List<ExpandoObject> referrerObjectsContainingImageId))
					{
						foreach (dynamic referrerObject in referrerObjectsContainingImageId)
						{
							// Setting the referrer object image property to contain the image data
							referrerObject.ImageData = image.ImageData;
						}
					}
				}
			}
		}
	}
}
