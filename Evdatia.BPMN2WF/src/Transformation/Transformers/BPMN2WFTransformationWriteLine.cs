/*
 * Fallback for node kinds with no dedicated mapping: a WriteLine that prints the element's name,
 * used as start, body and exit alike.
 */
using System.Activities;
using System.Activities.Statements;
using Evdatia.BPMN2WF.BPMN.Model;

namespace Evdatia.BPMN2WF.Transformation.Transformers
{
    public class BPMN2WFTransformationWriteLine : IBPMN2WFTransformation
    {
        public BPMNTransformationResult Transform(IBPMN2WFTransformationContext ctx, BPMNFlowNode flowNode)
        {
            
            var task = new WriteLine { Text = new InArgument<string>(flowNode.TElement.name) };
            return new BPMNTransformationResult(task, task, task);
        }
    }
}
