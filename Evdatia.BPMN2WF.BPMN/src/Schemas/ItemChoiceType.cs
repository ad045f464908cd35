namespace Evdatia.BPMN2WF.BPMN.Schemas
{
    #region using

    using System;
    using System.Xml.Serialization;

    #endregion

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL", IncludeInSchema = false)]
    public enum ItemChoiceType
    {
        /// <remarks/>
        timeCycle,

        /// <remarks/>
        timeDate,

        /// <remarks/>
        timeDuration,
    }
}
