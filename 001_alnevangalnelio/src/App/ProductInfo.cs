/*
 * Holds a product's display text, images, points, languages, categories, requirements, workflows,
 * videos, lifecycle stages and delivery settings as plain get/set properties, each marked Bindable
 * and the text ones also marked LabelEditor. The parameterless constructor prepares empty
 * collections so a new instance can be filled at once. The copy constructor builds an independent
 * copy by calling the copy constructor of each nested type it handles. Setters do no checks, so
 * any list or object can later be set to null; the copy constructor handles that for every list
 * and for Requirements, EmailDelivery and FileDelivery.
 */
using alnevan.galnelio.resourcebuilder.attribute;
using System.Collections.Generic;
using System.ComponentModel;

namespace alnevan.galnelio.app
{
	[Bindable(true)]
	public class ProductInfo
	{
		#region members
		private string _label;
		private string _description;
		private string _longLabel;
		private string _longDescription;
		private string _tieredProductDescription;
		private string _marquee1;
		private string _marquee2;
		private string _marquee3;
		private string _pointFooter;
		private ProductRequirements _requirements;
		private List<ProductImage> _images;
		private List<ProductPoint> _points;
		private List<ProductLanguage> _languages;
		private List<ProductCategory> _categories;
		private List<LifecycleStage> _lifecycleStages;
		/// <summary>
		/// Delivery, DeliveryType, EmailDelivery and FileDelivery are held side by side, and
		/// nothing in this class keeps them consistent with one another or with IsFileDeliveryOnly.
		/// </summary>
		private Delivery _delivery;
		private ProductDeliveryType _deliveryType;
		private EmailDelivery _emailDelivery;
		private FileDelivery _fileDelivery;
		private bool _isFileDeliveryOnly;
		private List<ProductWorkflow> _workflows;
		private List<ProductVideo> _videos;
		#endregion

		#region properties
		[Bindable(true), LabelEditor]
		public string Label
		{
			get { return _label; }
			set { _label = value; }
		}

		[Bindable(true), LabelEditor]
		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}

		[Bindable(true), LabelEditor]
		public string LongLabel
		{
			get { return _longLabel; }
			set { _longLabel = value; }
		}

		[Bindable(true), LabelEditor]
		public string LongDescription
		{
			get { return _longDescription; }
			set { _longDescription = value; }
		}

		[Bindable(true), LabelEditor]
		public string TieredProductDescription
		{
			get { return _tieredProductDescription; }
			set { _tieredProductDescription = value; }
		}

		[Bindable(true), LabelEditor]
		public string Marquee1
		{
			get { return _marquee1; }
			set { _marquee1 = value; }
		}

		[Bindable(true), LabelEditor]
		public string Marquee2
		{
			get { return _marquee2; }
			set { _marquee2 = value; }
		}

		[Bindable(true), LabelEditor]
		public string Marquee3
		{
			get { return _marquee3; }
			set { _marquee3 = value; }
		}

		[Bindable(true), LabelEditor]
		public string PointFooter
		{
			get { return _pointFooter; }
			set { _pointFooter = value; }
		}

		[Bindable(true)]
		public ProductRequirements Requirements
		{
			get { return _requirements; }
			set { _requirements = value; }
		}

		[Bindable(true)]
		public List<ProductImage> Images
		{
			get { return _images; }
			set { _images = value; }
		}

		[Bindable(true)]
		public List<ProductPoint> Points
		{
			get { return _points; }
			set { _points = value; }
		}

		[Bindable(true)]
		public List<ProductLanguage> Languages
		{
			get { return _languages; }
			set { _languages = value; }
		}

		[Bindable(true)]
		public List<ProductCategory> Categories
		{
			get { return _categories; }
			set { _categories = value; }
		}

		[Bindable(true)]
		public List<LifecycleStage> LifecycleStages
		{
			get { return _lifecycleStages; }
			set { _lifecycleStages = value; }
		}

		[Bindable(true)]
		public Delivery Delivery
		{
			get { return this._delivery; }
			set { this._delivery = value; }
		}

		[Bindable(true)]
		public ProductDeliveryType DeliveryType
		{
			get { return this._deliveryType; }
			set { this._deliveryType = value; }
		}

		[Bindable(true)]
		public EmailDelivery EmailDelivery
		{
			get { return this._emailDelivery; }
			set { this._emailDelivery = value; }
		}

		[Bindable(true)]
		public FileDelivery FileDelivery
		{
			get { return this._fileDelivery; }
			set { this._fileDelivery = value; }
		}

		[Bindable(true)]
		public bool IsFileDeliveryOnly
		{
			get { return this._isFileDeliveryOnly; }
			set { this._isFileDeliveryOnly = value; }
		}

