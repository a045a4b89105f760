/*
 * Data-contract summary of an app group and its apps; only DataMember-marked properties are
 * serialized, so IsShareable, IsAppBarVisible, IsStartup and LaunchTargetIcon stay out of it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using alnevan.galnelio.app;
using alnevan.galnelio.app.launch;

namespace alnevan.galnelio.app
{
	[DataContract]
	public class AppGroupInfo
	{
		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public string Label { get; set; }

		[DataMember]
		public AppGroupDisplayMode DisplayMode { get; set; }

		[DataMember]
		public AppScope AppScope { get; set; }

		[DataMember]
		public bool IsConfigurable { get; set; }

		public bool IsShareable { get; set; }

		public bool IsAppBarVisible { get; set; }

		public bool IsStartup { get; set; }

		public LaunchTargetIcon LaunchTargetIcon { get; set; }

		[DataMember]
		public AppInfo ParentAppInfo { get; set; }

		[DataMember]
		public List<AppInfo> AppInfos { get; set; }

		/// <summary>
		/// AppInfos starts empty here, but DataContractSerializer does not run constructors, so a
		/// deserialized instance can still hold null.
		/// </summary>
		public AppGroupInfo()
		{
			this.AppInfos = new List<AppInfo>();
		}
	}
}
