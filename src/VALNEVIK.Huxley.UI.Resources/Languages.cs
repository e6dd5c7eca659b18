/*
 * Exposes each localized message, title, button label and menu text of the Languages resources as
 * a static string property. Every property goes through the one lazily created ResourceManager and
 * passes the shared resourceCulture. A value set on Culture therefore applies to every later read
 * across the class, while null leaves the choice to the reading thread's UI culture. Only the
 * manager is cached, so each property read does a fresh lookup down the culture fallback chain.
 */
namespace VALNEVIK.Huxley.UI.Resources {
    /// <summary>
    /// The program's messages, titles and menu texts. Text wrapped in &lt;a&gt; and &lt;/a&gt; is a hot link that MessageBoxAlert runs.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Languages {

        /// <summary>
        /// Built once on first use and reused by every property getter below; it is not reset when
        /// Culture changes.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Shared by all getters. Null means each lookup uses the current thread's CurrentUICulture
        /// rather than a fixed culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Languages() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The null test is not guarded, so two threads reading for the first time may each
                // construct a manager; the later assignment is the one that stays.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name has to equal the embedded resource's qualified name, otherwise
                    // the first property read throws MissingManifestResourceException instead of
                    // returning null.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("VALNEVIK.Huxley.UI.Resources.Languages", typeof(Languages).Assembly);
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
                // Static and process wide: a value set from one thread changes the culture used by
                // reads on every thread afterwards.
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Each getter only looks up text; it neither formats nor checks the value, so any
        /// placeholders or markup in it are left for the caller to handle.
        /// </summary>
        public static string AboutServerUpdatesHyperlinkTitle {
            get {
                return ResourceManager.GetString("AboutServerUpdatesHyperlinkTitle", resourceCulture);
            }
        }

        public static string AboutUpdatesHyperlinkTitle {
            get {
                return ResourceManager.GetString("AboutUpdatesHyperlinkTitle", resourceCulture);
            }
        }

        /// <summary>
        /// The message and its numbered companion below are separate keys; nothing here ties them
        /// together or requires both to exist in a culture.
        /// </summary>
        public static string AccountRightUpdateRequiredMessage {
            get {
                return ResourceManager.GetString("AccountRightUpdateRequiredMessage", resourceCulture);
            }
        }

        public static string AccountRightUpdateRequiredMessage2 {
            get {
                return ResourceManager.GetString("AccountRightUpdateRequiredMessage2", resourceCulture);
            }
        }

        public static string AccountRightUpdateRequiredTitle {
            get {
                return ResourceManager.GetString("AccountRightUpdateRequiredTitle", resourceCulture);
            }
        }

        /// <summary>
        /// Text and title come from separate keys, so a culture may translate one and fall back to
        /// the neutral resources for the other.
        /// </summary>
        public static string AccountRight_ClosingConfirmationMessage_Text {
            get {
                return ResourceManager.GetString("AccountRight_ClosingConfirmationMessage_Text", resourceCulture);
            }
        }

        public static string AccountRight_ClosingConfirmationMessage_Title {
            get {
                return ResourceManager.GetString("AccountRight_ClosingConfirmationMessage_Title", resourceCulture);
            }
        }

        public static string AccountRight_OlderVersionWarningMessage {
            get {
                return ResourceManager.GetString("AccountRight_OlderVersionWarningMessage", resourceCulture);
            }
        }

        public static string AccountRight_OlderVersionWarningTitle {
            get {
                return ResourceManager.GetString("AccountRight_OlderVersionWarningTitle", resourceCulture);
            }
        }

        /// <summary>
        /// Looked up by this exact key name; renaming the entry in the resources without
        /// regenerating makes the getter return null at run time rather than fail to compile.
        /// </summary>
        public static string AccountRight_OlderVersion_WillBeUninstalled {
            get {
                return ResourceManager.GetString("AccountRight_OlderVersion_WillBeUninstalled", resourceCulture);
            }
        }

        public static string AccountRight_WindowsUpgradeWarningMessage {
            get {
                return ResourceManager.GetString("AccountRight_WindowsUpgradeWarningMessage", resourceCulture);
            }
        }

        public static string AccountRight_WindowsUpgradeWarningTitle {
            get {
                return ResourceManager.GetString("AccountRight_WindowsUpgradeWarningTitle", resourceCulture);
            }
        }

