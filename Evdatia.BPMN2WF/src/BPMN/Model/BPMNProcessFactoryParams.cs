namespace Evdatia.BPMN2WF.BPMN.Model
{
    /// <summary>
    /// Holds the three factories used to build a process model. They are stored as given, and each
    /// setter can replace one later.
    /// </summary>
    public class BPMNProcessFactoryParams
    {
        public BPMNProcessFactoryParams(BPMNSequenceFlowFactory bpmnModelFactoryBpmnSequenceFlow, BPMNFlowNodeFactory bpmnModelFactoryBPMNFlowNode, BPMNArgumentFactory bpmnModelFactory)
        {
            BpmnModelFactoryBpmnSequenceFlow = bpmnModelFactoryBpmnSequenceFlow;
            BpmnModelFactoryBpmnFlowNode = bpmnModelFactoryBPMNFlowNode;
            BpmnModelFactory = bpmnModelFactory;
        }

        public BPMNSequenceFlowFactory BpmnModelFactoryBpmnSequenceFlow { get; set; }
        public BPMNFlowNodeFactory BpmnModelFactoryBpmnFlowNode { get; set; }
        public BPMNArgumentFactory BpmnModelFactory { get; set; }
    }
}
