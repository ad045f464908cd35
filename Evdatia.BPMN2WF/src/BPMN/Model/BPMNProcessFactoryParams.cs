/*
 * Bundles the sequence-flow, flow-node and argument factories into one object that process
 * construction passes along. Each property can be replaced after construction, and nothing here
 * checks for null.
 */
namespace Evdatia.BPMN2WF.BPMN.Model
{
    public class BPMNProcessFactoryParams
    {
        public BPMNProcessFactoryParams(BPMNSequenceFlowFactory bpmnModelFactoryBpmnSequenceFlow, BPMNFlowNodeFactory bpmnModelFactoryBPMNFlowNode, BPMNArgumentFactory bpmnModelFactoryBpmnArgument)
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
