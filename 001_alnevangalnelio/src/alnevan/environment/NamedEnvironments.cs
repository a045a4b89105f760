/*
 * Lists environment names as upper-case string constants and groups them into a production list
 * and into the launch-URL silos read by EnvironmentEndPoints. The helpers classify a name as local
 * or production-family and build a Windows package name from it.
 */
namespace alnevan.environment
{
    public class NamedEnvironments
    {
        public const string PRODUCTION = "PRODUCTION";
        public const string NA4 = "NA4";
        public const string FN1 = "FN1";
        public const string CA1 = "CA1";
        public const string CA2 = "CA2";
        public const string CA3 = "CA3";
        public const string UK1 = "UK1";
        public const string AU1 = "AU1";
        public const string NA5SUPPORT = "NA5SUPPORT";
        public const string LOCAL = "LOCAL";
        public const string LOCALDOCKER = "LOCALDOCKER";
        public const string UNITTEST = "UNITTEST";
        public const string DEMO = "DEMO";
        public const string PARTNERS = "PARTNERS";
        public const string SANDBOX = "SANDBOX";
        public const string DEVPRODUCTION = "DEVPRODUCTION";
        public const string DEVPRODIL2 = "PRODIL2.DEVX";
        
        /// <summary>
        /// This array and IsProductionFamily hold different sets: CA3 and AU1 appear only here, and
        /// FN2 and UK2 only in the switch. Both arrays are mutable static fields, so any change is
        /// seen by every reader.
        /// </summary>
        public static string[] ProductionEnvironments = new string[] {PRODUCTION, CA1, CA2, CA3, UK1, AU1, FN1};

        /// <summary>
        /// Launch URLs are only interchangeable within one silo; ValidateAlnevanLaunchUrl depends
        /// on this grouping.
        /// </summary>
        public static string[][] EnvironmentSilos = {
            new string[] {PRODUCTION, CA1, CA2, CA3, UK1, AU1},
            new string[] {FN1},
            new string[] {DEVPRODUCTION},
            new string[] {DEVPRODIL2}
        };

        /// <summary>
        /// Names outside the production family are inserted as passed, without upper-casing. "demo"
        /// gives Alnevan.Windows.demo_3hchyjmf292n6, while "ca1" gets the shared production name.
        /// </summary>
        public static string WindowsPackageName(string environment)
        {
            if (!IsProductionFamily(environment))
            {
                  return $"Alnevan.Windows.{environment}_3hchyjmf292n6";
            }

            return $"Alnevan.Windows_3hchyjmf292n6";
        }

        /// <summary>
        /// Only LOCAL matches after upper-casing, so LOCALDOCKER returns false; a null name throws.
        /// </summary>
        public static bool IsLocalFamily(string environment)
        {
            return environment.ToUpper() == LOCAL;
        }

        /// <summary>
        /// Upper-casing first makes "ca1" and "uk2" match, and UK2 and FN2 count even though no
        /// constant declares them.
        /// </summary>
        public static bool IsProductionFamily(string environment)
        {
            switch (environment.ToUpper())
            {
                case PRODUCTION:
                case FN1:
                case "FN2":
                case CA1:
                case CA2:
                case UK1:
                case "UK2":
                    return true;
                default:
                    return false;
            }
        }
    }
}
