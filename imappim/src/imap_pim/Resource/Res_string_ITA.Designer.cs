namespace imap_pim.Resource {
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Res_string_ITA {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Res_string_ITA() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("imap_pim.Resource.Res_string_ITA", typeof(Res_string_ITA).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cancel.
        /// </summary>
        internal static string formBtnCancelCaption {
            get {
                return ResourceManager.GetString("formBtnCancelCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à OK.
        /// </summary>
        internal static string formBtnOKCaption {
            get {
                return ResourceManager.GetString("formBtnOKCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Config.
        /// </summary>
        internal static string formCaption {
            get {
                return ResourceManager.GetString("formCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Utilizzare SSL:.
        /// </summary>
        internal static string formChBxUseSSLCaption {
            get {
                return ResourceManager.GetString("formChBxUseSSLCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à E-mail:.
        /// </summary>
        internal static string formEmailCaption {
            get {
                return ResourceManager.GetString("formEmailCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nome della cartella:.
        /// </summary>
        internal static string formFolderNameCaption {
            get {
                return ResourceManager.GetString("formFolderNameCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Server IMAP:.
        /// </summary>
        internal static string formInMailServerCaption {
            get {
                return ResourceManager.GetString("formInMailServerCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nome utente:.
        /// </summary>
        internal static string formLoginCaption {
            get {
                return ResourceManager.GetString("formLoginCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à pass:.
        /// </summary>
        internal static string formPasswordCaption {
            get {
                return ResourceManager.GetString("formPasswordCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Porta:.
        /// </summary>
        internal static string formPortNumberCaption {
            get {
                return ResourceManager.GetString("formPortNumberCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Scusa, le credenziali sono errate e non sarete in grado di inviare o ricevere la posta finché non risolverete il problema o il mail server non supporta che tipo di autenticazione!.
        /// </summary>
        internal static string MsgBoxCaptionAuthenticationError {
            get {
                return ResourceManager.GetString("MsgBoxCaptionAuthenticationError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Error.
        /// </summary>
        internal static string MsgBoxCaptionError {
            get {
                return ResourceManager.GetString("MsgBoxCaptionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Questo candice!!!.
        /// </summary>
        internal static string MsgBoxCaptionInputError {
            get {
                return ResourceManager.GetString("MsgBoxCaptionInputError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Attenzione!!!.
        /// </summary>
        internal static string MsgBoxCaptionWarning {
            get {
                return ResourceManager.GetString("MsgBoxCaptionWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Si è verificato un errore durante la lettura della casella di posta. Si prega di catturare questo messaggio e inviarlo all&apos;assistenza!.
        /// </summary>
        internal static string MsgBoxConnectErrorTxt {
            get {
                return ResourceManager.GetString("MsgBoxConnectErrorTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La cartella specificata non esiste nel server!.
        /// </summary>
        internal static string MsgBoxDoesNotExistTxt {
            get {
                return ResourceManager.GetString("MsgBoxDoesNotExistTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;email e la password non corrispondono!.
        /// </summary>
        internal static string MsgBoxEmailPWDIncorrectTxt {
            get {
                return ResourceManager.GetString("MsgBoxEmailPWDIncorrectTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La cartella email inviata non esiste nel server!.
        /// </summary>
        internal static string MsgBoxFolderSentMailDoNotExist {
            get {
                return ResourceManager.GetString("MsgBoxFolderSentMailDoNotExist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La cartella email inviata è vuota!.
        /// </summary>
        internal static string MsgBoxFolderSentMailIsEmty {
            get {
                return ResourceManager.GetString("MsgBoxFolderSentMailIsEmty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La cartella specificata &quot;{0}&quot; on esiste nel server!.
        /// </summary>
        internal static string MsgBoxFolderTxt {
            get {
                return ResourceManager.GetString("MsgBoxFolderTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Si prega di specificare l&apos;indirizzo del server IMPA!.
        /// </summary>
        internal static string MsgBoxInputIMAPServerTxt {
            get {
                return ResourceManager.GetString("MsgBoxInputIMAPServerTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Si prega di specificare uno username!.
        /// </summary>
        internal static string MsgBoxInputLoginTxt {
            get {
                return ResourceManager.GetString("MsgBoxInputLoginTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Si prega di immettere una password per accedere al vostro account email!.
        /// </summary>
        internal static string MsgBoxInputPasswordTxt {
            get {
                return ResourceManager.GetString("MsgBoxInputPasswordTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Si prega di specificare il numero della porta!.
        /// </summary>
        internal static string MsgBoxInputPortNumberTxt {
            get {
                return ResourceManager.GetString("MsgBoxInputPortNumberTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Si prega di specificare il nome della cartella utilizzata per l&apos;invio della posta!.
        /// </summary>
        internal static string MsgBoxInputSentFolderNameTxt {
            get {
                return ResourceManager.GetString("MsgBoxInputSentFolderNameTxt", resourceCulture);
            }
        }
    }
}