        /// <summary>
        /// The Before and After variants are distinct keys, and this class does not choose between
        /// them; the caller picks the one to show.
        /// </summary>
        public static string Account_Security_Update_After_Sms_Mfa_Release {
            get {
                return ResourceManager.GetString("Account_Security_Update_After_Sms_Mfa_Release", resourceCulture);
            }
        }

        public static string Account_Security_Update_Before_Sms_Mfa_Release {
            get {
                return ResourceManager.GetString("Account_Security_Update_Before_Sms_Mfa_Release", resourceCulture);
            }
        }

        /// <summary>
        /// Returned as plain stored text; no URI parsing or validation happens here, so a malformed
        /// value reaches the caller unchanged.
        /// </summary>
        public static string Account_Security_Update_Url {
            get {
                return ResourceManager.GetString("Account_Security_Update_Url", resourceCulture);
            }
        }

        /// <summary>
        /// Message, learn text and title are three separate lookups, each resolved on its own
        /// against the current culture.
        /// </summary>
        public static string Application_CommunicationError {
            get {
                return ResourceManager.GetString("Application_CommunicationError", resourceCulture);
            }
        }

        public static string Application_CommunicationError_Learn {
            get {
                return ResourceManager.GetString("Application_CommunicationError_Learn", resourceCulture);
            }
        }

        public static string Application_CommunicationError_Title {
            get {
                return ResourceManager.GetString("Application_CommunicationError_Title", resourceCulture);
            }
        }

        public static string Application_RequiresUpdateToOpenCompanyFile_Caption {
            get {
                return ResourceManager.GetString("Application_RequiresUpdateToOpenCompanyFile_Caption", resourceCulture);
            }
        }

        public static string Application_RequiresUpdateToOpenCompanyFile_Message {
            get {
                return ResourceManager.GetString("Application_RequiresUpdateToOpenCompanyFile_Message", resourceCulture);
            }
        }

        /// <summary>
        /// Both this and the timeout text below are fetched fresh on each read, so a culture change
        /// made while the window is open applies to the next message shown.
        /// </summary>
        public static string CSMDIParent_CommunicationFailure {
            get {
                return ResourceManager.GetString("CSMDIParent_CommunicationFailure", resourceCulture);
            }
        }

        public static string CSMDIParent_Timeout {
            get {
                return ResourceManager.GetString("CSMDIParent_Timeout", resourceCulture);
            }
        }

        /// <summary>
        /// Message and title of the same prompt are read separately; a caller that shows both makes
        /// two lookups.
        /// </summary>
        public static string CloseAllWindowsMessage {
            get {
                return ResourceManager.GetString("CloseAllWindowsMessage", resourceCulture);
            }
        }

        public static string CloseAllWindowsTitle {
            get {
                return ResourceManager.GetString("CloseAllWindowsTitle", resourceCulture);
            }
        }

        public static string CloudSignOut_Warning {
            get {
                return ResourceManager.GetString("CloudSignOut_Warning", resourceCulture);
            }
        }

        /// <summary>
        /// The AU and NZ texts are distinct keys, and nothing here selects one by region.
        /// resourceCulture only chooses the language; the caller decides which regional key to
        /// read.
        /// </summary>
        public static string CommandCentre_Menu_Purchases_AU {
            get {
                return ResourceManager.GetString("CommandCentre_Menu_Purchases_AU", resourceCulture);
            }
        }

        public static string CommandCentre_Menu_Purchases_NZ {
            get {
                return ResourceManager.GetString("CommandCentre_Menu_Purchases_NZ", resourceCulture);
            }
        }

        public static string CommandCentre_Menu_Sales_AU {
            get {
                return ResourceManager.GetString("CommandCentre_Menu_Sales_AU", resourceCulture);
            }
        }

        public static string CommandCentre_Menu_Sales_NZ {
            get {
                return ResourceManager.GetString("CommandCentre_Menu_Sales_NZ", resourceCulture);
            }
        }

        /// <summary>
        /// Only an NZ key exists for this entry; there is no AU counterpart in this class.
        /// </summary>
        public static string CommandCentre_Menu_Services_LiveSupportServices_NZ {
            get {
                return ResourceManager.GetString("CommandCentre_Menu_Services_LiveSupportServices_NZ", resourceCulture);
            }
        }

