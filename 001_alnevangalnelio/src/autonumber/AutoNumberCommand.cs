/*
 * Auto-number commands numbered 0 to 6 in order, from GetAppAutoNumberConfiguration to
 * PredictCurrentValue.
 */
using alnevan.galnelio.controller;
using alnevan.galnelio.property;
using alnevan.galnelio.service;

namespace alnevan.galnelio.autonumber
{
	public enum AutoNumberCommand
	{
		GetAppAutoNumberConfiguration,
		
		SaveAutoNumber,
		
		SetCurrentValue,
		
		RemoveAutoNumber,
		
		GetAutoNumberForDataSourceField,
		
		GetAutoNumberForAttribute,

		PredictCurrentValue,
	}
}
