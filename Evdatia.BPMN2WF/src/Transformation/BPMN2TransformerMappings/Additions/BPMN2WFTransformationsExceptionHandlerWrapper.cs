/*
 * Registry decorator that wraps each transformation returned by the inner registry in
 * BPMN2WFTransformationExceptionHandler, so an exception during Transform is reported with the
 * identity of the node that caused it.
 */
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Transformation.Transformers.Additions;

namespace Evdatia.BPMN2WF.Transformation.BPMN2TransformerMappings.Additions
{

public class BPMN2WFTransformationsExceptionHandlerWrapper : BPMN2WFTransformationsDelegateBaseImpl
{
    public BPMN2WFTransformationsExceptionHandlerWrapper(IBPMN2WFTransformations @delegate)  : base(@delegate)
    {
    }

    public override IBPMN2WFTransformation Get(BPMNFlowNode flowNode)
    {
        return new BPMN2WFTransformationExceptionHandler(Delegate.Get(flowNode));
    }
}

}
