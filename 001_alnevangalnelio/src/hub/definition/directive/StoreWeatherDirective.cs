/*
 * Holds two paths for a weather-storing step, a weather path and a date path. Each is read and
 * written as a string under its key in Names within the inherited Properties store. The setters
 * return this so both can be set in one chained expression, and the parameterless constructor
 * names the directive StoreWeather.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.directive
{
	[Bindable(true)]
	public class StoreWeatherDirective : Directive
	{
		public static class Names
		{
			public const string StoreWeather = "StoreWeather";
			public const string WeatherPath = "WeatherPath";
			public const string DatePath = "DatePath";
		}

		[Bindable(true)]
		[PathEditor]
		public string WeatherPath() { return Properties.String(Names.WeatherPath); }
		public StoreWeatherDirective WeatherPath(string path)
		{
			Properties.String(Names.WeatherPath, path);
			return this;
		}

		[Bindable(true)]
		[PathEditor]
		public string DatePath() { return Properties.String(Names.DatePath); }
		public StoreWeatherDirective DatePath(string path)
		{
			Properties.String(Names.DatePath, path);
			return this;
		}

		public StoreWeatherDirective() : base(Names.StoreWeather) { }
		public StoreWeatherDirective(PropertyCollection properties) : base(properties) { }
	}
}
