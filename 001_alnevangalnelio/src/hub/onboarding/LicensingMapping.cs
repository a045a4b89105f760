/// // -------------------------------------------------------------------------------
// // LicensingMapping
// // This file contains a helpful class to get package licenses and apps purchased in
// // a package
// // -------------------------------------------------------------------------------

using System.Collections.Generic;
using System;

namespace alnevan.galnelio.hub.onboarding
{
	/// @class LicensingMapping
	/// @brief LicensingMapping static class gets list of package licenses and install apps given a packageName and applicationName/licenseName
	/// @vers 2.1
	public static class LicensingMapping
	{
		/// <summary>
		/// License keys used both in the package maps and as label keys. A new constant needs a
		/// matching entry in BuildLicenseLabels before any getter uses it, or type initialization
		/// throws.
		/// </summary>
		public static class LicensesNames
		{
			public const string AlnevanPlatform = "AlnevanPlatform";
			public const string alnevan_platform_Architects = "alnevan_platform_Architects";
			public const string alnevan_platform_Business = "alnevan_platform_Business";
			public const string alnevan_platform_GeneralContractors = "alnevan_platform_GeneralContractors";
			public const string alnevan_platform_Subcontractors = "alnevan_platform_Subcontractors";

			public const string alnevan_AEC_DocumentManagement = "alnevan_AEC_DocumentManagement";
			public const string alnevan_AEC_Sub_DocumentManagement = "alnevan_AEC_Sub_DocumentManagement"; // AE2USharedApps/SharedApps/Sub_AECDocumentManagement
			public const string alnevan_DrawingLog = "alnevan_DrawingLog";
			public const string alnevan_AEC_CostManagement = "alnevan_AEC_CostManagement";
			// General Contractor - Safety Data Sheet license will be EZApps_SafetyDataSheets_gc
			// Subcontractor - Safety Data Sheet license will be EZApps_SafetyDataSheets_sub
			public const string EZApps_SafetyDataSheets_sub = "EZApps_SafetyDataSheets_sub"; // Apps/GC/EZSDS
			public const string EZApps_SafetyDataSheets_gc = "EZApps_SafetyDataSheets_gc"; // Apps/Sub/EZSDS

			// Licenses that are not standard SharedApp licenses
			public const string alnevan_ActionItems = "alnevan_ActionItems"; // There is a single app in the GC version AEC_GC_ActionItem or two apps in sub version AEC_ES_ActionItems && AEC_ES_ActionItemsAdmin
			public const string alnevan_AEC_Invoice = "alnevan_AEC_Invoice"; // There is a single app in the GC version AEC_Invoice and two in the sub version AEC_Invoice && AEC_Sub_Invoice
			public const string alnevan_AEC_NoticeToComply = "alnevan_AEC_NoticeToComply"; //Apps/GC/NTC and Apps/Sub/NTC
			public const string alnevan_AEC_SubGC_RFI = "alnevan_AEC_SubGC_RFI"; // The license is based on an app (AEC_SubGCRFIs) from the App table that will not be included in the result of our call to SharedApps
			public const string alnevan_AEC_Submittal = "alnevan_AEC_Submittal"; // Apps/GC/Submittal and Apps/Sub/Submittals
			public const string alnevan_Allowances = "alnevan_Allowances"; //Apps/GC/Allowance and Apps/Sub/Allowances
			public const string alnevan_CashflowForecasting = "alnevan_CashflowForecasting"; //Apps/GC/CashflowForecasting and Apps/Sub/CashflowForecasting
			public const string alnevan_basic_FileManager = "alnevan_basic_FileManager"; //Apps/Sub/FileManager
			public const string alnevan_FileManager = "alnevan_FileManager"; //Apps/GC/FileManager
			public const string alnevan_AEC_DesignReview = "alnevan_AEC_DesignReview"; //Apps/GC/DesignReview and Apps/Sub/DesignReview
			public const string alnevan_AEC_MaterialTracking = "alnevan_AEC_MaterialTracking"; //Apps/GC/MaterialTracking and Apps/Sub/MaterialTracking
			public const string alnevan_PurchaseOrder = "alnevan_PurchaseOrder"; // Apps/GC/PurchaseOrder and Apps/Sub/PurchaseOrder
			public const string alnevan_AEC_PurchaseOrder = "alnevan_AEC_PurchaseOrder"; // AEC_PurchaseOrder/AEC_Sub_PurchaseOrder
			public const string alnevan_CapitalPlanning = "alnevan_CapitalPlanning"; // Apps/GC/CapitalPlanning and Apps/Sub/CapitalPlanning
			public const string alnevan_Events = "alnevan_Events"; // SharedApps/Apps/Event (renamed Events in ApplicationID column)
			public const string alnevan_GeneralInvoices = "alnevan_GeneralInvoices"; // SharedApps/Apps/Events (renamed Additional_Fees in ApplicationID column)
			public const string alnevan_QuoteRequest = "alnevan_QuoteRequest"; // Apps/GC/Proposal and Apps/Sub/Proposal
		}

