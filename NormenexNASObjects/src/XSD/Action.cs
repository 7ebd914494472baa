using System;

namespace Normenex.NAS.Objects.XSD
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum actionType {

        /// <remarks/>
        keydown,

        /// <remarks/>
        keyup,

        /// <remarks/>
        move,

        /// <remarks/>
        leftdown,

        /// <remarks/>
        leftup,

        /// <remarks/>
        leftdblclick,

        /// <remarks/>
        rightdown,

        /// <remarks/>
        rightup,

        /// <remarks/>
        rightdblclick,

        /// <remarks/>
        middown,

        /// <remarks/>
        midup,

        /// <remarks/>
        middblclick,

        /// <remarks/>
        focus,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum stepType {

        /// <remarks/>
        key,

        /// <remarks/>
        open,

        /// <remarks/>
        wait,

        /// <remarks/>
        text,

        /// <remarks/>
        sendkeys,

        /// <remarks/>
        mic,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum stepRun {

        /// <remarks/>
        normal,

        /// <remarks/>
        minimized,

        /// <remarks/>
        maximized,
    }
}
