/*
 * Adds an optional vertical axis to chart widgets drawn on x/y axes. The axis lives in a one-item
 * PropertiedCollection under the "VerticalAxis" child. On load it is rebuilt through
 * AxisFactory.Create. It is replaced through a generic extension method, so a chained call keeps
 * the concrete widget type.
 */
using alnevan.galnelio.hub.definition.dashboard.widget.axis;
using alnevan.galnelio.property;
using System.Linq;

namespace alnevan.galnelio.hub.definition.dashboard.widget
{
	public abstract class CartesianChartWidgetDef : WidgetDef
	{
		protected CartesianChartWidgetDef (string name) : base (name) { }
		protected CartesianChartWidgetDef (PropertyCollection properties) : base (properties) { }

		/// <summary>
		/// Internal so the extension class below can replace it; the getter returns its first item,
		/// or null when unset.
		/// </summary>
		internal PropertiedCollection<axis.Axis> _verticalAxis;
		public axis.Axis VerticalAxis ()
		{
			return _verticalAxis?.FirstOrDefault ();
		}

		protected override void onPropertiesSet ()
		{
			base.onPropertiesSet ();

			_verticalAxis = Properties.Properties ("VerticalAxis")
				?.ToPropertiedCollection<axis.Axis> (AxisFactory.Create);
		}
	}

	public static class CartesianChartWidgetDefExtensions
	{
		/// <summary>
		/// Being generic, a call such as `new LineChartWidgetDef().VerticalAxis(axis)` still
		/// returns LineChartWidgetDef for further chaining.
		/// </summary>
		public static TCartesianChartWidgetDef VerticalAxis<TCartesianChartWidgetDef> (this TCartesianChartWidgetDef cartesianChartWidgetDef, axis.Axis verticalAxis)
			where TCartesianChartWidgetDef : CartesianChartWidgetDef
		{
			var cartesianChartWidgetDefCasted = (cartesianChartWidgetDef as CartesianChartWidgetDef);

			// Clears before adding, so passing null leaves an empty collection and VerticalAxis()
			// then returns null.
			cartesianChartWidgetDefCasted?._verticalAxis?.Clear();

			if (cartesianChartWidgetDefCasted != null && verticalAxis != null) {
				if (cartesianChartWidgetDefCasted._verticalAxis == null)
					cartesianChartWidgetDefCasted._verticalAxis = new PropertiedCollection<axis.Axis> (
						cartesianChartWidgetDefCasted.Properties.New ("VerticalAxis"));

				cartesianChartWidgetDefCasted._verticalAxis.Add (verticalAxis);
			}

			return cartesianChartWidgetDef;
		}
	}
}