		/// <summary>
		/// None is the fallback when the package name is empty or does not parse. In every mapping
		/// it grants only AlnevanPlatform.
		/// </summary>
		private enum PackageTypes
		{
			None,
			AlnevanStandard,
			AlnevanSubcontractor,
		}

		/// <summary>
		/// Built once in the static constructor and only read afterwards.
		/// </summary>
		private static Dictionary<string, string> _licenseLabels;
		/// <summary>
		/// Maps each package type to a table from shared app name to its required licenses. The
		/// lists are created once and the same instances are returned to every caller.
		/// </summary>
		private static Dictionary<PackageTypes, Dictionary<string, List<SharedAppLicense>>> _packages;
		private static Dictionary<string, List<InstallApp>> _licenseMapApps;

		/// @brief Static Constructor
		static LicensingMapping()
		{
			// Labels must be built first. Every license getter reads _licenseLabels by key, so a
			// missing label fails the whole type initializer.
			BuildLicenseLabels();
			// Every PackageTypes value gets its own map, so looking up a parsed package type in
			// _packages finds an entry.
			foreach (var packageType in Enum.GetValues(typeof(PackageTypes)))
			{
				BuildPackageMapping((PackageTypes) packageType);
			}
			// Install apps also read _licenseLabels, so this runs after the labels are built.
			BuildLicenseMapApps();
		}

		/// \addtogroup AlnevanOnboardingMapLicenses
		/// @{
		/// @fn List<SharedAppLicense> getSharedAppLicenses(string sharedAppName, string packageName)
		/// @brief Gets the Alnevan package licenses based on the passed in shared app name and package name
		/// @ver 2.1
		/// @param sharedAppName (Shared app name) to get shared apps licenses
		/// @param packageName (Package name)
		/// @return List<SharedAppLicense> (Shared app licenses)
		public static List<SharedAppLicense> GetSharedAppLicenses(string sharedAppName, string packageName)
		{
			// None stays in place when packageName is empty, and TryParse also sets None when
			// parsing fails. Unknown package names therefore behave like None.
			PackageTypes packageType = PackageTypes.None;
			// An empty or null app name returns null, not an empty list.
			if (string.IsNullOrEmpty(sharedAppName)) return null;
			// Parsing ignores case, so "alnevanstandard" selects AlnevanStandard.
			if (!string.IsNullOrEmpty(packageName)) Enum.TryParse(packageName, true, out packageType);

			// For example, sharedAppName "alnevan_Contract" with packageName
			// "AlnevanSubcontractor" yields alnevan_platform_Subcontractors ("Alnevan Standard")
			// and alnevan_AEC_Sub_DocumentManagement ("Subcontractor Project Management").
			Dictionary<string, List<SharedAppLicense>> spk = _packages[packageType];
			// The stored list itself is returned. A caller that changes it changes the result for
			// every later caller.
			if (spk != null && spk.ContainsKey(sharedAppName)) return spk[sharedAppName];

			// Shared app names not in the package map return null.
			return null;
		}

		/// @fn List<InstallApp> getInstallApps(string licenseName)
		/// @brief Gets the install apps based on the passed in license name
		/// @ver 2.1
		/// @param licenseName (License name) to get install apps
		/// @return List<InstallApp> (Install apps)
		public static List<InstallApp> GetInstallApps(string licenseName)
		{
			// Only alnevan_basic_FileManager has install apps. Any other name, or an empty one,
			// returns null.
			if (string.IsNullOrEmpty(licenseName) || !_licenseMapApps.ContainsKey(licenseName)) return null;

			return _licenseMapApps[licenseName];
	}

