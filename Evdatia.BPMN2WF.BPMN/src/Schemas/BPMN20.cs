namespace Evdatia.BPMN2WF.BPMN.Schemas
{
    #region using

    using System;
    using System.Xml;
    using System.Xml.Serialization;

    #endregion

    // The BPMN 2.0 schema classes (MODEL, DI, DC and DD namespaces) in the form xsd.exe gives
    // them, with the members this library reads.

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    [XmlRootAttribute("definitions", Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL", IsNullable = false)]
    public class tDefinitions
    {
        /// <remarks/>
        [XmlElementAttribute("process", typeof(tProcess))]
        public tRootElement[] Items { get; set; }

        /// <remarks/>
        [XmlElementAttribute("BPMNDiagram", Namespace = "http://www.omg.org/spec/BPMN/20100524/DI")]
        public BPMNDiagram[] BPMNDiagram { get; set; }

        /// <remarks/>
        [XmlAttributeAttribute(DataType = "ID")]
        public string id { get; set; }

        /// <remarks/>
        [XmlAttributeAttribute]
        public string name { get; set; }

        /// <remarks/>
        [XmlAttributeAttribute(DataType = "anyURI")]
        public string targetNamespace { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public abstract class tBaseElement
    {
        /// <remarks/>
        [XmlAttributeAttribute(DataType = "ID")]
        public string id { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public abstract class tRootElement : tBaseElement
    {
    }

    /// <remarks/>
    [XmlIncludeAttribute(typeof(tProcess))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public class tCallableElement : tRootElement
    {
        /// <remarks/>
        [XmlElementAttribute("ioSpecification")]
        public tInputOutputSpecification ioSpecification { get; set; }

        /// <remarks/>
        [XmlAttributeAttribute]
        public string name { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public class tProcess : tCallableElement
    {
        /// <remarks/>
        [XmlElementAttribute("adHocSubProcess", typeof(tAdHocSubProcess))]
        [XmlElementAttribute("boundaryEvent", typeof(tBoundaryEvent))]
        [XmlElementAttribute("businessRuleTask", typeof(tBusinessRuleTask))]
        [XmlElementAttribute("callActivity", typeof(tCallActivity))]
        [XmlElementAttribute("callChoreography", typeof(tCallChoreography))]
        [XmlElementAttribute("choreographyTask", typeof(tChoreographyTask))]
        [XmlElementAttribute("complexGateway", typeof(tComplexGateway))]
        [XmlElementAttribute("endEvent", typeof(tEndEvent))]
        [XmlElementAttribute("eventBasedGateway", typeof(tEventBasedGateway))]
        [XmlElementAttribute("exclusiveGateway", typeof(tExclusiveGateway))]
        [XmlElementAttribute("implicitThrowEvent", typeof(tImplicitThrowEvent))]
        [XmlElementAttribute("inclusiveGateway", typeof(tInclusiveGateway))]
        [XmlElementAttribute("intermediateCatchEvent", typeof(tIntermediateCatchEvent))]
        [XmlElementAttribute("intermediateThrowEvent", typeof(tIntermediateThrowEvent))]
        [XmlElementAttribute("manualTask", typeof(tManualTask))]
        [XmlElementAttribute("parallelGateway", typeof(tParallelGateway))]
        [XmlElementAttribute("receiveTask", typeof(tReceiveTask))]
        [XmlElementAttribute("scriptTask", typeof(tScriptTask))]
        [XmlElementAttribute("sendTask", typeof(tSendTask))]
        [XmlElementAttribute("sequenceFlow", typeof(tSequenceFlow))]
        [XmlElementAttribute("serviceTask", typeof(tServiceTask))]
        [XmlElementAttribute("startEvent", typeof(tStartEvent))]
        [XmlElementAttribute("subChoreography", typeof(tSubChoreography))]
        [XmlElementAttribute("subProcess", typeof(tSubProcess))]
        [XmlElementAttribute("task", typeof(tTask))]
        [XmlElementAttribute("transaction", typeof(tTransaction))]
        [XmlElementAttribute("userTask", typeof(tUserTask))]
        public tFlowElement[] Items { get; set; }

        /// <remarks/>
        [XmlAttributeAttribute]
        public bool isExecutable { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public abstract class tFlowElement : tBaseElement
    {
        /// <remarks/>
        [XmlAttributeAttribute]
        public string name { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public class tSequenceFlow : tFlowElement
    {
        /// <remarks/>
        [XmlElementAttribute("conditionExpression")]
        public tExpression conditionExpression { get; set; }

        /// <remarks/>
        [XmlAttributeAttribute(DataType = "IDREF")]
        public string sourceRef { get; set; }

        /// <remarks/>
        [XmlAttributeAttribute(DataType = "IDREF")]
        public string targetRef { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public abstract class tFlowNode : tFlowElement
    {
        /// <remarks/>
        [XmlElementAttribute("incoming")]
        public XmlQualifiedName[] incoming { get; set; }

        /// <remarks/>
        [XmlElementAttribute("outgoing")]
        public XmlQualifiedName[] outgoing { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public abstract class tActivity : tFlowNode
    {
        /// <remarks/>
        [XmlElementAttribute("ioSpecification")]
        public tInputOutputSpecification ioSpecification { get; set; }

        /// <remarks/>
        [XmlElementAttribute("dataInputAssociation")]
        public tDataInputAssociation[] dataInputAssociation { get; set; }

        /// <remarks/>
        [XmlElementAttribute("dataOutputAssociation")]
        public tDataOutputAssociation[] dataOutputAssociation { get; set; }

        /// <remarks/>
        [XmlAttributeAttribute(DataType = "IDREF")]
        public string @default { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public class tTask : tActivity
    {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public class tUserTask : tTask
    {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public class tServiceTask : tTask
    {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public class tSendTask : tTask
    {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public class tReceiveTask : tTask
    {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public class tScriptTask : tTask
    {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public class tManualTask : tTask
    {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public class tBusinessRuleTask : tTask
    {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public class tSubProcess : tActivity
    {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public class tTransaction : tSubProcess
    {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public class tAdHocSubProcess : tSubProcess
    {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public class tCallActivity : tActivity
    {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public abstract class tEvent : tFlowNode
    {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public abstract class tCatchEvent : tEvent
    {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public abstract class tThrowEvent : tEvent
    {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public class tStartEvent : tCatchEvent
    {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public class tIntermediateCatchEvent : tCatchEvent
    {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public class tBoundaryEvent : tCatchEvent
    {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public class tEndEvent : tThrowEvent
    {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public class tIntermediateThrowEvent : tThrowEvent
    {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public class tImplicitThrowEvent : tThrowEvent
    {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public class tGateway : tFlowNode
    {
        /// <remarks/>
        [XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(tGatewayDirection.Unspecified)]
        public tGatewayDirection gatewayDirection { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public class tExclusiveGateway : tGateway
    {
        /// <remarks/>
        [XmlAttributeAttribute(DataType = "IDREF")]
        public string @default { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public class tInclusiveGateway : tGateway
    {
        /// <remarks/>
        [XmlAttributeAttribute(DataType = "IDREF")]
        public string @default { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public class tComplexGateway : tGateway
    {
        /// <remarks/>
        [XmlAttributeAttribute(DataType = "IDREF")]
        public string @default { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public class tParallelGateway : tGateway
    {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public class tEventBasedGateway : tGateway
    {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public abstract class tChoreographyActivity : tFlowNode
    {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public class tChoreographyTask : tChoreographyActivity
    {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public class tSubChoreography : tChoreographyActivity
    {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public class tCallChoreography : tChoreographyActivity
    {
    }

    /// <remarks/>
    [XmlIncludeAttribute(typeof(tFormalExpression))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public class tExpression : tBaseElement
    {
        /// <remarks/>
        [XmlTextAttribute()]
        public string[] Text { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public class tFormalExpression : tExpression
    {
        /// <remarks/>
        [XmlAttributeAttribute(DataType = "anyURI")]
        public string language { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public class tInputOutputSpecification : tBaseElement
    {
        /// <remarks/>
        [XmlElementAttribute("dataInput")]
        public tDataInput[] dataInput { get; set; }

        /// <remarks/>
        [XmlElementAttribute("dataOutput")]
        public tDataOutput[] dataOutput { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public class tDataInput : tBaseElement
    {
        /// <remarks/>
        [XmlAttributeAttribute]
        public string name { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public class tDataOutput : tBaseElement
    {
        /// <remarks/>
        [XmlAttributeAttribute]
        public string name { get; set; }
    }

    /// <remarks/>
    [XmlIncludeAttribute(typeof(tDataInputAssociation))]
    [XmlIncludeAttribute(typeof(tDataOutputAssociation))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public class tDataAssociation : tBaseElement
    {
        /// <remarks/>
        [XmlElementAttribute("sourceRef", DataType = "IDREF")]
        public string[] sourceRef { get; set; }

        /// <remarks/>
        [XmlElementAttribute("targetRef", DataType = "IDREF")]
        public string targetRef { get; set; }

        /// <remarks/>
        [XmlElementAttribute("assignment")]
        public tAssignment[] assignment { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public class tDataInputAssociation : tDataAssociation
    {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public class tDataOutputAssociation : tDataAssociation
    {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public class tAssignment : tBaseElement
    {
        /// <remarks/>
        [XmlElementAttribute("from")]
        public tExpression from { get; set; }

        /// <remarks/>
        [XmlElementAttribute("to")]
        public tExpression to { get; set; }
    }

    /// <remarks/>
    [XmlIncludeAttribute(typeof(BPMNDiagram))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/DD/20100524/DI")]
    public abstract class Diagram
    {
        /// <remarks/>
        [XmlAttributeAttribute]
        public string name { get; set; }

        /// <remarks/>
        [XmlAttributeAttribute(DataType = "ID")]
        public string id { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/DI")]
    public class BPMNDiagram : Diagram
    {
        /// <remarks/>
        [XmlElementAttribute("BPMNPlane")]
        public BPMNPlane BPMNPlane { get; set; }
    }

    /// <remarks/>
    [XmlIncludeAttribute(typeof(BPMNShape))]
    [XmlIncludeAttribute(typeof(BPMNEdge))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/DD/20100524/DI")]
    public abstract class DiagramElement
    {
        /// <remarks/>
        [XmlAttributeAttribute(DataType = "ID")]
        public string id { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/DD/20100524/DI")]
    public abstract class Node : DiagramElement
    {
    }

    /// <remarks/>
    [XmlIncludeAttribute(typeof(BPMNPlane))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/DD/20100524/DI")]
    public abstract class Plane : Node
    {
        /// <remarks/>
        [XmlElementAttribute("BPMNEdge", typeof(BPMNEdge), Namespace = "http://www.omg.org/spec/BPMN/20100524/DI")]
        [XmlElementAttribute("BPMNShape", typeof(BPMNShape), Namespace = "http://www.omg.org/spec/BPMN/20100524/DI")]
        public DiagramElement[] DiagramElements { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/DI")]
    public class BPMNPlane : Plane
    {
        /// <remarks/>
        [XmlAttributeAttribute]
        public XmlQualifiedName bpmnElement { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/DD/20100524/DI")]
    public abstract class Shape : Node
    {
        /// <remarks/>
        [XmlElementAttribute("Bounds", Namespace = "http://www.omg.org/spec/DD/20100524/DC")]
        public Bounds Bounds { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/DD/20100524/DI")]
    public abstract class LabeledShape : Shape
    {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/DI")]
    public class BPMNShape : LabeledShape
    {
        /// <remarks/>
        [XmlAttributeAttribute]
        public XmlQualifiedName bpmnElement { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/DD/20100524/DI")]
    public abstract class Edge : DiagramElement
    {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/DD/20100524/DI")]
    public abstract class LabeledEdge : Edge
    {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/BPMN/20100524/DI")]
    public class BPMNEdge : LabeledEdge
    {
        /// <remarks/>
        [XmlAttributeAttribute]
        public XmlQualifiedName bpmnElement { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [Serializable()]
    [XmlTypeAttribute(Namespace = "http://www.omg.org/spec/DD/20100524/DC")]
    public class Bounds
    {
        /// <remarks/>
        [XmlAttributeAttribute]
        public double x { get; set; }

        /// <remarks/>
        [XmlAttributeAttribute]
        public double y { get; set; }

        /// <remarks/>
        [XmlAttributeAttribute]
        public double width { get; set; }

        /// <remarks/>
        [XmlAttributeAttribute]
        public double height { get; set; }
    }

}
