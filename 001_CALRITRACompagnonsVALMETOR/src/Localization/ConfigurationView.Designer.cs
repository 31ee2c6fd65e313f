namespace CALRITRA.Compagnons.VALMETOR.Localization {
    /// <summary>
    ///   Une classe de ressource fortement typée, conçue pour la recherche des chaînes localisées, etc.
    /// </summary>
    // Cette classe a été générée via un outil, telle que StronglyTypedResourceBuilder
    // de classe via un outil comme ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis exécutez ResGen
    // avec l'option /str ou recréez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ConfigurationView {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ConfigurationView() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CALRITRA.Compagnons.VALMETOR.Localization.ConfigurationView", typeof(ConfigurationView).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources utilisant cette classe de ressource fortement typée.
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
        
        public static string ActualPrinting_AlwaysRadioButton {
            get {
                return ResourceManager.GetString("ActualPrinting_AlwaysRadioButton", resourceCulture);
            }
        }
        
        public static string ActualPrinting_AutomaticPrinterLabel {
            get {
                return ResourceManager.GetString("ActualPrinting_AutomaticPrinterLabel", resourceCulture);
            }
        }
        
        public static string ActualPrinting_GroupHeader {
            get {
                return ResourceManager.GetString("ActualPrinting_GroupHeader", resourceCulture);
            }
        }
        
        public static string ActualPrinting_LocalCheckBox {
            get {
                return ResourceManager.GetString("ActualPrinting_LocalCheckBox", resourceCulture);
            }
        }
        
        public static string ActualPrinting_NeverRadioButton {
            get {
                return ResourceManager.GetString("ActualPrinting_NeverRadioButton", resourceCulture);
            }
        }
        
        public static string ActualPrinting_NoPrintingPerformedRadioButton {
            get {
                return ResourceManager.GetString("ActualPrinting_NoPrintingPerformedRadioButton", resourceCulture);
            }
        }
        
        public static string ActualPrinting_NoProcedurePerformedRadioButton {
            get {
                return ResourceManager.GetString("ActualPrinting_NoProcedurePerformedRadioButton", resourceCulture);
            }
        }
        
        public static string ApplicationLog_GroupHeader {
            get {
                return ResourceManager.GetString("ApplicationLog_GroupHeader", resourceCulture);
            }
        }
        
        public static string ApplicationLog_MaxDaysLabel {
            get {
                return ResourceManager.GetString("ApplicationLog_MaxDaysLabel", resourceCulture);
            }
        }
        
        public static string Error_AccountShouldBeVerified {
            get {
                return ResourceManager.GetString("Error_AccountShouldBeVerified", resourceCulture);
            }
        }
        
        public static string Error_AccountVerificationFailed {
            get {
                return ResourceManager.GetString("Error_AccountVerificationFailed", resourceCulture);
            }
        }
        
        public static string Error_HostServerInvalid {
            get {
                return ResourceManager.GetString("Error_HostServerInvalid", resourceCulture);
            }
        }
        
        public static string Error_MailevaDirectoryUndefined {
            get {
                return ResourceManager.GetString("Error_MailevaDirectoryUndefined", resourceCulture);
            }
        }
        
        public static string Error_MailevaFTPServerShouldBeVerified {
            get {
                return ResourceManager.GetString("Error_MailevaFTPServerShouldBeVerified", resourceCulture);
            }
        }
        
        public static string Error_MailevaFTPServerVerificationFailed {
            get {
                return ResourceManager.GetString("Error_MailevaFTPServerVerificationFailed", resourceCulture);
            }
        }
        
        public static string Error_MailevaPasswordNotVerified {
            get {
                return ResourceManager.GetString("Error_MailevaPasswordNotVerified", resourceCulture);
            }
        }
        
        public static string Error_MailevaSenderAddress {
            get {
                return ResourceManager.GetString("Error_MailevaSenderAddress", resourceCulture);
            }
        }
        
        public static string Error_ServerServiceShouldBeVerified {
            get {
                return ResourceManager.GetString("Error_ServerServiceShouldBeVerified", resourceCulture);
            }
        }
        
        public static string Error_ServerServiceVerificationFailed {
            get {
                return ResourceManager.GetString("Error_ServerServiceVerificationFailed", resourceCulture);
            }
        }
        
        public static string Error_URIServerServiceInvalid {
            get {
                return ResourceManager.GetString("Error_URIServerServiceInvalid", resourceCulture);
            }
        }
        
        public static string Maileva_ChooseDirectoryButton {
            get {
                return ResourceManager.GetString("Maileva_ChooseDirectoryButton", resourceCulture);
            }
        }
        
        public static string Maileva_DirectoryLabel {
            get {
                return ResourceManager.GetString("Maileva_DirectoryLabel", resourceCulture);
            }
        }
        
        public static string Maileva_GroupHeader {
            get {
                return ResourceManager.GetString("Maileva_GroupHeader", resourceCulture);
            }
        }
        
        public static string Maileva_Password2Label {
            get {
                return ResourceManager.GetString("Maileva_Password2Label", resourceCulture);
            }
        }
        
        public static string Maileva_PasswordLabel {
            get {
                return ResourceManager.GetString("Maileva_PasswordLabel", resourceCulture);
            }
        }
        
        public static string Maileva_SenderAddressLabel {
            get {
                return ResourceManager.GetString("Maileva_SenderAddressLabel", resourceCulture);
            }
        }
        
        public static string Maileva_SenderCountryCodeLabel {
            get {
                return ResourceManager.GetString("Maileva_SenderCountryCodeLabel", resourceCulture);
            }
        }
        
        public static string Maileva_SenderCountryLabel {
            get {
                return ResourceManager.GetString("Maileva_SenderCountryLabel", resourceCulture);
            }
        }
        
        public static string Maileva_UserLabel {
            get {
                return ResourceManager.GetString("Maileva_UserLabel", resourceCulture);
            }
        }
        
        public static string MailevaFTPServer_AddressLabel {
            get {
                return ResourceManager.GetString("MailevaFTPServer_AddressLabel", resourceCulture);
            }
        }
        
        public static string MailevaFTPServer_ExplicitTlsCheckBox {
            get {
                return ResourceManager.GetString("MailevaFTPServer_ExplicitTlsCheckBox", resourceCulture);
            }
        }
        
        public static string MailevaFTPServer_GroupHeader {
            get {
                return ResourceManager.GetString("MailevaFTPServer_GroupHeader", resourceCulture);
            }
        }
        
        public static string MailevaFTPServer_PassiveModeCheckBox {
            get {
                return ResourceManager.GetString("MailevaFTPServer_PassiveModeCheckBox", resourceCulture);
            }
        }
        
        public static string MailevaFTPServer_PasswordLabel {
            get {
                return ResourceManager.GetString("MailevaFTPServer_PasswordLabel", resourceCulture);
            }
        }
        
        public static string MailevaFTPServer_PortLabel {
            get {
                return ResourceManager.GetString("MailevaFTPServer_PortLabel", resourceCulture);
            }
        }
        
        public static string MailevaFTPServer_ProxyAddressLabel {
            get {
                return ResourceManager.GetString("MailevaFTPServer_ProxyAddressLabel", resourceCulture);
            }
        }
        
        public static string MailevaFTPServer_ProxyPasswordLabel {
            get {
                return ResourceManager.GetString("MailevaFTPServer_ProxyPasswordLabel", resourceCulture);
            }
        }
        
        public static string MailevaFTPServer_ProxyPortLabel {
            get {
                return ResourceManager.GetString("MailevaFTPServer_ProxyPortLabel", resourceCulture);
            }
        }
        
        public static string MailevaFTPServer_ProxyUserLabel {
            get {
                return ResourceManager.GetString("MailevaFTPServer_ProxyUserLabel", resourceCulture);
            }
        }
        
        public static string MailevaFTPServer_TestButton {
            get {
                return ResourceManager.GetString("MailevaFTPServer_TestButton", resourceCulture);
            }
        }
        
        public static string MailevaFTPServer_TimeOutLabel {
            get {
                return ResourceManager.GetString("MailevaFTPServer_TimeOutLabel", resourceCulture);
            }
        }
        
        public static string MailevaFTPServer_UserLabel {
            get {
                return ResourceManager.GetString("MailevaFTPServer_UserLabel", resourceCulture);
            }
        }
        
        public static string Notification_PrintingProcessedCheckBox {
            get {
                return ResourceManager.GetString("Notification_PrintingProcessedCheckBox", resourceCulture);
            }
        }
        
        public static string Procedures_ActiveColumnHeader {
            get {
                return ResourceManager.GetString("Procedures_ActiveColumnHeader", resourceCulture);
            }
        }
        
        public static string Procedures_GroupHeader {
            get {
                return ResourceManager.GetString("Procedures_GroupHeader", resourceCulture);
            }
        }
        
        public static string Procedures_LoadedAtLabel {
            get {
                return ResourceManager.GetString("Procedures_LoadedAtLabel", resourceCulture);
            }
        }
        
        public static string Procedures_NameColumnHeader {
            get {
                return ResourceManager.GetString("Procedures_NameColumnHeader", resourceCulture);
            }
        }
        
        public static string Progress_ApplyingConfiguration {
            get {
                return ResourceManager.GetString("Progress_ApplyingConfiguration", resourceCulture);
            }
        }
        
        public static string Progress_SavingConfiguration {
            get {
                return ResourceManager.GetString("Progress_SavingConfiguration", resourceCulture);
            }
        }
        
        public static string Progress_TestingServerService {
            get {
                return ResourceManager.GetString("Progress_TestingServerService", resourceCulture);
            }
        }
        
        public static string SecurityContext_AccountLabel {
            get {
                return ResourceManager.GetString("SecurityContext_AccountLabel", resourceCulture);
            }
        }
        
        public static string SecurityContext_GroupHeader {
            get {
                return ResourceManager.GetString("SecurityContext_GroupHeader", resourceCulture);
            }
        }
        
        public static string SecurityContext_LocalCheckBox {
            get {
                return ResourceManager.GetString("SecurityContext_LocalCheckBox", resourceCulture);
            }
        }
        
        public static string SecurityContext_PasswordLabel {
            get {
                return ResourceManager.GetString("SecurityContext_PasswordLabel", resourceCulture);
            }
        }
        
        public static string SecurityContext_SearchButton {
            get {
                return ResourceManager.GetString("SecurityContext_SearchButton", resourceCulture);
            }
        }
        
        public static string SecurityContext_TestButton {
            get {
                return ResourceManager.GetString("SecurityContext_TestButton", resourceCulture);
            }
        }
        
        public static string ServerService_GroupHeader {
            get {
                return ResourceManager.GetString("ServerService_GroupHeader", resourceCulture);
            }
        }
        
        public static string ServerService_HostLabel {
            get {
                return ResourceManager.GetString("ServerService_HostLabel", resourceCulture);
            }
        }
        
        public static string ServerService_TestButton {
            get {
                return ResourceManager.GetString("ServerService_TestButton", resourceCulture);
            }
        }
        
        public static string ServerService_UriLabel {
            get {
                return ResourceManager.GetString("ServerService_UriLabel", resourceCulture);
            }
        }
        
        public static string ShowPasswords_CheckBox {
            get {
                return ResourceManager.GetString("ShowPasswords_CheckBox", resourceCulture);
            }
        }
        
        public static string Window_Title {
            get {
                return ResourceManager.GetString("Window_Title", resourceCulture);
            }
        }
    }
}
