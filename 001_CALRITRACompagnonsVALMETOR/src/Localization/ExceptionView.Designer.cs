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
    public class ExceptionView {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ExceptionView() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilis e par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CALRITRA.Compagnons.VALMETOR.Localization.ExceptionView", typeof(ExceptionView).Assembly);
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
        
        public static string Abandon_Description {
            get {
                return ResourceManager.GetString("Abandon_Description", resourceCulture);
            }
        }
        
        public static string Abandon_Label {
            get {
                return ResourceManager.GetString("Abandon_Label", resourceCulture);
            }
        }
        
        public static string Actions_DescriptionColumnHeader {
            get {
                return ResourceManager.GetString("Actions_DescriptionColumnHeader", resourceCulture);
            }
        }
        
        public static string Actions_GroupHeader {
            get {
                return ResourceManager.GetString("Actions_GroupHeader", resourceCulture);
            }
        }
        
        public static string Actions_StartedColumnHeader {
            get {
                return ResourceManager.GetString("Actions_StartedColumnHeader", resourceCulture);
            }
        }
        
        public static string Document_Label {
            get {
                return ResourceManager.GetString("Document_Label", resourceCulture);
            }
        }
        
        public static string Ignore_Description {
            get {
                return ResourceManager.GetString("Ignore_Description", resourceCulture);
            }
        }
        
        public static string Ignore_Label {
            get {
                return ResourceManager.GetString("Ignore_Label", resourceCulture);
            }
        }
        
        public static string MoreInformations_Label {
            get {
                return ResourceManager.GetString("MoreInformations_Label", resourceCulture);
            }
        }
        
        public static string Procedure_GroupHeader {
            get {
                return ResourceManager.GetString("Procedure_GroupHeader", resourceCulture);
            }
        }
        
        public static string Retry_Description {
            get {
                return ResourceManager.GetString("Retry_Description", resourceCulture);
            }
        }
        
        public static string Retry_Label {
            get {
                return ResourceManager.GetString("Retry_Label", resourceCulture);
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
    }
}
