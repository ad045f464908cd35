/*
 * Decorates a transformation registry so that every transformation it returns is wrapped in a
 * BPMN2WFTransformationResultsCollector. A new wrapper is built on each Get, while the wrapped
 * registry still chooses the transformation.
 */
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.Transformation;
using Evdatia.BPMN2WF.Transformation.BPMN2TransformerMappings.Additions;

namespace Evdatia.BPMN2WF.WF.Simplification
{
public class BPMN2WFTransformationsResultsCollectorWrapper : BPMN2WFTransformationsDelegateBaseImpl
{
    public BPMN2WFTransformationsResultsCollectorWrapper(IBPMN2WFTransformations @delegate) : base(@delegate)
    {
    }

    /// <summary>
    /// Every transformation handed out records its result in the context.
    /// </summary>
    public override IBPMN2WFTransformation Get(BPMNFlowNode flowNode)
    {
        return new BPMN2WFTransformationResultsCollector(Delegate.Get(flowNode));
    }
}
}