		#region Pluralized License Label
		/// @fn getLicenseLabel(String licenseName)
		/// @brief Gets the Pluralized Label of the passed in license
		/// @ver 7.1.13.0
		/// @param licenseName (Shared app or install app name) to get the plural label of the license
		/// @return String (The Pluralized Label of the license)
		public static string GetLicenseLabel(string licenseName)
		{
			// Unknown or empty names yield an empty label rather than null.
			string licenseLabel = string.Empty;

			if (!string.IsNullOrEmpty(licenseName) && _licenseLabels.ContainsKey(licenseName))
				licenseLabel = _licenseLabels[licenseName];

			return licenseLabel;
		}

		#endregion

		/// <summary>
		/// Keys must match the LicensesNames constants exactly, because lookups are ordinal and
		/// case-sensitive. Two licenses may share a display label, as the platform entries and the
		/// purchase order entries do.
		/// </summary>
		private static void BuildLicenseLabels()
		{
			_licenseLabels = new Dictionary<string, string>()
			{
				{"EZApps_SafetyDataSheets_gc","Safety Data Sheets (GC Version)"},
				{"EZApps_SafetyDataSheets_sub","Safety Data Sheets (SUB Version)"},

				{"AlnevanPlatform","Alnevan Standard"},
				{"alnevan_platform_Architects","Alnevan for Architects"},
				{"alnevan_platform_Business","Alnevan for Business"},
				{"alnevan_platform_GeneralContractors","Alnevan for General Contractors"},
				{"alnevan_platform_Subcontractors","Alnevan Standard"},


				{"alnevan_AEC_CostManagement","Cost Management Suite"},
				{"alnevan_AEC_DocumentManagement","Construction Document Management Suite"},
				{"alnevan_AEC_Sub_DocumentManagement","Subcontractor Project Management"},
				{"alnevan_DrawingLog","Drawing Log"},
				{"alnevan_ActionItems","Action Items"},
				{"alnevan_Allowances","Allowances"},
				{"alnevan_CashflowForecasting","Cashflow Forecasting"},
				{"alnevan_AEC_Invoice","Invoices"},
				{"alnevan_AEC_NoticeToComply","Notice To Comply"},
				{"alnevan_AEC_SubGC_RFI","Sub RFIs(In)"},
				{"alnevan_AEC_Submittal","Submittals"},
				{"alnevan_basic_FileManager","File Manager Basic"},
				{"alnevan_AEC_DesignReview","DC Design Review"},
				{"alnevan_AEC_MaterialTracking","Material Tracking"},
				{"alnevan_PurchaseOrder","Purchase Orders"},
				{"alnevan_AEC_PurchaseOrder","Purchase Orders"},
				{"alnevan_CapitalPlanning","Capital Planning"},
				{"alnevan_Events","alnevan_Events"},
				{"alnevan_GeneralInvoices","General Invoices"},
				{"alnevan_QuoteRequest","Requests For Quotes"},
				{"alnevan_FileManager","File Manager"},
			};
		}

