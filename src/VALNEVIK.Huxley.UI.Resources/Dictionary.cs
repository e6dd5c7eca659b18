/*
 * Gives typed access to the Dictionary resources embedded in this assembly. ResourceManager is
 * created on first read and kept in a static field. Culture holds the culture that every lookup
 * passes on, and SupportedCultures reads its string through both. Setting Culture before a read
 * therefore changes which localized value comes back.
 */
namespace VALNEVIK.Huxley.UI.Resources {
    /// <summary>
    /// Spelling dictionaries: SupportedCultures lists the cultures (comma separated) whose &lt;culture&gt;_dic and &lt;culture&gt;_aff entries hold a dictionary and its affix file.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Dictionary {

        /// <summary>
        /// Stays null until ResourceManager is first read, then is shared by every caller in the
        /// process.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Null by default, and GetString then falls back to the calling thread's current UI
        /// culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Dictionary() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The check takes no lock, so concurrent first reads may each build a manager and
                // the later store replaces the earlier one.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the embedded resource's full name; a mismatch only
                    // shows up when a lookup throws MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("VALNEVIK.Huxley.UI.Resources.Dictionary", typeof(Dictionary).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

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
        /// Reads null when the key is found neither in the chosen culture's resources nor in the
        /// neutral ones.
        /// </summary>
        public static string SupportedCultures {
            get {
                return ResourceManager.GetString("SupportedCultures", resourceCulture);
            }
        }
    }
}
