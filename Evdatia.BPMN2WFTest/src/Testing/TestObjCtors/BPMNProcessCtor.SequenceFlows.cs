namespace Evdatia.BPMN2WF.Testing.TestObjCtors
{
    using Evdatia.BPMN2WF.BPMN.Model;

    /// <summary>
    /// Builds a BPMNFlowNodesBlock from the nodes and flows collected so far; this part adds several
    /// sequence flows at once, the rest of the builder is in BPMNProcessCtor.cs.
    /// </summary>
    public partial class BPMNProcessCtor
    {
        public BPMNProcessCtor With(params BPMNSequenceFlow[] bpmnSeqFlows)
        {
            _seqFlows.AddRange(bpmnSeqFlows);
            return this;
        }
    }
}
