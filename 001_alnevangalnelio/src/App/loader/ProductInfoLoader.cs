/*
 * Converts a ProductInfo to and from a ProductInfo element. Scalar text fields come first,
 * followed by one child section per part. Delivery and Requirements go through their own loaders,
 * while email and file delivery, images, points, languages, categories, workflows, videos and
 * lifecycle stages are built inline. Binary data, such as image bytes and file contents, travels
 * as Base64 text. The reader only appends to collections already on the ProductInfo and skips any
 * section whose element is missing, so a section the writer omits stays empty after a round trip.
 */
#region

using System;
using System.Xml.Linq;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

#endregion

namespace alnevan.galnelio.app.loader;

public class ProductInfoLoader : alnevan.galnelio.loader.LoaderBase<ProductInfo>
{
	public ProductInfoLoader(alnevan.galnelio.session.SessionInstance session) : base("ProductInfo",
		 "ProductInfos",
		 session)
	{
		Session = session;
	}

	/// <summary>
	/// Reads the scalar fields first, then each optional section on its own. Sections may appear in
	/// any order in the input, because Element locates each one by name.
	/// </summary>
	protected override void createFromXml(XElement productInfoXml, ProductInfo productInfo)
	{
		productInfo.Label                    = productInfoXml.GetString("Label");
		productInfo.Description              = productInfoXml.GetString("Description");
		productInfo.LongLabel                = productInfoXml.GetString("LongLabel");
		productInfo.LongDescription          = productInfoXml.GetString("LongDescription");
		productInfo.TieredProductDescription = productInfoXml.GetString("TieredProductDescription");
		productInfo.Marquee1                 = productInfoXml.GetString("Marquee1");
		productInfo.Marquee2                 = productInfoXml.GetString("Marquee2");
		productInfo.Marquee3                 = productInfoXml.GetString("Marquee3");
		// DeliveryType is given default(ProductDeliveryType), the enum member with value zero,
		// next to its key. The writer stores it by name through ToString.
		productInfo.DeliveryType             = productInfoXml.GetEnum("DeliveryType", default(ProductDeliveryType));
		productInfo.IsFileDeliveryOnly       = productInfoXml.GetBool("IsFileDeliveryOnly");
		var deliveryXml = productInfoXml.Element("Delivery");

		if (deliveryXml != null)
		{
			// A nested Delivery element is parsed by DeliveryLoader with this loader's session.
			// Without that element, Delivery keeps its prior value.
			productInfo.Delivery = new DeliveryLoader(Session).CreateFromXml(deliveryXml);
		}

		var emailDeliveryXml = productInfoXml.Element("EmailDelivery");

		// EmailDelivery is created only when its element exists, so it stays unset for products
		// that have none.
		if (emailDeliveryXml != null)
		{
			var subject = emailDeliveryXml.GetString("Subject");
			var body    = emailDeliveryXml.GetString("Body");

			productInfo.EmailDelivery = new EmailDelivery
			{
				Subject = subject,
				Body    = body
			};
		}

		var imagesXml = productInfoXml.Element("Images");

		if (imagesXml != null)
		{
			foreach (var imageXml in imagesXml.Elements("Image"))
			{
				var productImage = new ProductImage
				{
					ImageType = imageXml.GetEnum("ImageType",
												 ProductImageType.Image)
				};

				// ImageData text that is null or empty gives a zero-length array instead of
				// leaving ImageData null.
				var imageDataText = imageXml.GetString("ImageData");
				var imageData     = new byte[0];

				if (!string.IsNullOrEmpty(imageDataText))
				{
					// Convert.FromBase64String throws FormatException on text that is not valid
					// Base64. For example, AQID decodes to the three bytes 1, 2 and 3.
					imageData = Convert.FromBase64String(imageDataText);
				}

				productImage.ImageData = imageData;
				productInfo.Images.Add(productImage);
			}
		}

		var fileDeliveryXml = productInfoXml.Element("FileDelivery");

		if (fileDeliveryXml != null)
		{
			var instructions = fileDeliveryXml.GetString("Instructions");
			// FileDelivery is created before its files and links are read, because both loops add
			// straight into its Files and Links collections.
			productInfo.FileDelivery = new FileDelivery
			{
				Instructions = instructions
			};

			var filesXml = fileDeliveryXml.Element("Files");

			if (filesXml != null)
			{
				foreach (var fileXml in filesXml.Elements("File"))
				{
					// Each File becomes a new FileDeliveryFile appended in document order. Label,
					// MimeType and Name are read whether or not Data was present.
					var fileDeliveryFile = new FileDeliveryFile();
					var dataText         = fileXml.GetString("Data");

					// Unlike images, null or empty Data text leaves the file's Data untouched
					// rather than setting an empty array.
					if (!string.IsNullOrEmpty(dataText))
					{
						fileDeliveryFile.Data = Convert.FromBase64String(dataText);
					}

					fileDeliveryFile.Label    = fileXml.GetString("Label");
					fileDeliveryFile.MimeType = fileXml.GetString("MimeType");
					fileDeliveryFile.Name     = fileXml.GetString("Name");

					productInfo.FileDelivery.Files.Add(fileDeliveryFile);
				}
			}

			var linksXml = fileDeliveryXml.Element("Links");

			if (linksXml != null)
			{
				foreach (var linkXml in linksXml.Elements("Link"))
				{
					// Links carry only Label and Url, and nothing is fetched here.
					var fileDeliveryLink = new FileDeliveryLink();
					fileDeliveryLink.Label = linkXml.GetString("Label");
					fileDeliveryLink.Url   = linkXml.GetString("Url");
					productInfo.FileDelivery.Links.Add(fileDeliveryLink);
				}
			}
		}

		var pointsXml = productInfoXml.Element("Points");

		if (pointsXml != null)
		{
			// The footer is read from the Points element itself, not from any Point child.
			productInfo.PointFooter = pointsXml.GetString("Footer");

			foreach (var pointXml in pointsXml.Elements("Point"))
			{
				var productPoint = new ProductPoint
				{
					Title       = pointXml.GetString("Title"),
					Description = pointXml.GetString("Description")
				};

				productInfo.Points.Add(productPoint);
			}
		}

		var languagesXml = productInfoXml.Element("Languages");

		if (languagesXml != null)
		{
			// Languages, categories, workflows and videos are read the same way: one object per
			// child element, appended in document order.
			foreach (var languageXml in languagesXml.Elements("Language"))
			{
				var productLanguage = new ProductLanguage
				{
					CultureCode = languageXml.GetString("CultureCode"),
					Name        = languageXml.GetString("Name")
				};

				productInfo.Languages.Add(productLanguage);
			}
		}

		var categoriesXml = productInfoXml.Element("Categories");

		if (categoriesXml != null)
		{
			foreach (var categoryXml in categoriesXml.Elements("Category"))
			{
				var productCategory = new ProductCategory
				{
					Name = categoryXml.GetString("Name")
				};

				productInfo.Categories.Add(productCategory);
			}
		}

		var requirementsXml = productInfoXml.Element("Requirements");

		if (requirementsXml != null)
		{
			// Requirements are delegated to ProductRequirementsLoader, which shares this loader's
			// session.
			productInfo.Requirements = new ProductRequirementsLoader(Session).CreateFromXml(requirementsXml);
		}

		var workflowsXml = productInfoXml.Element("Workflows");

		if (workflowsXml != null)
		{
			foreach (var workflowXml in workflowsXml.Elements("Workflow"))
			{
				var productWorkflow = new ProductWorkflow();
				productWorkflow.Name        = workflowXml.GetString("Name");
				productWorkflow.Label       = workflowXml.GetString("Label");
				productWorkflow.Description = workflowXml.GetString("Description");

				productInfo.Workflows.Add(productWorkflow);
			}
		}

		var videosXml = productInfoXml.Element("Videos");

		if (videosXml != null)
		{
			foreach (var videoXml in videosXml.Elements("Video"))
			{
				var productVideo = new ProductVideo();
				productVideo.Title       = videoXml.GetString("Title");
				productVideo.Description = videoXml.GetString("Description");
				productVideo.Url         = videoXml.GetString("Url");
				productVideo.Type        = videoXml.GetString("Type");

				productInfo.Videos.Add(productVideo);
			}
		}

		var lifecycleStagesXml = productInfoXml.Element("LifecycleStages");

		if (lifecycleStagesXml != null)
		{
			foreach (var lifecycleStageXml in lifecycleStagesXml.Elements("LifecycleStage"))
			{
				// Each LifecycleStage element must carry a Name attribute that EnumHelper can
				// parse into a LifecycleStage, because its Value is read directly.
				productInfo.LifecycleStages.Add(EnumHelper<LifecycleStage>.Parse(lifecycleStageXml.Attribute("Name").Value));
			}
		}
	}

