/*
 * Maps a node to a new DummyActivity that serves as the result, the entry point and the exit point
 * at once, so it can be linked in and out directly.
 */
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.WF.Activities;

namespace Evdatia.BPMN2WF.Transformation.Transformers
{

public class BPMN2WFTransformationDummyActivity : IBPMN2WFTransformation
{
    public BPMNTransformationResult Transform(IBPMN2WFTransformationContext ctx, BPMNFlowNode flowNode)
    {
        var dummyActivity = new DummyActivity();
        return new BPMNTransformationResult(dummyActivity, dummyActivity, dummyActivity);
    }
}

}
