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
    public class ApplicationLogView {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ApplicationLogView() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CALRITRA.Compagnons.VALMETOR.Localization.ApplicationLogView", typeof(ApplicationLogView).Assembly);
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
        
        public static string Events_CaptionColumnHeader {
            get {
                return ResourceManager.GetString("Events_CaptionColumnHeader", resourceCulture);
            }
        }
        
        public static string Events_DocumentsColumnHeader {
            get {
                return ResourceManager.GetString("Events_DocumentsColumnHeader", resourceCulture);
            }
        }
        
        public static string Events_ErrorColumnHeader {
            get {
                return ResourceManager.GetString("Events_ErrorColumnHeader", resourceCulture);
            }
        }
        
        public static string Events_PrintingNameColumnHeader {
            get {
                return ResourceManager.GetString("Events_PrintingNameColumnHeader", resourceCulture);
            }
        }
        
        public static string Events_ProcedureNameColumnHeader {
            get {
                return ResourceManager.GetString("Events_ProcedureNameColumnHeader", resourceCulture);
            }
        }
        
        public static string Events_TimeColumnHeader {
            get {
                return ResourceManager.GetString("Events_TimeColumnHeader", resourceCulture);
            }
        }
        
        public static string Events_TypeColumnHeader {
            get {
                return ResourceManager.GetString("Events_TypeColumnHeader", resourceCulture);
            }
        }
        
        public static string Events_UserColumnHeader {
            get {
                return ResourceManager.GetString("Events_UserColumnHeader", resourceCulture);
            }
        }
        
        public static string EventsFrom_Label {
            get {
                return ResourceManager.GetString("EventsFrom_Label", resourceCulture);
            }
        }
        
        public static string EventsTo_Label {
            get {
                return ResourceManager.GetString("EventsTo_Label", resourceCulture);
            }
        }
        
        public static string Progress_QueryingEvents {
            get {
                return ResourceManager.GetString("Progress_QueryingEvents", resourceCulture);
            }
        }
        
        public static string Query_Button {
            get {
                return ResourceManager.GetString("Query_Button", resourceCulture);
            }
        }
        
        public static string Search_Label {
            get {
                return ResourceManager.GetString("Search_Label", resourceCulture);
            }
        }
        
        public static string Traces_DescriptionColumnHeader {
            get {
                return ResourceManager.GetString("Traces_DescriptionColumnHeader", resourceCulture);
            }
        }
        
        public static string Traces_GroupHeader {
            get {
                return ResourceManager.GetString("Traces_GroupHeader", resourceCulture);
            }
        }
        
        public static string Traces_TimeColumnHeader {
            get {
                return ResourceManager.GetString("Traces_TimeColumnHeader", resourceCulture);
            }
        }
        
        public static string Variables_GroupHeader {
            get {
                return ResourceManager.GetString("Variables_GroupHeader", resourceCulture);
            }
        }
        
        public static string Variables_NameColumnHeader {
            get {
                return ResourceManager.GetString("Variables_NameColumnHeader", resourceCulture);
            }
        }
        
        public static string Variables_ValueColumnHeader {
            get {
                return ResourceManager.GetString("Variables_ValueColumnHeader", resourceCulture);
            }
        }
        
        public static string Window_Title {
            get {
                return ResourceManager.GetString("Window_Title", resourceCulture);
            }
        }
    }
}