		/// <summary>
		/// Each entry calls its getter separately, so every shared app key holds its own list
		/// instance even when the contents are equal.
		/// </summary>
		private static void BuildPackageMapping(PackageTypes packageType)
		{
			var packageMap = new Dictionary<string, List<SharedAppLicense>>()
			{
				{"EZApps_SafetyDataSheets",getSDSLicenses(packageType)},
				{"alnevan_AEC_Communications", getDocumentManagementLicenses(packageType)},
				{"alnevan_AEC_DailyReport", getDocumentManagementLicenses(packageType)},
				{"alnevan_AEC_FieldObservation", getDocumentManagementLicenses(packageType)},
				{"alnevan_AEC_Issue", getDocumentManagementLicenses(packageType)},
				{"alnevan_AEC_PackagedSubmittals", getDocumentManagementLicenses(packageType)},
				{"alnevan_AEC_PunchList", getDocumentManagementLicenses(packageType)},
				{"alnevan_AEC_RFI", getDocumentManagementLicenses(packageType)},
				{"alnevan_AEC_SubmittalItem", getDocumentManagementLicenses(packageType)},
				{"alnevan_AEC_SubmittalPackage", getDocumentManagementLicenses(packageType)},
				{"alnevan_AEC_Sub_RFI", getDocumentManagementLicenses(packageType)},
				{"alnevan_BudgetAdjustment", getCostManagementLicenses(packageType)},
				{"alnevan_ClientContract", getCostManagementLicenses(packageType)},
				{"alnevan_ClientContractChangeOrder", getCostManagementLicenses(packageType)},
				{"alnevan_ClientContractInvoice", getCostManagementLicenses(packageType)},
				{"alnevan_ContractChangeOrder", getCostManagementLicenses(packageType)},
				{"alnevan_ContractChangeRequest", getCostManagementLicenses(packageType)},
				{"alnevan_Contract", getCostManagementLicenses(packageType)},
				{"alnevan_ContractInvoice", getCostManagementLicenses(packageType)},
				{"alnevan_DrawingLog",getDrawingLogLicenses(packageType)},
				{"alnevan_FileManager", getFileManagerLicenses(packageType) }, // Shared App Version
				{"alnevan_FundingBudget", getCostManagementLicenses(packageType)},
				{"alnevan_FundingChangeRequest", getCostManagementLicenses(packageType)},
				{"alnevan_Issue", getDocumentManagementLicenses(packageType)},
				{"alnevan_Meeting", getDocumentManagementLicenses(packageType)},
				{"alnevan_PlanningAdjustment", getCostManagementLicenses(packageType)},
				{"alnevan_PlanningBudget", getCostManagementLicenses(packageType)},
				{"alnevan_ActionItems", getActionItemsLicenses(packageType)}, // There is a single app in the GC version AEC_GC_ActionItem or two apps in sub version AEC_ES_ActionItems && AEC_ES_ActionItemsAdmin
				{"alnevan_AEC_Invoice", getInvoicesLicenses(packageType)}, // There is a single app in the GC version AEC_Invoice and two in the sub version AEC_Invoice && AEC_Sub_Invoice
				{"alnevan_AEC_NoticeToComply", getNoticeToComplyLicenses(packageType)}, //Apps/GC/NTC and Apps/Sub/NTC
				{"alnevan_AEC_Submittal", getDocumentManagementLicenses(packageType)}, // Apps/GC/Submittal and Apps/Sub/Submittals
				{"alnevan_Allowances", getAllowancesLicenses(packageType)}, // Apps/GC/Allowance and Apps/Sub/Allowances
				{"alnevan_CashflowForecasting", getCashflowForecastingLicenses(packageType)}, // Apps/GC/CashflowForecasting and Apps/Sub/CashflowForecasting
				{"alnevan_AEC_SubGC_RFI", getSubRFIsIn(packageType)}, // The license is based on an app (AEC_SubGCRFIs) from the App table that will not be included in the result of our call to SharedApps
				{"alnevan_AEC_DesignReview", getDesignReviewLicenses(packageType)},
				{"alnevan_AEC_MaterialTracking", getMaterialTrackingLicenses(packageType)},
				{"alnevan_PurchaseOrder", getPurchaseOrdersLicenses(packageType)},
				{"alnevan_AEC_PurchaseOrder", getDocumentManagementLicenses(packageType) },
				{"alnevan_CapitalPlanning", getCapitalPlanningLicenses(packageType)},
				{"alnevan_Events", getDocumentManagementLicenses(packageType) }, 
				{"alnevan_GeneralInvoices", getDocumentManagementLicenses(packageType) },
				{"alnevan_QuoteRequest", getCostManagementLicenses(packageType)}
			};

			// The first call from the static constructor creates the outer dictionary. Later calls
			// replace the entry for their package type.
			if (_packages == null) _packages = new Dictionary<PackageTypes, Dictionary<string, List<SharedAppLicense>>>();
			_packages[packageType] = packageMap;
		}

		/// <summary>
		/// Throws KeyNotFoundException when the license has no label, so only LicensesNames
		/// constants with labels may be passed.
		/// </summary>
		private static SharedAppLicense getSharedAppLicense(string licenseName)
		{
			return new SharedAppLicense
			{
				AppName = licenseName,
				AppLabel = _licenseLabels[licenseName]
			};
		}

