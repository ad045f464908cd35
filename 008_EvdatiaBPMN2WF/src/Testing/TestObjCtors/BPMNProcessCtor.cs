namespace Evdatia.BPMN2WF.Testing.TestObjCtors
{
    using Evdatia.BPMN2WF.BPMN.Model;
    using Evdatia.BPMN2WF.BPMN.Schemas;
    using Rhino.Mocks;
    using System.Collections.Generic;


    /// <summary>
    /// Builds a BPMNFlowNodesBlock from the nodes and flows collected so far, through a stubbed
    /// factory rather than by parsing real definitions.
    /// </summary>
    public class BPMNProcessCtor : ITestObjCtor<BPMNFlowNodesBlock>
    {
        readonly List<BPMNFlowNode> _bpmnFlowNodes;
        readonly List<BPMNSequenceFlow> _bpmnSeqFlows;

        public BPMNProcessCtor()
        {
            _bpmnFlowNodes = new List<BPMNFlowNode>();
            _bpmnSeqFlows = new List<BPMNSequenceFlow>();
        }

        public BPMNFlowNodesBlock Create()
        {
            // The expectation ignores its arguments, so the null arguments on the next call still
            // return the prepared block.
            var factory = MockRepository.GenerateStub<BPMNFlowNodesBlockFactory>();
            factory.Expect(x => x.CreateBPMNFlowNodesBlock(null, null))
                .IgnoreArguments()
                .Return(new BPMNFlowNodesBlock(_bpmnFlowNodes, _bpmnSeqFlows));

            return factory.CreateBPMNFlowNodesBlock(null, null);
        }

        public BPMNProcessCtor With(params BPMNFlowNode[] bpmnFlowNodes)
        {
            // Duplicates are not filtered. The same node added twice shows up twice.
            _bpmnFlowNodes.AddRange(bpmnFlowNodes);
            return this;
        }

        public BPMNProcessCtor With(params BPMNSequenceFlow[] bpmnSeqFlows)
        {
            _bpmnSeqFlows.AddRange(bpmnSeqFlows);
            return this;
        }
    }
}