		[Bindable(true)]
		public List<ProductWorkflow> Workflows
		{
			get { return _workflows; }
			set { _workflows = value; }
		}

		[Bindable(true)]
		public List<ProductVideo> Videos
		{
			get { return this._videos; }
			set { this._videos = value; }
		}
		#endregion

		#region constructors
		/// <summary>
		/// Starts every list and the Requirements object empty so callers and bindings can add to
		/// them at once. Delivery also gets a fresh instance, while EmailDelivery and FileDelivery
		/// stay null and DeliveryType and IsFileDeliveryOnly keep their defaults.
		/// </summary>
		public ProductInfo()
		{
			Images = new List<ProductImage>();
			Points = new List<ProductPoint>();
			Languages = new List<ProductLanguage>();
			Categories = new List<ProductCategory>();
			Requirements = new ProductRequirements();
			this.Delivery = new Delivery();
			Workflows = new List<ProductWorkflow>();
			Videos = new List<ProductVideo>();
			LifecycleStages = new List<LifecycleStage>();
		}
		
		/// <summary>
		/// Builds a copy that shares no list with the source. Strings and flags are assigned
		/// directly, which is enough because strings are immutable, and each nested object is
		/// rebuilt through its own copy constructor. The source itself must not be null, since its
		/// members are read without a check.
		/// </summary>
		public ProductInfo(ProductInfo productInfo)
		{
			this.Label = productInfo.Label;
			this.Description = productInfo.Description;
			this.LongLabel = productInfo.LongLabel;
			this.LongDescription = productInfo.LongDescription;
			this.TieredProductDescription = productInfo.TieredProductDescription;
			this.Marquee1 = productInfo.Marquee1;
			this.Marquee2 = productInfo.Marquee2;
			this.Marquee3 = productInfo.Marquee3;
			this.PointFooter = productInfo.PointFooter;
			this.DeliveryType = productInfo.DeliveryType;
			this.IsFileDeliveryOnly = productInfo.IsFileDeliveryOnly;
			// Delivery is passed to its copy constructor whatever it holds, while the two delivery
			// settings below are copied only when set and otherwise stay null in the copy.
			this.Delivery = new Delivery(productInfo.Delivery);
			if (productInfo.EmailDelivery != null)
				this.EmailDelivery = new EmailDelivery(productInfo.EmailDelivery);
			if (productInfo.FileDelivery != null)
				this.FileDelivery = new FileDelivery(productInfo.FileDelivery);
			// The new list is made before the null check, so a null list on the source becomes an
			// empty list in the copy rather than null; the same pattern repeats for each list
			// below.
			this.Languages = new List<ProductLanguage>();
			if (productInfo.Languages != null)
			{
				foreach (ProductLanguage language in productInfo.Languages)
				{
					this.Languages.Add(new ProductLanguage(language));
				}
			}
			this.Points = new List<ProductPoint>();
			if (productInfo.Points != null)
			{
				foreach (ProductPoint procutPoint in productInfo.Points)
				{
					this.Points.Add(new ProductPoint(procutPoint));
				}
			}
			this.Images = new List<ProductImage>();
			if (productInfo.Images != null)
			{
				foreach (ProductImage productImage in productInfo.Images)
				{
					this.Images.Add(new ProductImage(productImage));
				}
			}
			this.Categories = new List<ProductCategory>();
			if (productInfo.Categories != null)
			{
				foreach (ProductCategory productCategory in productInfo.Categories)
				{
					this.Categories.Add(new ProductCategory(productCategory));
				}
			}
			// A null Requirements on the source becomes an empty one in the copy, matching what
			// the parameterless constructor sets up.
			if (productInfo.Requirements != null)
			{
				this.Requirements = new ProductRequirements(productInfo.Requirements);
			}
			else
			{
				this.Requirements = new ProductRequirements();
			}
			this.Workflows = new List<ProductWorkflow>();
			if (productInfo.Workflows != null)
			{
				foreach (ProductWorkflow productWorkflow in productInfo.Workflows)
				{
					this.Workflows.Add(new ProductWorkflow(productWorkflow));
				}
			}
			this.Videos = new List<ProductVideo>();
			if (productInfo.Videos != null)
			{
				foreach (ProductVideo productVideo in productInfo.Videos)
				{
					this.Videos.Add(new ProductVideo(productVideo));
				}
			}
			// Unlike the other lists, stages are added as they are rather than through a copy
			// constructor, so whether the copy shares them with the source depends on what
			// LifecycleStage is.
			this.LifecycleStages = new List<LifecycleStage>();
			if (productInfo.LifecycleStages != null)
			{
				foreach (LifecycleStage stage in productInfo.LifecycleStages)
				{
					this.LifecycleStages.Add(stage);
				}
			}
		}
		#endregion
	}
}
