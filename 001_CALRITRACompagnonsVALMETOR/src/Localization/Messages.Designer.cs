namespace CALRITRA.Compagnons.VALMETOR.Localization {
    /// <summary>
    ///   Une classe de ressource fortement typ e, con ue pour la recherche des cha nes localis es, etc.
    /// </summary>
    // Cette classe a t  g n r e via un outil, telle que StronglyTypedResourceBuilder
    // de classe via un outil comme ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis ex cutez ResGen
    // avec l'option /str ou recr ez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Messages {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Messages() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilis e par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CALRITRA.Compagnons.VALMETOR.Localization.Messages", typeof(Messages).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propri t  CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources utilisant cette classe de ressource fortement type e.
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
        
        public static string ApplicationLog_DocumentProcessed {
            get {
                return ResourceManager.GetString("ApplicationLog_DocumentProcessed", resourceCulture);
            }
        }
        
        public static string ApplicationLog_ProcedureCompleted {
            get {
                return ResourceManager.GetString("ApplicationLog_ProcedureCompleted", resourceCulture);
            }
        }
        
        public static string ArgumentException_InvalidType {
            get {
                return ResourceManager.GetString("ArgumentException_InvalidType", resourceCulture);
            }
        }
        
        public static string ArgumentException_IsNull {
            get {
                return ResourceManager.GetString("ArgumentException_IsNull", resourceCulture);
            }
        }
        
        public static string ArgumentException_IsNullOrEmpty {
            get {
                return ResourceManager.GetString("ArgumentException_IsNullOrEmpty", resourceCulture);
            }
        }
        
        public static string Button_Abandon {
            get {
                return ResourceManager.GetString("Button_Abandon", resourceCulture);
            }
        }
        
        public static string Button_Cancel {
            get {
                return ResourceManager.GetString("Button_Cancel", resourceCulture);
            }
        }
        
        public static string Button_Validate {
            get {
                return ResourceManager.GetString("Button_Validate", resourceCulture);
            }
        }
        
        public static string ClientPrinter_InstallationAlreadyRunning {
            get {
                return ResourceManager.GetString("ClientPrinter_InstallationAlreadyRunning", resourceCulture);
            }
        }
        
        public static string ClientPrinter_InstallationCanceled {
            get {
                return ResourceManager.GetString("ClientPrinter_InstallationCanceled", resourceCulture);
            }
        }
        
        public static string Configuration_SaveInvalidOperationException {
            get {
                return ResourceManager.GetString("Configuration_SaveInvalidOperationException", resourceCulture);
            }
        }
        
        public static string Maileva_RequestAlreadySent {
            get {
                return ResourceManager.GetString("Maileva_RequestAlreadySent", resourceCulture);
            }
        }
        
        public static string Notification_PrintingProcessed_Title {
            get {
                return ResourceManager.GetString("Notification_PrintingProcessed_Title", resourceCulture);
            }
        }
        
        public static string PrintPrintingJob_CreateDCFailed {
            get {
                return ResourceManager.GetString("PrintPrintingJob_CreateDCFailed", resourceCulture);
            }
        }
        
        public static string PrintProcessing_ActionCompleted {
            get {
                return ResourceManager.GetString("PrintProcessing_ActionCompleted", resourceCulture);
            }
        }
        
        public static string PrintProcessing_ActionStarted {
            get {
                return ResourceManager.GetString("PrintProcessing_ActionStarted", resourceCulture);
            }
        }
        
        public static string PrintProcessing_DocumentProcessed {
            get {
                return ResourceManager.GetString("PrintProcessing_DocumentProcessed", resourceCulture);
            }
        }
        
        public static string PrintProcessing_GetConfiguration {
            get {
                return ResourceManager.GetString("PrintProcessing_GetConfiguration", resourceCulture);
            }
        }
        
        public static string PrintProcessing_NewDocument {
            get {
                return ResourceManager.GetString("PrintProcessing_NewDocument", resourceCulture);
            }
        }
        
        public static string PrintProcessing_NewPrinting {
            get {
                return ResourceManager.GetString("PrintProcessing_NewPrinting", resourceCulture);
            }
        }
        
        public static string PrintProcessing_NoResponseExpected {
            get {
                return ResourceManager.GetString("PrintProcessing_NoResponseExpected", resourceCulture);
            }
        }
        
        public static string PrintProcessing_OpenPrintintJob {
            get {
                return ResourceManager.GetString("PrintProcessing_OpenPrintintJob", resourceCulture);
            }
        }
        
        public static string PrintProcessing_PrintingProcessed {
            get {
                return ResourceManager.GetString("PrintProcessing_PrintingProcessed", resourceCulture);
            }
        }
        
        public static string PrintProcessing_ProcedureCompleted {
            get {
                return ResourceManager.GetString("PrintProcessing_ProcedureCompleted", resourceCulture);
            }
        }
        
        public static string PrintProcessing_ProcedureStarted {
            get {
                return ResourceManager.GetString("PrintProcessing_ProcedureStarted", resourceCulture);
            }
        }
        
        public static string PrintProcessing_UserNotAuthorized {
            get {
                return ResourceManager.GetString("PrintProcessing_UserNotAuthorized", resourceCulture);
            }
        }
        
        public static string Progress_PleaseWait {
            get {
                return ResourceManager.GetString("Progress_PleaseWait", resourceCulture);
            }
        }
        
        public static string SelectProcedures_CheckAllButton {
            get {
                return ResourceManager.GetString("SelectProcedures_CheckAllButton", resourceCulture);
            }
        }
        
        public static string SelectProcedures_ProcedureColumnHeader {
            get {
                return ResourceManager.GetString("SelectProcedures_ProcedureColumnHeader", resourceCulture);
            }
        }
        
        public static string SelectProcedures_UncheckAllButton {
            get {
                return ResourceManager.GetString("SelectProcedures_UncheckAllButton", resourceCulture);
            }
        }
        
        public static string SelectProcedures_WindowTitle {
            get {
                return ResourceManager.GetString("SelectProcedures_WindowTitle", resourceCulture);
            }
        }
        
        public static string Shell_ApplicationLogMenuItem {
            get {
                return ResourceManager.GetString("Shell_ApplicationLogMenuItem", resourceCulture);
            }
        }
        
        public static string Shell_ConfigurationMenuItem {
            get {
                return ResourceManager.GetString("Shell_ConfigurationMenuItem", resourceCulture);
            }
        }
        
        public static string Shell_InitializingDatabase {
            get {
                return ResourceManager.GetString("Shell_InitializingDatabase", resourceCulture);
            }
        }
        
        public static string Shell_InitializingServices {
            get {
                return ResourceManager.GetString("Shell_InitializingServices", resourceCulture);
            }
        }
        
        public static string Shell_LoadingConfiguration {
            get {
                return ResourceManager.GetString("Shell_LoadingConfiguration", resourceCulture);
            }
        }
        
        public static string Shell_QuitMenuItem {
            get {
                return ResourceManager.GetString("Shell_QuitMenuItem", resourceCulture);
            }
        }
        
        public static string Update_ProxyAuthenticationRequired {
            get {
                return ResourceManager.GetString("Update_ProxyAuthenticationRequired", resourceCulture);
            }
        }
        
        public static string Update_ProxyServer {
            get {
                return ResourceManager.GetString("Update_ProxyServer", resourceCulture);
            }
        }
        
        public static string Update_ProxyWindowTitle {
            get {
                return ResourceManager.GetString("Update_ProxyWindowTitle", resourceCulture);
            }
        }
    }
}
