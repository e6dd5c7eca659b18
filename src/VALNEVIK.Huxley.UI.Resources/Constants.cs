/*
 * Gives named access to strings kept in an embedded resource set, looked up by key at each read
 * rather than held in fields. Every string property passes its own name as the key, plus the value
 * of Culture, to one shared ResourceManager. That manager is created on the first read of
 * ResourceManager and kept in a static field. Culture starts null, so lookups follow the calling
 * thread's current UI culture until something sets it. Both pieces of state are static, so a
 * culture set anywhere changes what every property returns from then on, across the process.
 */
namespace VALNEVIK.Huxley.UI.Resources {
    /// <summary>
    /// Links to help and to the company's web services, and texts that do not change with the language.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Constants {

        /// <summary>
        /// Null until the first read of ResourceManager; after that, it holds the one manager that
        /// every property lookup goes through.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Passed to every GetString call; while it is null, the manager resolves strings for the
        /// thread's CurrentUICulture instead.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// The constructor is internal, so code outside this assembly cannot create instances; the
        /// class is used only through its static members, which is why the analyser rule about
        /// uncalled private code is suppressed.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Constants() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The manager is built only on first use; every later read returns the same
                // manager from resourceMan.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must equal this class's namespace plus class name as embedded
                    // in the assembly; if the two drift apart, reads throw
                    // MissingManifestResourceException instead of returning text.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("VALNEVIK.Huxley.UI.Resources.Constants", typeof(Constants).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Static and shared: setting this changes the culture used by every property below, for
        /// all callers; setting it back to null returns lookups to the thread's UI culture.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Each property reads its key by name at call time; a key that is absent from the resource
        /// set makes GetString return null rather than throw, so callers must handle null.
        /// </summary>
        public static string HelpFile_LearnAboutAccountRightLive {
            get {
                return ResourceManager.GetString("HelpFile_LearnAboutAccountRightLive", resourceCulture);
            }
        }

        public static string HelpFile_LearnHowToGoOnline {
            get {
                return ResourceManager.GetString("HelpFile_LearnHowToGoOnline", resourceCulture);
            }
        }

        public static string HelpFile_OfflineModeRetirement {
            get {
                return ResourceManager.GetString("HelpFile_OfflineModeRetirement", resourceCulture);
            }
        }

        public static string HelpFile_VersionUpgrade {
            get {
                return ResourceManager.GetString("HelpFile_VersionUpgrade", resourceCulture);
            }
        }

        public static string Menu_Services_MyAccount_SelfServicePortal_Text {
            get {
                return ResourceManager.GetString("Menu_Services_MyAccount_SelfServicePortal_Text", resourceCulture);
            }
        }

        /// <summary>
        /// Regional keys come in pairs ending in AU and NZ; this class does not choose between
        /// them, so the caller must pick the property for the region it needs.
        /// </summary>
        public static string Services_AddOnSolutions_AU_Website {
            get {
                return ResourceManager.GetString("Services_AddOnSolutions_AU_Website", resourceCulture);
            }
        }

        public static string Services_AddOnSolutions_NZ_Website {
            get {
                return ResourceManager.GetString("Services_AddOnSolutions_NZ_Website", resourceCulture);
            }
        }

        public static string Services_ClientRelationshipManagementProducts_AU_Website {
            get {
                return ResourceManager.GetString("Services_ClientRelationshipManagementProducts_AU_Website", resourceCulture);
            }
        }

        public static string Services_ClientRelationshipManagementProducts_NZ_Website {
            get {
                return ResourceManager.GetString("Services_ClientRelationshipManagementProducts_NZ_Website", resourceCulture);
            }
        }

        public static string Services_LiveSupportServices_AU_Website {
            get {
                return ResourceManager.GetString("Services_LiveSupportServices_AU_Website", resourceCulture);
            }
        }

        public static string Services_LiveSupportServices_NZ_Website {
            get {
                return ResourceManager.GetString("Services_LiveSupportServices_NZ_Website", resourceCulture);
            }
        }

        public static string Services_MyValnevikDownloads_AU_Website {
            get {
                return ResourceManager.GetString("Services_MyValnevikDownloads_AU_Website", resourceCulture);
            }
        }

        public static string Services_MyValnevikDownloads_NZ_Website {
            get {
                return ResourceManager.GetString("Services_MyValnevikDownloads_NZ_Website", resourceCulture);
            }
        }

        public static string Services_MyValnevikSelfService_AU_Website {
            get {
                return ResourceManager.GetString("Services_MyValnevikSelfService_AU_Website", resourceCulture);
            }
        }

        public static string Services_MyValnevikSelfService_NZ_Website {
            get {
                return ResourceManager.GetString("Services_MyValnevikSelfService_NZ_Website", resourceCulture);
            }
        }

        public static string Services_MyValnevikSelfServiceAccount_AU_Website {
            get {
                return ResourceManager.GetString("Services_MyValnevikSelfServiceAccount_AU_Website", resourceCulture);
            }
        }

        public static string Services_MyValnevikSelfServiceAccount_NZ_Website {
            get {
                return ResourceManager.GetString("Services_MyValnevikSelfServiceAccount_NZ_Website", resourceCulture);
            }
        }

        public static string Services_RetailPointOfSaleProducts_AU_Website {
            get {
                return ResourceManager.GetString("Services_RetailPointOfSaleProducts_AU_Website", resourceCulture);
            }
        }

        public static string Services_RetailPointOfSaleProducts_NZ_Website {
            get {
                return ResourceManager.GetString("Services_RetailPointOfSaleProducts_NZ_Website", resourceCulture);
            }
        }

        public static string Services_VALNEVIKBiggerBusinessSolutions_AU_Website {
            get {
                return ResourceManager.GetString("Services_VALNEVIKBiggerBusinessSolutions_AU_Website", resourceCulture);
            }
        }

        public static string Services_VALNEVIKBiggerBusinessSolutions_NZ_Website {
            get {
                return ResourceManager.GetString("Services_VALNEVIKBiggerBusinessSolutions_NZ_Website", resourceCulture);
            }
        }

        public static string Services_VALNEVIKLoans_AU_Website {
            get {
                return ResourceManager.GetString("Services_VALNEVIKLoans_AU_Website", resourceCulture);
            }
        }

        public static string Services_VALNEVIKMobileAppAU_Website {
            get {
                return ResourceManager.GetString("Services_VALNEVIKMobileAppAU_Website", resourceCulture);
            }
        }

        public static string Services_VALNEVIKMobileAppNZ_Website {
            get {
                return ResourceManager.GetString("Services_VALNEVIKMobileAppNZ_Website", resourceCulture);
            }
        }

        /// <summary>
        /// This key has one value for every region, with no AU or NZ pair.
        /// </summary>
        public static string Services_VALNEVIKSecurityCentre_Website {
            get {
                return ResourceManager.GetString("Services_VALNEVIKSecurityCentre_Website", resourceCulture);
            }
        }

        public static string Services_VisitTheVALNEVIKHomePage_AU_Website {
            get {
                return ResourceManager.GetString("Services_VisitTheVALNEVIKHomePage_AU_Website", resourceCulture);
            }
        }

        /// <summary>
        /// As with every property here, the value comes from the resource set for the culture in
        /// effect at the time of the read, not the culture at startup.
        /// </summary>
        public static string Services_VisitTheVALNEVIKHomePage_NZ_Website {
            get {
                return ResourceManager.GetString("Services_VisitTheVALNEVIKHomePage_NZ_Website", resourceCulture);
            }
        }
    }
}
