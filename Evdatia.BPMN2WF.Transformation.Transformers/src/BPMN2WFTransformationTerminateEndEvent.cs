/*
 * Maps any flow node to a new TerminateEndEvent, which serves as its own result, entry and exit.
 */
using System.Activities;
using Evdatia.BPMN2WF.BPMN;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.WF.Activities;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.BPMN.Utils;
using System.Activities.Statements;

namespace Evdatia.BPMN2WF.Transformation.Transformers
{
    public class BPMN2WFTransformationTerminateEndEvent : IBPMN2WFTransformation {
        public BPMNTransformationResult Transform(
            IBPMN2WFTransformationContext ctx, BPMNFlowNode flowNode)
        {
            var terminateEndEvent = new TerminateEndEvent ();
            return new BPMNTransformationResult (terminateEndEvent, terminateEndEvent, terminateEndEvent);
        }
    }
}
