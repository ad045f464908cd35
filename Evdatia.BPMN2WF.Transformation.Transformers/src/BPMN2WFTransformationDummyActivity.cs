/*
 * Maps any flow node to a new DummyActivity, which serves as its own result, entry and exit.
 */
using System.Activities;
using Evdatia.BPMN2WF.BPMN;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.WF.Activities;
using System.Activities.Statements;

namespace Evdatia.BPMN2WF.Transformation.Transformers
{
    public class BPMN2WFTransformationDummyActivity : IBPMN2WFTransformation {
        public BPMNTransformationResult Transform(
            IBPMN2WFTransformationContext ctx, BPMNFlowNode flowNode) {
            var dummyActivity = new DummyActivity ();
            return new BPMNTransformationResult (dummyActivity, dummyActivity, dummyActivity);
        }
    }
}
