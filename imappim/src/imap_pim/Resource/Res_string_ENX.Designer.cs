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
    internal class Res_string_ENX {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Res_string_ENX() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("imap_pim.Resource.Res_string_ENX", typeof(Res_string_ENX).Assembly);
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
        ///   Recherche une chaîne localisée semblable à Use SSL:.
        /// </summary>
        internal static string formChBxUseSSLCaption {
            get {
                return ResourceManager.GetString("formChBxUseSSLCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Email:.
        /// </summary>
        internal static string formEmailCaption {
            get {
                return ResourceManager.GetString("formEmailCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Folder name:.
        /// </summary>
        internal static string formFolderNameCaption {
            get {
                return ResourceManager.GetString("formFolderNameCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à IMAP server:.
        /// </summary>
        internal static string formInMailServerCaption {
            get {
                return ResourceManager.GetString("formInMailServerCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Login:.
        /// </summary>
        internal static string formLoginCaption {
            get {
                return ResourceManager.GetString("formLoginCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pass:.
        /// </summary>
        internal static string formPasswordCaption {
            get {
                return ResourceManager.GetString("formPasswordCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Port:.
        /// </summary>
        internal static string formPortNumberCaption {
            get {
                return ResourceManager.GetString("formPortNumberCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sorry, your credentials are incorrect and you will be unable to send or receive mail unless you correct them. Or the mail server don&apos;t supports such a type of authentication!.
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
        ///   Recherche une chaîne localisée semblable à Input Error!!!.
        /// </summary>
        internal static string MsgBoxCaptionInputError {
            get {
                return ResourceManager.GetString("MsgBoxCaptionInputError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Warning!!!.
        /// </summary>
        internal static string MsgBoxCaptionWarning {
            get {
                return ResourceManager.GetString("MsgBoxCaptionWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à An error occurred while reading the mail box. Please case red this message to support.
        /// </summary>
        internal static string MsgBoxConnectErrorTxt {
            get {
                return ResourceManager.GetString("MsgBoxConnectErrorTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The specified folder does not exist on the server!.
        /// </summary>
        internal static string MsgBoxDoesNotExistTxt {
            get {
                return ResourceManager.GetString("MsgBoxDoesNotExistTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The email and password do not match!.
        /// </summary>
        internal static string MsgBoxEmailPWDIncorrectTxt {
            get {
                return ResourceManager.GetString("MsgBoxEmailPWDIncorrectTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The specified outbox folder does not exist on the server!.
        /// </summary>
        internal static string MsgBoxFolderSentMailDoNotExist {
            get {
                return ResourceManager.GetString("MsgBoxFolderSentMailDoNotExist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The specified outbox folder is empty!.
        /// </summary>
        internal static string MsgBoxFolderSentMailIsEmty {
            get {
                return ResourceManager.GetString("MsgBoxFolderSentMailIsEmty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The specified folder &quot;{0}&quot; does not exist on the server!.
        /// </summary>
        internal static string MsgBoxFolderTxt {
            get {
                return ResourceManager.GetString("MsgBoxFolderTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Please specify the IMAP server address!.
        /// </summary>
        internal static string MsgBoxInputIMAPServerTxt {
            get {
                return ResourceManager.GetString("MsgBoxInputIMAPServerTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Please specify a login!.
        /// </summary>
        internal static string MsgBoxInputLoginTxt {
            get {
                return ResourceManager.GetString("MsgBoxInputLoginTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Please enter a password to access your mail box!.
        /// </summary>
        internal static string MsgBoxInputPasswordTxt {
            get {
                return ResourceManager.GetString("MsgBoxInputPasswordTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Please specify the port number!.
        /// </summary>
        internal static string MsgBoxInputPortNumberTxt {
            get {
                return ResourceManager.GetString("MsgBoxInputPortNumberTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Please, enter the name of the folder used to send mail!.
        /// </summary>
        internal static string MsgBoxInputSentFolderNameTxt {
            get {
                return ResourceManager.GetString("MsgBoxInputSentFolderNameTxt", resourceCulture);
            }
        }
    }
}