	/// <summary>
	/// Writes children in a fixed order: scalars, Delivery, EmailDelivery, FileDelivery, Images,
	/// Points, Languages, Categories, Requirements, Workflows, Videos, then LifecycleStages.
	/// </summary>
	protected override void createXml(ProductInfo productInfo, XElement productInfoXml)
	{
		productInfoXml.SetValue("Label",                    productInfo.Label);
		productInfoXml.SetValue("Description",              productInfo.Description);
		productInfoXml.SetValue("LongLabel",                productInfo.LongLabel);
		productInfoXml.SetValue("LongDescription",          productInfo.LongDescription);
		productInfoXml.SetValue("TieredProductDescription", productInfo.TieredProductDescription);
		productInfoXml.SetValue("Marquee1",                 productInfo.Marquee1);
		productInfoXml.SetValue("Marquee2",                 productInfo.Marquee2);
		productInfoXml.SetValue("Marquee3",                 productInfo.Marquee3);
		productInfoXml.SetValue("DeliveryType",             productInfo.DeliveryType.ToString());
		// The boolean goes straight to SetValue, while both enums are written as their names via
		// ToString.
		productInfoXml.SetValue("IsFileDeliveryOnly",       productInfo.IsFileDeliveryOnly);

		if (productInfo.Delivery != null)
		{
			productInfoXml.Add(new DeliveryLoader(Session).CreateXml(productInfo.Delivery));
		}

		if (productInfo.EmailDelivery != null)
		{
			var emailDeliveryXml = new XElement("EmailDelivery");
			emailDeliveryXml.SetValue("Subject", productInfo.EmailDelivery.Subject);
			emailDeliveryXml.SetValue("Body",    productInfo.EmailDelivery.Body);
			productInfoXml.Add(emailDeliveryXml);
		}

		if (productInfo.FileDelivery != null)
		{
			var fileDeliveryXml = new XElement("FileDelivery");
			fileDeliveryXml.SetValue("Instructions", productInfo.FileDelivery.Instructions);

			if (productInfo.FileDelivery.Files != null)
			{
				var filesXml = new XElement("Files");
				foreach (var fileDeliveryFile in productInfo.FileDelivery.Files)
				{
					var fileXml  = new XElement("File");
					// Null Data is written as an empty string, which the reader skips, so a file
					// with no data round-trips with Data left unset.
					var dataText = string.Empty;

					if (fileDeliveryFile.Data != null)
					{
						dataText = Convert.ToBase64String(fileDeliveryFile.Data);
					}

					fileXml.SetValue("Data",     dataText);
					fileXml.SetValue("Label",    fileDeliveryFile.Label);
					fileXml.SetValue("MimeType", fileDeliveryFile.MimeType);
					fileXml.SetValue("Name",     fileDeliveryFile.Name);
					filesXml.Add(fileXml);
				}

				fileDeliveryXml.Add(filesXml);
			}

			if (productInfo.FileDelivery.Links != null)
			{
				var linksXml = new XElement("Links");
				foreach (var fileDeliveryLink in productInfo.FileDelivery.Links)
				{
					var linkXml = new XElement("Link");
					linkXml.SetValue("Label", fileDeliveryLink.Label);
					linkXml.SetValue("Url",   fileDeliveryLink.Url);
					linksXml.Add(linkXml);
				}

				fileDeliveryXml.Add(linksXml);
			}

			productInfoXml.Add(fileDeliveryXml);
		}

		if (productInfo.Images != null)
		{
			var imagesXml = new XElement("Images");
			foreach (var productImage in productInfo.Images)
			{
				var imageXml = new XElement("Image");
				// ImageType is stored by name, and the reader passes ProductImageType.Image next
				// to the key when reading it back.
				imageXml.SetValue("ImageType", productImage.ImageType.ToString());
				var imageDataText = string.Empty;

				if (productImage.ImageData != null)
				{
					// Null ImageData is written as an empty string and comes back from the reader
					// as a zero-length array, not null.
					imageDataText = Convert.ToBase64String(productImage.ImageData);
				}

				imageXml.SetValue("ImageData", imageDataText);
				imagesXml.Add(imageXml);
			}

			productInfoXml.Add(imagesXml);
		}

		// Points is written unconditionally, even when Points is null, so the output always
		// carries a Points element holding at least the Footer.
		var pointsXml = new XElement("Points");
		pointsXml.SetValue("Footer", productInfo.PointFooter);

		if (productInfo.Points != null)
		{
			foreach (var productPoint in productInfo.Points)
			{
				var pointXml = new XElement("Point");
				pointXml.SetValue("Title",       productPoint.Title);
				pointXml.SetValue("Description", productPoint.Description);
				pointsXml.Add(pointXml);
			}
		}

		productInfoXml.Add(pointsXml);

		// Languages, Categories, Images and LifecycleStages are written whenever the collection is
		// non-null, so an empty one still produces an empty wrapper element.
		if (productInfo.Languages != null)
		{
			var languagesXml = new XElement("Languages");

			foreach (var productLanguage in productInfo.Languages)
			{
				var languageXml = new XElement("Language");
				languageXml.SetValue("CultureCode", productLanguage.CultureCode);
				languageXml.SetValue("Name",        productLanguage.Name);
				languagesXml.Add(languageXml);
			}

			productInfoXml.Add(languagesXml);
		}

		if (productInfo.Categories != null)
		{
			var categoriesXml = new XElement("Categories");

			foreach (var productCategory in productInfo.Categories)
			{
				var categoryXml = new XElement("Category");
				categoryXml.SetValue("Name", productCategory.Name);
				categoriesXml.Add(categoryXml);
			}

			productInfoXml.Add(categoriesXml);
		}

		if (productInfo.Requirements != null)
		{
			productInfoXml.Add(new ProductRequirementsLoader(Session).CreateXml(productInfo.Requirements));
		}

		// Workflows and Videos are skipped when empty as well as when null. The reader treats a
		// missing wrapper the same as an empty one.
		if (productInfo.Workflows != null && productInfo.Workflows.Count > 0)
		{
			var workflowsXml = new XElement("Workflows");

			foreach (var productWorkflow in productInfo.Workflows)
			{
				var workflowXml = new XElement("Workflow");
				workflowXml.SetValue("Name",        productWorkflow.Name);
				workflowXml.SetValue("Label",       productWorkflow.Label);
				workflowXml.SetValue("Description", productWorkflow.Description);
				workflowsXml.Add(workflowXml);
			}

			productInfoXml.Add(workflowsXml);
		}

		if (productInfo.Videos != null && productInfo.Videos.Count > 0)
		{
			var videosXml = new XElement("Videos");

			foreach (var productVideo in productInfo.Videos)
			{
				var videoXml = new XElement("Video");
				videoXml.SetValue("Title",       productVideo.Title);
				videoXml.SetValue("Description", productVideo.Description);
				videoXml.SetValue("Url",         productVideo.Url);
				videoXml.SetValue("Type",        productVideo.Type);
				videosXml.Add(videoXml);
			}

			productInfoXml.Add(videosXml);
		}

		if (productInfo.LifecycleStages != null)
		{
			var lifecycleStagesXml = new XElement("LifecycleStages");

			foreach (var lifecycleStage in productInfo.LifecycleStages)
			{
				var lifecycleStageXml = new XElement("LifecycleStage");
				// Written under Name with ToString. The reader fetches it with Attribute("Name")
				// and parses it back through EnumHelper.
				lifecycleStageXml.SetValue("Name", lifecycleStage.ToString());
				lifecycleStagesXml.Add(lifecycleStageXml);
			}

			productInfoXml.Add(lifecycleStagesXml);
		}
	}
}