		/// <summary>
		/// The base license per package: the platform license for Standard and None, and the
		/// subcontractor platform license for Subcontractor.
		/// </summary>
		private static List<SharedAppLicense> getDocumentManagementLicenses(PackageTypes packageType)
		{
			switch (packageType)
			{
				case PackageTypes.AlnevanStandard:
					return new List<SharedAppLicense> { getSharedAppLicense(LicensesNames.AlnevanPlatform) };

				case PackageTypes.AlnevanSubcontractor:
					return new List<SharedAppLicense> { getSharedAppLicense(LicensesNames.alnevan_platform_Subcontractors) };

				case PackageTypes.None:
					return new List<SharedAppLicense> { getSharedAppLicense(LicensesNames.AlnevanPlatform) };

				default:
					return null;
			}
		}

		/// <summary>
		/// Subcontractor packages get the sub document management license here instead of the cost
		/// management license.
		/// </summary>
		private static List<SharedAppLicense> getCostManagementLicenses(PackageTypes packageType)
		{
			switch (packageType)
			{
				case PackageTypes.AlnevanStandard:
					return new List<SharedAppLicense>
					{
						getSharedAppLicense(LicensesNames.AlnevanPlatform),
						getSharedAppLicense(LicensesNames.alnevan_AEC_CostManagement)
					};

				case PackageTypes.AlnevanSubcontractor:
					return new List<SharedAppLicense>
					{
						getSharedAppLicense(LicensesNames.alnevan_platform_Subcontractors),
						getSharedAppLicense(LicensesNames.alnevan_AEC_Sub_DocumentManagement)
					};

				case PackageTypes.None:
					return new List<SharedAppLicense> { getSharedAppLicense(LicensesNames.AlnevanPlatform) };

				default:
					return null;
			}
		}

		private static List<SharedAppLicense> getDrawingLogLicenses(PackageTypes packageType)
		{
			switch (packageType)
			{
				case PackageTypes.AlnevanStandard:
					return new List<SharedAppLicense>
					{
						getSharedAppLicense(LicensesNames.AlnevanPlatform),
						getSharedAppLicense(LicensesNames.alnevan_DrawingLog)
					};

				case PackageTypes.AlnevanSubcontractor:
					return new List<SharedAppLicense>
					{
						getSharedAppLicense(LicensesNames.alnevan_platform_Subcontractors),
						getSharedAppLicense(LicensesNames.alnevan_DrawingLog)
					};

				case PackageTypes.None:
					return new List<SharedAppLicense> { getSharedAppLicense(LicensesNames.AlnevanPlatform) };

				default:
					return null;
			}
		}

		/// <summary>
		/// None shares the Standard result through the case fall-through.
		/// </summary>
		private static List<SharedAppLicense> getFileManagerLicenses(PackageTypes packageType)
		{
			switch (packageType)
			{
				case PackageTypes.AlnevanStandard:
				case PackageTypes.None:
					return new List<SharedAppLicense> { getSharedAppLicense(LicensesNames.AlnevanPlatform) };

				case PackageTypes.AlnevanSubcontractor:
					return new List<SharedAppLicense> { getSharedAppLicense(LicensesNames.alnevan_platform_Subcontractors) };

				default:
					return null;
			}
		}

		/// <summary>
		/// The safety data sheet license depends on the package: the gc version for Standard and
		/// the sub version for Subcontractor.
		/// </summary>
		private static List<SharedAppLicense> getSDSLicenses(PackageTypes packageType)
		{
			switch (packageType)
			{
				case PackageTypes.AlnevanStandard:
					return new List<SharedAppLicense>
					{
						getSharedAppLicense(LicensesNames.AlnevanPlatform),
						getSharedAppLicense(LicensesNames.EZApps_SafetyDataSheets_gc)
					};

				case PackageTypes.AlnevanSubcontractor:
					return new List<SharedAppLicense>
					{
						getSharedAppLicense(LicensesNames.alnevan_platform_Subcontractors),
						getSharedAppLicense(LicensesNames.EZApps_SafetyDataSheets_sub)
					};

				case PackageTypes.None:
					return new List<SharedAppLicense> { getSharedAppLicense(LicensesNames.AlnevanPlatform) };

				default:
					return null;
			}
		}

