/*
 * Serializable host command set; DataContractSerializer only writes enum members marked
 * [EnumMember].
 */
using alnevan.galnelio.controller;
using alnevan.galnelio.property;
using alnevan.galnelio.service;
using System.Runtime.Serialization;

namespace alnevan.galnelio.apphost
{
	[DataContract]
	public enum AppHostCommand
	{
		[EnumMember]
		IsCurrentVersion
	}
}
