using System.Collections.Generic;
using System.Linq;
using Evdatia.BPMN2WF.BPMN.Schemas;

namespace Evdatia.BPMN2WF.BPMN.Model
{
    public class BPMNFlowNodeFactoryImpl : BPMNFlowNodeFactory
    {
        /// <summary>
        /// One flow node per flow node element of the process, in process order, each with the
        /// arguments in and out that the argument factory gives for its element.
        /// </summary>
        public override IList<BPMNFlowNode> CreateBPMNFlowNodes(tProcess tProcess, IList<BPMNSequenceFlow> bpmnSequenceFlows,
                                                                BPMNProcessFactoryParams bpmnModelFactoryParams)
        {
            var argumentFactory = bpmnModelFactoryParams.BpmnModelFactoryBpmnArgument;
            return tProcess.GetTFlowNodes()
                .Select(x => new BPMNFlowNode(x, argumentFactory.CreateArgumentsIn(x), argumentFactory.CreateArgumentsOut(x)))
                .ToList();
        }
    }
}
