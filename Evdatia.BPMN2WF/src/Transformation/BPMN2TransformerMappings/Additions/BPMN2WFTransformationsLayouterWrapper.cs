/*
 * Decorates another transformation set so that each transformation it returns is wrapped together
 * with the diagram's visuals.
 */
using System.Collections.Generic;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.Transformation.Transformers.Additions;

namespace Evdatia.BPMN2WF.Transformation.BPMN2TransformerMappings.Additions
{
/// <summary>
/// Every transformation handed out is wrapped in a layouter over the diagram's visuals.
/// </summary>
public class BPMN2WFTransformationsLayouterWrapper : BPMN2WFTransformationsDelegateBaseImpl
{
    /// <summary>
    /// This dictionary is passed by reference to every layouter created, so all of them share it.
    /// </summary>
    private readonly IDictionary<string, BPMNElementVisual> _bpmnElementVisuals;

    public BPMN2WFTransformationsLayouterWrapper(IBPMN2WFTransformations @delegate,
                                                 IDictionary<string, BPMNElementVisual> bpmnElementVisuals) : base(@delegate)
    {
        _bpmnElementVisuals = bpmnElementVisuals;
    }

    public override IBPMN2WFTransformation Get(BPMNFlowNode flowNode)
    {
        // Each call creates a new layouter around the delegate's transformation for this node.
        return new BPMN2WFTransformationLayouter(Delegate.Get(flowNode), _bpmnElementVisuals);
    }
}
}
