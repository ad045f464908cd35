namespace Evdatia.BPMN2WF.BPMN.Schemas
{
    #region using

    using System;
    using System.Xml.Serialization;

    #endregion

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/DI")]
    public enum ParticipantBandKind
    {
        /// <remarks/>
        top_initiating,

        /// <remarks/>
        middle_initiating,

        /// <remarks/>
        bottom_initiating,

        /// <remarks/>
        top_non_initiating,

        /// <remarks/>
        middle_non_initiating,

        /// <remarks/>
        bottom_non_initiating,
    }
}
