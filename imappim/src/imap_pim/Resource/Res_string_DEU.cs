/*
 * Maps fixed key names to localized captions and message texts for the settings form and its
 * message boxes, read at run time from a resource set embedded in this assembly. Every text
 * property goes through the shared ResourceManager getter, which builds one manager on first use
 * and reuses it. Each property then asks that manager for its own key, using the shared culture
 * field. Setting Culture changes that field for all lookups at once, so it must be set before
 * reading texts meant to follow it; while it is null, the thread's current UI culture decides. No
 * text is stored here, so each read calls GetString again.
 */
namespace imap_pim.Resource {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл ресурсов .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Res_string_DEU {
        
        /// <summary>
        /// Null until ResourceManager is first read; after that, the same instance serves every
        /// lookup in the class.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Passed to every GetString call; its default null makes the manager use the calling
        /// thread's CurrentUICulture instead.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Every member is static, so no instance is needed to read any text.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Res_string_DEU() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, используемый этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // On the first read the field is null and one manager is built; later reads skip
                // this branch and return the cached one.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the embedded resource's full name in this assembly;
                    // otherwise lookups throw MissingManifestResourceException instead of
                    // returning text.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("imap_pim.Resource.Res_string_DEU", typeof(Res_string_DEU).Assembly);
                    // Stored only after construction, so the field goes straight from null to a
                    // usable manager.
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                // Null unless a caller has set a culture; null means lookups follow the thread's
                // UI culture.
                return resourceCulture;
            }
            set {
                // Takes effect on the next read of any text property, because each getter passes
                // this field; the cached manager is not rebuilt.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отмена.
        /// </summary>
        internal static string formBtnCancelCaption {
            get {
                // GetString searches the set for resourceCulture, then falls back through parent
                // cultures to the neutral set; a key found nowhere yields null, not an exception.
                return ResourceManager.GetString("formBtnCancelCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на OK.
        /// </summary>
        internal static string formBtnOKCaption {
            get {
                // The key string must match the resource entry's name exactly; changing it on only
                // one side makes this return null.
                return ResourceManager.GetString("formBtnOKCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Настройки.
        /// </summary>
        internal static string formCaption {
            get {
                // No caching of its own, so a Culture change shows up on the next read of the form
                // title.
                return ResourceManager.GetString("formCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на SL/TLS.
        /// </summary>
        internal static string formChBxUseSSLCaption {
            get {
                // If only this key is missing from an existing resource set, callers get null and
                // the checkbox shows no caption.
                return ResourceManager.GetString("formChBxUseSSLCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Аккаунт(Email):.
        /// </summary>
        internal static string formEmailCaption {
            get {
                // Same lookup pattern as the other captions; the text comes back exactly as
                // stored, with no trimming.
                return ResourceManager.GetString("formEmailCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Название папки:.
        /// </summary>
        internal static string formFolderNameCaption {
            get {
                // Caption for the folder-name field; it depends on resourceCulture like all the
                // others.
                return ResourceManager.GetString("formFolderNameCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на IMAP-сервер:.
        /// </summary>
        internal static string formInMailServerCaption {
            get {
                // Each read repeats the lookup, so setting these captions again after a Culture
                // change refreshes them.
                return ResourceManager.GetString("formInMailServerCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Логин:.
        /// </summary>
        internal static string formLoginCaption {
            get {
                // The key is case-sensitive by default in ResourceManager, so the casing must
                // match the resource entry.
                return ResourceManager.GetString("formLoginCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пароль:.
        /// </summary>
        internal static string formPasswordCaption {
            get {
                // Label caption only; no password value passes through this class.
                return ResourceManager.GetString("formPasswordCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Порт:.
        /// </summary>
        internal static string formPortNumberCaption {
            get {
                // Caption for the port field; validation text for it comes from
                // MsgBoxInputPortNumberTxt.
                return ResourceManager.GetString("formPortNumberCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка ввода.
        /// </summary>
        internal static string MsgBoxCaptionAuthenticationError {
            get {
                // Its key is separate from MsgBoxCaptionInputError, so the two captions can be
                // edited independently even when their texts coincide.
                return ResourceManager.GetString("MsgBoxCaptionAuthenticationError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка.
        /// </summary>
        internal static string MsgBoxCaptionError {
            get {
                // General caption used for error boxes; it is looked up like every other text.
                return ResourceManager.GetString("MsgBoxCaptionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка ввода.
        /// </summary>
        internal static string MsgBoxCaptionInputError {
            get {
                // Caption paired with the MsgBoxInput texts below for rejected field values.
                return ResourceManager.GetString("MsgBoxCaptionInputError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Предупреждение.
        /// </summary>
        internal static string MsgBoxCaptionWarning {
            get {
                // Warning caption; null if the key is absent, like every other text here.
                return ResourceManager.GetString("MsgBoxCaptionWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка соединения с: {0}
        ///Возможно отсутстует соединение с интернетом..
        /// </summary>
        internal static string MsgBoxConnectErrorTxt {
            get {
                // Returned unformatted; if the text holds a {0} slot, the caller must fill it with
                // String.Format, and formatting with no argument throws FormatException.
                return ResourceManager.GetString("MsgBoxConnectErrorTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Данная папка не существует.
        ///Повторите попытку авторизации, измените папку в настройках и проверьте соедишения с интернетом..
        /// </summary>
        internal static string MsgBoxDoesNotExistTxt {
            get {
                // The text may span several lines; line breaks stored in the resource are returned
                // as they are.
                return ResourceManager.GetString("MsgBoxDoesNotExistTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вы ввели неверный Email или пароль. Повторите ввод..
        /// </summary>
        internal static string MsgBoxEmailPWDIncorrectTxt {
            get {
                // Message for a failed sign-in; the getter does not distinguish which field was
                // wrong.
                return ResourceManager.GetString("MsgBoxEmailPWDIncorrectTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Папка отправленных сообщений не существует.
        ///Проверьте название и повторите ввод в полях настроек либо попробуйте авторизоваться заново..
        /// </summary>
        internal static string MsgBoxFolderSentMailDoNotExist {
            get {
                // Separate key from MsgBoxDoesNotExistTxt, so the message for the sent-mail folder
                // can differ from the one for a general folder.
                return ResourceManager.GetString("MsgBoxFolderSentMailDoNotExist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В данной папке нет сообшений.
        ///Введите корректное название имеющейся папки.
        /// </summary>
        internal static string MsgBoxFolderSentMailIsEmty {
            get {
                // The key spelling must stay as it is here, or this text is no longer found.
                return ResourceManager.GetString("MsgBoxFolderSentMailIsEmty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Укажите корректное название папки!.
        /// </summary>
        internal static string MsgBoxFolderTxt {
            get {
                // Input-check message for the folder field.
                return ResourceManager.GetString("MsgBoxFolderTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Укажите корректное название IMAP-сервера!.
        /// </summary>
        internal static string MsgBoxInputIMAPServerTxt {
            get {
                // Input-check message for the server field.
                return ResourceManager.GetString("MsgBoxInputIMAPServerTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Укажите корректный логин учетной записи!.
        /// </summary>
        internal static string MsgBoxInputLoginTxt {
            get {
                // Input-check message for the login field.
                return ResourceManager.GetString("MsgBoxInputLoginTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Укажите корректный пароль учетной записи!.
        /// </summary>
        internal static string MsgBoxInputPasswordTxt {
            get {
                // Input-check message for the password field.
                return ResourceManager.GetString("MsgBoxInputPasswordTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Укажите корректный порт сервера!.
        /// </summary>
        internal static string MsgBoxInputPortNumberTxt {
            get {
                // Input-check message for the port field.
                return ResourceManager.GetString("MsgBoxInputPortNumberTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Укажите корректное название папки для отправленных сообщений!.
        /// </summary>
        internal static string MsgBoxInputSentFolderNameTxt {
            get {
                // Input-check message for the sent-folder field; like every getter here, it reads
                // resourceCulture at call time.
                return ResourceManager.GetString("MsgBoxInputSentFolderNameTxt", resourceCulture);
            }
        }
    }
}
