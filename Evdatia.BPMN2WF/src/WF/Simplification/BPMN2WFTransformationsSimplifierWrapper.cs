/*
 * Registry decorator that wraps each transformation from the inner registry in
 * BPMN2WFTransformationSimplifier. The factory adds this layer only when simplification is
 * requested.
 */
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Transformation;
using Evdatia.BPMN2WF.Transformation.BPMN2TransformerMappings.Additions;

namespace Evdatia.BPMN2WF.WF.Simplification
{

public class BPMN2WFTransformationsSimplifierWrapper : BPMN2WFTransformationsDelegateBaseImpl
{
    public BPMN2WFTransformationsSimplifierWrapper(IBPMN2WFTransformations @delegate) : base(@delegate)
    {
    }

    public override IBPMN2WFTransformation Get(BPMNFlowNode flowNode)
    {
        return new BPMN2WFTransformationSimplifier(Delegate.Get(flowNode));
    }
}

}
