namespace Evdatia.BPMN2WF.BPMN.Schemas
{
    #region using

    using System;
    using System.Xml.Serialization;

    #endregion

    /// <remarks/>
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    public enum tItemKind
    {
        /// <remarks/>
        Information,

        /// <remarks/>
        Physical,
    }
}
