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
    public class SelectPrinterView {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SelectPrinterView() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilis e par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CALRITRA.Compagnons.VALMETOR.Localization.SelectPrinterView", typeof(SelectPrinterView).Assembly);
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
        
        public static string Copies_CollateCheckBox {
            get {
                return ResourceManager.GetString("Copies_CollateCheckBox", resourceCulture);
            }
        }
        
        public static string Copies_GroupHeader {
            get {
                return ResourceManager.GetString("Copies_GroupHeader", resourceCulture);
            }
        }
        
        public static string Copies_NumberLabel {
            get {
                return ResourceManager.GetString("Copies_NumberLabel", resourceCulture);
            }
        }
        
        public static string Orientation_GroupHeader {
            get {
                return ResourceManager.GetString("Orientation_GroupHeader", resourceCulture);
            }
        }
        
        public static string Orientation_LandscapeRadioButton {
            get {
                return ResourceManager.GetString("Orientation_LandscapeRadioButton", resourceCulture);
            }
        }
        
        public static string Orientation_PortraitRadioButton {
            get {
                return ResourceManager.GetString("Orientation_PortraitRadioButton", resourceCulture);
            }
        }
        
        public static string PageRange_AllRadioButton {
            get {
                return ResourceManager.GetString("PageRange_AllRadioButton", resourceCulture);
            }
        }
        
        public static string PageRange_GroupHeader {
            get {
                return ResourceManager.GetString("PageRange_GroupHeader", resourceCulture);
            }
        }
        
        public static string PageRange_PagesDescription {
            get {
                return ResourceManager.GetString("PageRange_PagesDescription", resourceCulture);
            }
        }
        
        public static string PageRange_PagesRadioButton {
            get {
                return ResourceManager.GetString("PageRange_PagesRadioButton", resourceCulture);
            }
        }
        
        public static string Printer_AutomaticActualPrintingCheckBox {
            get {
                return ResourceManager.GetString("Printer_AutomaticActualPrintingCheckBox", resourceCulture);
            }
        }
        
        public static string Printer_GroupHeader {
            get {
                return ResourceManager.GetString("Printer_GroupHeader", resourceCulture);
            }
        }
        
        public static string Printer_PropertiesButton {
            get {
                return ResourceManager.GetString("Printer_PropertiesButton", resourceCulture);
            }
        }
        
        public static string Window_Title {
            get {
                return ResourceManager.GetString("Window_Title", resourceCulture);
            }
        }
    }
}
