using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.WF.Activities;

namespace Evdatia.BPMN2WF.Transformation.Transformers
{

/// <summary>
/// Joins a conditional block in a single node.
/// </summary>
public class BPMN2WFTransformationConvergingActivity : IBPMN2WFTransformation
{
    /// <summary>
    /// The node is not read. One new activity serves as result, entry and exit.
    /// </summary>
    public BPMNTransformationResult Transform(IBPMN2WFTransformationContext ctx, BPMNFlowNode flowNode)
    {
        var cva = new ConvergingActivity();
        return new BPMNTransformationResult(cva, cva, cva);
    }
}

}
