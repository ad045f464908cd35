/*
 * Bundles the three factories that BPMNFlowNodesBlockFactory uses. The bundle is also passed into
 * each factory call, so one factory can reach the others. The setters allow swapping a factory
 * after construction.
 */
namespace Evdatia.BPMN2WF.BPMN.Model
{
    public class BPMNProcessFactoryParams
    {
        public BPMNProcessFactoryParams(BPMNSequenceFlowFactory bpmnModelFactoryBpmnSequenceFlow,
                                        BPMNFlowNodeFactory bpmnModelFactoryBPMNFlowNode,
                                        BPMNArgumentFactory bpmnModelFactoryBpmnArgument)
        {
            BpmnModelFactoryBpmnSequenceFlow = bpmnModelFactoryBpmnSequenceFlow;
            BpmnModelFactoryBpmnFlowNode = bpmnModelFactoryBPMNFlowNode;
            BpmnModelFactoryBpmnArgument = bpmnModelFactoryBpmnArgument;
        }

        public BPMNSequenceFlowFactory BpmnModelFactoryBpmnSequenceFlow { get; set; }

        public BPMNFlowNodeFactory BpmnModelFactoryBpmnFlowNode { get; set; }

        public BPMNArgumentFactory BpmnModelFactoryBpmnArgument { get; set; }
    }
}