		/// <summary>
		/// This builds on the document management list and appends the Sub RFIs license. It works
		/// because getDocumentManagementLicenses returns a new list on every call.
		/// </summary>
		private static List<SharedAppLicense> getSubRFIsIn(PackageTypes packageType)
		{
			List<SharedAppLicense> licenses = null;
			switch (packageType)
			{
				case PackageTypes.None:
					licenses = new List<SharedAppLicense> { getSharedAppLicense(LicensesNames.AlnevanPlatform) };
					break;
				case PackageTypes.AlnevanStandard:
				case PackageTypes.AlnevanSubcontractor:
					licenses = getDocumentManagementLicenses(packageType);
					// The result is the platform license followed by alnevan_AEC_SubGC_RFI, in
					// that order.
					licenses.Add(getSharedAppLicense(LicensesNames.alnevan_AEC_SubGC_RFI));
					break;
			}
			return licenses;
		}

		private static List<SharedAppLicense> getCashflowForecastingLicenses(PackageTypes packageType)
		{
			switch (packageType)
			{
				case PackageTypes.AlnevanStandard:
					return new List<SharedAppLicense>
					{
						getSharedAppLicense(LicensesNames.AlnevanPlatform),
						getSharedAppLicense(LicensesNames.alnevan_CashflowForecasting)
					};

				case PackageTypes.AlnevanSubcontractor:
					return new List<SharedAppLicense>
					{
						getSharedAppLicense(LicensesNames.alnevan_platform_Subcontractors),
						getSharedAppLicense(LicensesNames.alnevan_CashflowForecasting)
					};

				case PackageTypes.None:
					return new List<SharedAppLicense> { getSharedAppLicense(LicensesNames.AlnevanPlatform) };

				default:
					return null;
			}
		}

		private static List<SharedAppLicense> getAllowancesLicenses(PackageTypes packageType)
		{
			switch (packageType)
			{
				case PackageTypes.AlnevanStandard:
					return new List<SharedAppLicense>
					{
						getSharedAppLicense(LicensesNames.AlnevanPlatform),
						getSharedAppLicense(LicensesNames.alnevan_Allowances)
					};

				case PackageTypes.AlnevanSubcontractor:
					return new List<SharedAppLicense>
					{
						getSharedAppLicense(LicensesNames.alnevan_platform_Subcontractors),
						getSharedAppLicense(LicensesNames.alnevan_Allowances)
					};

				case PackageTypes.None:
					return new List<SharedAppLicense> { getSharedAppLicense(LicensesNames.AlnevanPlatform) };

				default:
					return null;
			}
		}

		/// <summary>
		/// Same pattern as getSubRFIsIn: base platform license, then the Notice To Comply license.
		/// </summary>
		private static List<SharedAppLicense> getNoticeToComplyLicenses(PackageTypes packageType)
		{
			List<SharedAppLicense> licenses = null;
			switch (packageType)
			{
				case PackageTypes.None:
					licenses = new List<SharedAppLicense> { getSharedAppLicense(LicensesNames.AlnevanPlatform) };
					break;
				case PackageTypes.AlnevanSubcontractor:
				case PackageTypes.AlnevanStandard:
					licenses = getDocumentManagementLicenses(packageType);
					licenses.Add(getSharedAppLicense(LicensesNames.alnevan_AEC_NoticeToComply));
					break;
			}
			return licenses;
		}

		/// <summary>
		/// Same pattern: base platform license, then alnevan_AEC_Invoice.
		/// </summary>
		private static List<SharedAppLicense> getInvoicesLicenses(PackageTypes packageType)
		{
			List<SharedAppLicense> licenses = null;
			switch (packageType)
			{
				case PackageTypes.None:
					licenses = new List<SharedAppLicense> { getSharedAppLicense(LicensesNames.AlnevanPlatform) };
					break;
				case PackageTypes.AlnevanSubcontractor:
				case PackageTypes.AlnevanStandard:
					licenses = getDocumentManagementLicenses(packageType);
					licenses.Add(getSharedAppLicense(LicensesNames.alnevan_AEC_Invoice));
					break;
			}
			return licenses;
		}

		private static List<SharedAppLicense> getActionItemsLicenses(PackageTypes packageType)
		{
			switch (packageType)
			{
				case PackageTypes.AlnevanStandard:
					return new List<SharedAppLicense>
					{
						getSharedAppLicense(LicensesNames.AlnevanPlatform),
						getSharedAppLicense(LicensesNames.alnevan_ActionItems)
					};

				case PackageTypes.AlnevanSubcontractor:
					return new List<SharedAppLicense>
					{
						getSharedAppLicense(LicensesNames.alnevan_platform_Subcontractors),
						getSharedAppLicense(LicensesNames.alnevan_ActionItems)
					};

				case PackageTypes.None:
					return new List<SharedAppLicense> { getSharedAppLicense(LicensesNames.AlnevanPlatform) };

				default:
					return null;
			}
		}

