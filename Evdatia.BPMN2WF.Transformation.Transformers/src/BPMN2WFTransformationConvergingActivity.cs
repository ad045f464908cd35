/*
 * Maps any flow node to a new ConvergingActivity and ignores both the context and the node. The
 * single instance serves as the result, the entry and the exit, so callers link to the activity
 * directly.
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
    public class BPMN2WFTransformationConvergingActivity : IBPMN2WFTransformation
    {
        public BPMNTransformationResult Transform (
            IBPMN2WFTransformationContext ctx, BPMNFlowNode flowNode)
        {
            var convergingActivity = new ConvergingActivity ();
            // A fresh activity is made on each call, so the results of two calls never share an
            // instance.
            return new BPMNTransformationResult (
                convergingActivity, convergingActivity, convergingActivity);
        }
    }
}