        public static string CommandCentre_Menu_Services_VisitTheVALNEVIKHomePage {
            get {
                return ResourceManager.GetString("CommandCentre_Menu_Services_VisitTheVALNEVIKHomePage", resourceCulture);
            }
        }

        /// <summary>
        /// Local, local variant, online and title are four independent keys; which one applies is
        /// decided by the caller.
        /// </summary>
        public static string Company_File_Needs_Upgrading_Local {
            get {
                return ResourceManager.GetString("Company_File_Needs_Upgrading_Local", resourceCulture);
            }
        }

        public static string Company_File_Needs_Upgrading_Local_SQLCEv35 {
            get {
                return ResourceManager.GetString("Company_File_Needs_Upgrading_Local_SQLCEv35", resourceCulture);
            }
        }

        public static string Company_File_Needs_Upgrading_Online {
            get {
                return ResourceManager.GetString("Company_File_Needs_Upgrading_Online", resourceCulture);
            }
        }

        public static string Company_File_Needs_Upgrading_Title {
            get {
                return ResourceManager.GetString("Company_File_Needs_Upgrading_Title", resourceCulture);
            }
        }

        /// <summary>
        /// The plain, network and upgrade forms of this message are separate entries, so each can
        /// be worded differently per culture.
        /// </summary>
        public static string Company_File_OpenAnotherVersion {
            get {
                return ResourceManager.GetString("Company_File_OpenAnotherVersion", resourceCulture);
            }
        }

        public static string Company_File_OpenAnotherVersionNetwork {
            get {
                return ResourceManager.GetString("Company_File_OpenAnotherVersionNetwork", resourceCulture);
            }
        }

        public static string Company_File_OpenAnotherVersionWithUpgrade {
            get {
                return ResourceManager.GetString("Company_File_OpenAnotherVersionWithUpgrade", resourceCulture);
            }
        }

        public static string Company_File_OpenAnotherVersionWithUpgradeNetwork {
            get {
                return ResourceManager.GetString("Company_File_OpenAnotherVersionWithUpgradeNetwork", resourceCulture);
            }
        }

        /// <summary>
        /// Read at the time it is needed; holding the returned string keeps the wording of the
        /// culture in effect at that moment.
        /// </summary>
        public static string Company_File_Upgrade_Or_Open {
            get {
                return ResourceManager.GetString("Company_File_Upgrade_Or_Open", resourceCulture);
            }
        }

        public static string Company_File_Version_Mismatch {
            get {
                return ResourceManager.GetString("Company_File_Version_Mismatch", resourceCulture);
            }
        }

        /// <summary>
        /// Returned as stored. An empty entry in the resources reads as an empty string, while a
        /// missing one reads as null.
        /// </summary>
        public static string Default_User {
            get {
                return ResourceManager.GetString("Default_User", resourceCulture);
            }
        }

        public static string FileCorruptedMessage {
            get {
                return ResourceManager.GetString("FileCorruptedMessage", resourceCulture);
            }
        }

        public static string FileLockedMessage {
            get {
                return ResourceManager.GetString("FileLockedMessage", resourceCulture);
            }
        }

        /// <summary>
        /// Error and menu texts of this group come from separate keys; the turn-on and turn-off
        /// menu labels are two distinct lookups, not one text with a switch.
        /// </summary>
        public static string FlexNet_Error_CouldNotChangeState {
            get {
                return ResourceManager.GetString("FlexNet_Error_CouldNotChangeState", resourceCulture);
            }
        }

        public static string FlexNet_Error_CouldNotStartRegForUpdates {
            get {
                return ResourceManager.GetString("FlexNet_Error_CouldNotStartRegForUpdates", resourceCulture);
            }
        }

        public static string FlexNet_Menu_TurnOffUpdateMessages {
            get {
                return ResourceManager.GetString("FlexNet_Menu_TurnOffUpdateMessages", resourceCulture);
            }
        }

        public static string FlexNet_Menu_TurnOnUpdateMessages {
            get {
                return ResourceManager.GetString("FlexNet_Menu_TurnOnUpdateMessages", resourceCulture);
            }
        }

