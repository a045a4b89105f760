/*
 * Product listing name strings as constants, covering labels and descriptions, marquee texts,
 * lifecycle stages, delivery by file or email, images, files, links, points, languages,
 * categories, requirements, videos and workflows. Many are singular and plural pairs such as Image
 * and Images or Video and Videos, and each pair holds two distinct texts. Most values follow their
 * field names, so code that builds or matches these names should use the constants rather than
 * retyping the text.
 */
using System;

namespace alnevan.galnelio.app.loader
{
	public static class ProductInfoXml
	{
		public const string Label = "Label";
		public const string Description = "Description";
		public const string LongLabel = "LongLabel";
		public const string LongDescription = "LongDescription";
		public const string TieredProductDescription = "TieredProductDescription";
		/// <summary>
		/// Marquee1 to Marquee3 are three fixed, numbered names; a fourth would need its own
		/// constant, because nothing here derives them from a count.
		/// </summary>
		public const string Marquee1 = "Marquee1";
		public const string Marquee2 = "Marquee2";
		public const string Marquee3 = "Marquee3";
		public const string ProductInfo = "ProductInfo";
		public const string ProductInfos = "ProductInfos";
		public const string LifecycleStages = "LifecycleStages";
		public const string LifecycleStage = "LifecycleStage";
		/// <summary>
		/// Delivery repeats the text of DeliveryXml.Delivery in a separate declaration, so editing
		/// one leaves the other unchanged.
		/// </summary>
		public const string Delivery = "Delivery";
		public const string DeliveryType = "DeliveryType";
		public const string Image = "Image";
		public const string Images = "Images";
		public const string FileDelivery = "FileDelivery";
		public const string IsFileDeliveryOnly = "IsFileDeliveryOnly";
		public const string Instructions = "Instructions";
		public const string Files = "Files";
		public const string File = "File";
		public const string Data = "Data";
		public const string MimeType = "MimeType";
		public const string Links = "Links";
		public const string Link = "Link";
		public const string Point = "Point";
		public const string Points = "Points";
		public const string Footer = "Footer";
		public const string Language = "Language";
		public const string Languages = "Languages";
		public const string Category = "Category";
		public const string Categories = "Categories";
		public const string Requirements = "Requirements";
		public const string Name = "Name";
		public const string CultureCode = "CultureCode";
		public const string ImageType = "ImageType";
		public const string ImageData = "ImageData";
		public const string Title = "Title";
		public const string EmailDelivery = "EmailDelivery";
		public const string Subject = "Subject";
		public const string Body = "Body";
		public const string Type = "Title";
		public const string Url = "Url";
		public const string Video = "Video";
		public const string Videos = "Videos";
		public const string Workflow = "Workflow";
		public const string Workflows = "Workflows";
	}
}
