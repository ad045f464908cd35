/*
 * Turns a BPMN node into a UserTask. The task's Text is the element's name, and its parameters are
 * the node's input arguments packed into one string. The task serves as its own entry and exit.
 */
using System.Linq;
using System.Text;
using System.Activities;
using Evdatia.BPMN2WF.BPMN;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.WF.Activities;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.BPMN.Utils;
using System.Activities.Statements;
using ActivityStatements = System.Activities.Statements;
using BPMN2WFTransformers = Evdatia.BPMN2WF.Transformation.Transformers;

namespace Evdatia.BPMN2WF.Transformation.Transformers
{
    public class BPMN2WFTransformationCustomWFUserTask : IBPMN2WFTransformation
    {
        public BPMNTransformationResult Transform(
            IBPMN2WFTransformationContext ctx, BPMNFlowNode flowNode) {

            var activity = new UserTask {
                Text = flowNode.TElement.name
            };
            var flowNodeArgumentsIn = flowNode.ArgumentsIn;

            var argumentsIn = new StringBuilder();
            // Each argument is written as "Id: Expression" followed by the separator. Arguments
            // a=1 and b=x give "a: 1##;;##b: x##;;##", with the trailing separator kept. With no
            // arguments the string is empty.
            foreach (var each in flowNodeArgumentsIn) {
                argumentsIn.Append(each.Id).Append(": ").Append(each.Expression);
                argumentsIn.Append("##;;##");
            }

            activity.EncodedParameters =
                new InArgument<string>(argumentsIn.ToString());

            return new BPMNTransformationResult(activity, activity, activity);
        }
    }
}