        /// <summary>
        /// Any values the message mentions, such as the offending argument, must be inserted by the
        /// caller, because the getter returns the raw resource text.
        /// </summary>
        public static string Generic_IncorrectCommandLineFormatMessage {
            get {
                return ResourceManager.GetString("Generic_IncorrectCommandLineFormatMessage", resourceCulture);
            }
        }

        public static string Generic_UnableToPerformThisAction {
            get {
                return ResourceManager.GetString("Generic_UnableToPerformThisAction", resourceCulture);
            }
        }

        public static string Generic_UnableToProcessCommandLineArgumentMessage {
            get {
                return ResourceManager.GetString("Generic_UnableToProcessCommandLineArgumentMessage", resourceCulture);
            }
        }

        public static string Generic_UnsupportedFlagMessage {
            get {
                return ResourceManager.GetString("Generic_UnsupportedFlagMessage", resourceCulture);
            }
        }

        /// <summary>
        /// Hide and show hover texts are a pair of independent keys; a culture missing one falls
        /// back for that key alone.
        /// </summary>
        public static string HoverHelp_MenuItemHide {
            get {
                return ResourceManager.GetString("HoverHelp_MenuItemHide", resourceCulture);
            }
        }

        public static string HoverHelp_MenuItemShow {
            get {
                return ResourceManager.GetString("HoverHelp_MenuItemShow", resourceCulture);
            }
        }

        /// <summary>
        /// Label and message texts for the parent window are looked up per read like every other
        /// property here.
        /// </summary>
        public static string MDIParentForm_FileUploadCompletedMessage {
            get {
                return ResourceManager.GetString("MDIParentForm_FileUploadCompletedMessage", resourceCulture);
            }
        }

        public static string MDIParentForm_OpenMyCompanyFileButtonLabel {
            get {
                return ResourceManager.GetString("MDIParentForm_OpenMyCompanyFileButtonLabel", resourceCulture);
            }
        }

        /// <summary>
        /// GST and tax code menu texts are separate keys; this class does not decide which label a
        /// region uses.
        /// </summary>
        public static string Menu_Lists_GSTCode_Text {
            get {
                return ResourceManager.GetString("Menu_Lists_GSTCode_Text", resourceCulture);
            }
        }

        public static string Menu_Lists_TaxCode_Text {
            get {
                return ResourceManager.GetString("Menu_Lists_TaxCode_Text", resourceCulture);
            }
        }

        /// <summary>
        /// Button captions for the alert box; each caption is its own key, so translations can
        /// differ in length per culture.
        /// </summary>
        public static string MessageBoxAlert_Cancel {
            get {
                return ResourceManager.GetString("MessageBoxAlert_Cancel", resourceCulture);
            }
        }

        public static string MessageBoxAlert_Close {
            get {
                return ResourceManager.GetString("MessageBoxAlert_Close", resourceCulture);
            }
        }

        public static string MessageBoxAlert_Logout {
            get {
                return ResourceManager.GetString("MessageBoxAlert_Logout", resourceCulture);
            }
        }

        public static string MessageBoxAlert_TryAgain {
            get {
                return ResourceManager.GetString("MessageBoxAlert_TryAgain", resourceCulture);
            }
        }

        /// <summary>
        /// Fetched on each read against resourceCulture; no value is cached in this class.
        /// </summary>
        public static string One_More_Step_Finish_Updating {
            get {
                return ResourceManager.GetString("One_More_Step_Finish_Updating", resourceCulture);
            }
        }

        public static string ProductUpdateUtility_Error_CouldNotStartCheckForUpdates {
            get {
                return ResourceManager.GetString("ProductUpdateUtility_Error_CouldNotStartCheckForUpdates", resourceCulture);
            }
        }

        /// <summary>
        /// Body and title of the read-only notice are separate lookups and may resolve from
        /// different cultures when one is untranslated.
        /// </summary>
        public static string ReadonlyFileInLibraryBrowser_MsgBox_Body {
            get {
                return ResourceManager.GetString("ReadonlyFileInLibraryBrowser_MsgBox_Body", resourceCulture);
            }
        }

        public static string ReadonlyFileInLibraryBrowser_MsgBox_Title {
            get {
                return ResourceManager.GetString("ReadonlyFileInLibraryBrowser_MsgBox_Title", resourceCulture);
            }
        }

