using System.Activities.Statements;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.Transformation;

namespace Evdatia.BPMN2WF.Testing.TestObjCtors
{
    /// <summary>
    /// Test transformation: any node becomes an Assign, which is result, entry and exit at once.
    /// </summary>
    public class BPMN2WFTransformation_4TestingAssign : IBPMN2WFTransformation
    {
        public BPMNTransformationResult Transform(IBPMN2WFTransformationContext ctx, BPMNFlowNode flowNode)
        {
            var assign = new Assign();
            return new BPMNTransformationResult(assign, assign, assign);
        }
    }
}
