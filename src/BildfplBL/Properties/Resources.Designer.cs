namespace BildfplBL.Properties {

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings.
    /// </summary>
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("BildfplBL.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Erstellt mit Bildfpl.
        /// </summary>
        internal static string Credits {
            get {
                return ResourceManager.GetString("Credits");
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to km (Differenz).
        /// </summary>
        internal static string KmDifference {
            get {
                return ResourceManager.GetString("KmDifference");
            }
        }
    }
}
