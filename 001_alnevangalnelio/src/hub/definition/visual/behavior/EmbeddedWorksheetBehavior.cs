/*
 * Visual behavior that attaches an embedded worksheet feature and an ordered list of embedded
 * worksheets, kept as child property collections named Feature and EmbeddedWorksheets. Two
 * different types are involved: the feature comes from the feature namespace, while list items are
 * embeddedworksheet.EmbeddedWorksheet. Each cached wrapper is created on first add or rebuilt in
 * onPropertiesSet from its stored child.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.feature.embeddedworksheet;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual.behavior;

public class EmbeddedWorksheetBehavior : VisualBehavior
{
	public EmbeddedWorksheetBehavior()
		: base(Names.EmbeddedWorksheet)
	{
	}

	public EmbeddedWorksheetBehavior(PropertyCollection properties)
		: base(properties)
	{
	}

	public EmbeddedWorksheet? Feature() => _embeddedWorksheetFeature;

	public EmbeddedWorksheetBehavior Feature(EmbeddedWorksheet feature)
	{
		_embeddedWorksheetFeature = feature;
		Properties.Properties("Feature", feature?.Properties);
		return this;
	}

	private void createEmbeddedWorksheets()
	{
		_embeddedWorksheets ??= new PropertiedCollection<embeddedworksheet.EmbeddedWorksheet>(
			Properties.New("EmbeddedWorksheets"));
	}

	/// <summary>
	/// Returns a shared empty list until a worksheet has been added or loaded.
	/// </summary>
	public IOrdered<embeddedworksheet.EmbeddedWorksheet> EmbeddedWorksheets() => _embeddedWorksheets ?? OrderedHelper<embeddedworksheet.EmbeddedWorksheet>.Empty;

	public EmbeddedWorksheetBehavior EmbeddedWorksheet(embeddedworksheet.EmbeddedWorksheet embeddedWorksheet)
	{
		// Creates the child collection only on first add, so later adds append to it.
		_embeddedWorksheets ??= new PropertiedCollection<embeddedworksheet.EmbeddedWorksheet>(Properties.New("EmbeddedWorksheets"));
		_embeddedWorksheets.Add(embeddedWorksheet);
		return this;
	}

	/// <summary>
	/// Replaces a wrapper only when its stored child exists, so an absent key leaves the field as
	/// it was.
	/// </summary>
	protected override void onPropertiesSet()
	{
		base.onPropertiesSet();
		
		var feature = Properties.Properties("Feature");
		if (feature != null)
		{
			_embeddedWorksheetFeature = new EmbeddedWorksheet(feature);
		}

		var embeddedWorksheets = Properties.Properties("EmbeddedWorksheets");
		if (embeddedWorksheets != null)
		{
			_embeddedWorksheets = new PropertiedCollection<embeddedworksheet.EmbeddedWorksheet>(embeddedWorksheets);
		}
	}

	private EmbeddedWorksheet? _embeddedWorksheetFeature;
	private PropertiedCollection<embeddedworksheet.EmbeddedWorksheet>? _embeddedWorksheets;

	public static class Names
	{
		public const string EmbeddedWorksheet = "EmbeddedWorksheet";
	}
}