		private static List<SharedAppLicense> getMaterialTrackingLicenses(PackageTypes packageType)
		{
			switch (packageType)
			{
				case PackageTypes.AlnevanStandard:
					return new List<SharedAppLicense>
					{
						getSharedAppLicense(LicensesNames.AlnevanPlatform),
						getSharedAppLicense(LicensesNames.alnevan_AEC_MaterialTracking)
					};

				case PackageTypes.AlnevanSubcontractor:
					return new List<SharedAppLicense>
					{
						getSharedAppLicense(LicensesNames.alnevan_platform_Subcontractors),
						getSharedAppLicense(LicensesNames.alnevan_AEC_MaterialTracking)
					};

				case PackageTypes.None:
					return new List<SharedAppLicense> { getSharedAppLicense(LicensesNames.AlnevanPlatform) };

				default:
					return null;
			}
		}

		private static List<SharedAppLicense> getDesignReviewLicenses(PackageTypes packageType)
		{
			switch (packageType)
			{
				case PackageTypes.AlnevanStandard:
					return new List<SharedAppLicense>
					{
						getSharedAppLicense(LicensesNames.AlnevanPlatform),
						getSharedAppLicense(LicensesNames.alnevan_AEC_DesignReview)
					};

				case PackageTypes.AlnevanSubcontractor:
					return new List<SharedAppLicense>
					{
						getSharedAppLicense(LicensesNames.alnevan_platform_Subcontractors),
						getSharedAppLicense(LicensesNames.alnevan_AEC_DesignReview)
					};

				case PackageTypes.None:
					return new List<SharedAppLicense> { getSharedAppLicense(LicensesNames.AlnevanPlatform) };

				default:
					return null;
			}
		}

		private static List<SharedAppLicense> getPurchaseOrdersLicenses(PackageTypes packageType)
		{
			switch (packageType)
			{
				case PackageTypes.AlnevanStandard:
					return new List<SharedAppLicense>
					{
						getSharedAppLicense(LicensesNames.AlnevanPlatform),
						getSharedAppLicense(LicensesNames.alnevan_PurchaseOrder)
					};

				case PackageTypes.AlnevanSubcontractor:
					return new List<SharedAppLicense>
					{
						getSharedAppLicense(LicensesNames.alnevan_platform_Subcontractors),
						getSharedAppLicense(LicensesNames.alnevan_PurchaseOrder)
					};

				case PackageTypes.None:
					return new List<SharedAppLicense> { getSharedAppLicense(LicensesNames.AlnevanPlatform) };

				default:
					return null;
			}
		}

		private static List<SharedAppLicense> getCapitalPlanningLicenses(PackageTypes packageType)
		{
			switch (packageType)
			{
				case PackageTypes.AlnevanStandard:
					return new List<SharedAppLicense>
					{
						getSharedAppLicense(LicensesNames.AlnevanPlatform),
						getSharedAppLicense(LicensesNames.alnevan_CapitalPlanning)
					};

				case PackageTypes.AlnevanSubcontractor:
					return new List<SharedAppLicense>
					{
						getSharedAppLicense(LicensesNames.alnevan_platform_Subcontractors),
						getSharedAppLicense(LicensesNames.alnevan_CapitalPlanning)
					};

				case PackageTypes.None:
					return new List<SharedAppLicense> { getSharedAppLicense(LicensesNames.AlnevanPlatform) };

				default:
					return null;
			}
		}

		/// <summary>
		/// Like getSharedAppLicense, this throws if the license has no label.
		/// </summary>
		private static InstallApp getInstallApp(string licenseName) { return new InstallApp { AppName = licenseName, AppLabel = _licenseLabels[licenseName] }; }

		private static void BuildLicenseMapApps()
		{
			_licenseMapApps = new Dictionary<string, List<InstallApp>>();

			// A basic file manager license maps to the full File Manager install app, labelled
			// "File Manager".
			_licenseMapApps.Add("alnevan_basic_FileManager", new List<InstallApp> { getInstallApp(LicensesNames.alnevan_FileManager)});
		}

	}
	// @} Alnevan Onboarding Map Licenses
}
