/*
 * Turns a BPMN node into a WriteLine activity whose text is the element's name, and which serves
 * as its own result, entry and exit.
 */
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
    public class BPMN2WFTransformationWriteLine : IBPMN2WFTransformation
    {
        public BPMNTransformationResult Transform (
            IBPMN2WFTransformationContext ctx, BPMNFlowNode flowNode)
        {
            // The name is fixed into the activity when the workflow is built.
            var writeLine =  new ActivityStatements.WriteLine {
                Text = flowNode.TElement.name
            };
            return new BPMNTransformationResult (writeLine, writeLine, writeLine);
        }
    }
}
