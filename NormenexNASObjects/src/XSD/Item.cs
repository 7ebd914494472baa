using System;

namespace Normenex.NAS.Objects.XSD
{
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    public enum contentsType
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("TEXT-GRAPHICS")]
        TEXTGRAPHICS,

        /// <remarks/>
        STEPS,

        /// <remarks/>
        ACTIONS,

        /// <remarks/>
        SCRIPT,

        DVC_SCRIPT,

        DVC_KEYS,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema = false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    public enum ItemsChoiceType1
    {
        /// <remarks/>
        RTF,
        /// <remarks/>
        TEXT,
        /// <remarks/>
        action,
        /// <remarks/>
        step,
        /// <remarks/>
        windows,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema = false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    public enum ItemsChoiceType
    {

        /// <remarks/>
        args,

        /// <remarks/>
        folder,

        /// <remarks/>
        path,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    public enum CommandsType
    {
        @global,
        application,
        window,
    }
}
