/*
 * Maps a node to a TerminateEndEvent activity that serves as start, body and exit of the result,
 * so nothing is linked after it.
 */
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.WF.Activities;

namespace Evdatia.BPMN2WF.Transformation.Transformers
{
    public class BPMN2WFTransformationTerminateEndEvent : IBPMN2WFTransformation
    {
        public BPMNTransformationResult Transform(IBPMN2WFTransformationContext ctx, BPMNFlowNode flowNode)
        {
            var terminate = new TerminateEndEvent();

            return new BPMNTransformationResult(terminate, terminate, terminate);
        }
    }
}