        /// <summary>
        /// The message and title below are independent keys, resolved each time they are read.
        /// </summary>
        public static string Rollback_AlreadyRolledBack_Msg {
            get {
                return ResourceManager.GetString("Rollback_AlreadyRolledBack_Msg", resourceCulture);
            }
        }

        public static string Rollback_AlreadyRolledBack_Title {
            get {
                return ResourceManager.GetString("Rollback_AlreadyRolledBack_Title", resourceCulture);
            }
        }

        /// <summary>
        /// Only the numbered forms 2 and 3 of this message exist here; the getter names must match
        /// the resource keys exactly.
        /// </summary>
        public static string ServerUpdateRequiredMessage2 {
            get {
                return ResourceManager.GetString("ServerUpdateRequiredMessage2", resourceCulture);
            }
        }

        public static string ServerUpdateRequiredMessage3 {
            get {
                return ResourceManager.GetString("ServerUpdateRequiredMessage3", resourceCulture);
            }
        }

        public static string ServerUpdateRequiredTitle {
            get {
                return ResourceManager.GetString("ServerUpdateRequiredTitle", resourceCulture);
            }
        }

        public static string SignOut_Users_And_Upgrade {
            get {
                return ResourceManager.GetString("SignOut_Users_And_Upgrade", resourceCulture);
            }
        }

        /// <summary>
        /// Any punctuation comes from the resource text itself; the getter adds nothing, so a
        /// culture can place or leave it out.
        /// </summary>
        public static string Success_With_Exclamation_Mark {
            get {
                return ResourceManager.GetString("Success_With_Exclamation_Mark", resourceCulture);
            }
        }

        /// <summary>
        /// Heading and body text of the upgrade prompt are two keys read separately.
        /// </summary>
        public static string Upgrade_Company_File {
            get {
                return ResourceManager.GetString("Upgrade_Company_File", resourceCulture);
            }
        }

        public static string Upgrade_Company_File_Text {
            get {
                return ResourceManager.GetString("Upgrade_Company_File_Text", resourceCulture);
            }
        }

        public static string UserLogin_CannotOpenCompanyFile_Title {
            get {
                return ResourceManager.GetString("UserLogin_CannotOpenCompanyFile_Title", resourceCulture);
            }
        }

        /// <summary>
        /// Footer and title of the same notice come from separate entries and are combined, if at
        /// all, by the caller.
        /// </summary>
        public static string UserLogin_OfflineCliBlockedFooter {
            get {
                return ResourceManager.GetString("UserLogin_OfflineCliBlockedFooter", resourceCulture);
            }
        }

        public static string UserLogin_OfflineCliBlockedTitle {
            get {
                return ResourceManager.GetString("UserLogin_OfflineCliBlockedTitle", resourceCulture);
            }
        }

        /// <summary>
        /// Description and title are independent lookups against the shared culture.
        /// </summary>
        public static string UserLogin_RestrictedRole_Description {
            get {
                return ResourceManager.GetString("UserLogin_RestrictedRole_Description", resourceCulture);
            }
        }

        public static string UserLogin_RestrictedRole_Title {
            get {
                return ResourceManager.GetString("UserLogin_RestrictedRole_Title", resourceCulture);
            }
        }

        /// <summary>
        /// Message and title of the sign-out notice are read on demand; neither is stored here.
        /// </summary>
        public static string UserSwitchSignOutNotification_Message {
            get {
                return ResourceManager.GetString("UserSwitchSignOutNotification_Message", resourceCulture);
            }
        }

        public static string UserSwitchSignOutNotification_Title {
            get {
                return ResourceManager.GetString("UserSwitchSignOutNotification_Title", resourceCulture);
            }
        }

        public static string Users_Locked_Out {
            get {
                return ResourceManager.GetString("Users_Locked_Out", resourceCulture);
            }
        }

        /// <summary>
        /// The last entry behaves like every other getter: it returns null if the key is found in
        /// no culture up the fallback chain.
        /// </summary>
        public static string Welcome_CompanyFile_NotFound {
            get {
                return ResourceManager.GetString("Welcome_CompanyFile_NotFound", resourceCulture);
            }
        }
    }
}
