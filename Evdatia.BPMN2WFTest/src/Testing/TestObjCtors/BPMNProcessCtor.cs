/*
 * Collects flow nodes and sequence flows through chained With calls, then Create assembles a
 * BPMNFlowNodesBlock from them. Every node gets an empty successor list, so the block has no links
 * between nodes even when sequence flows were added. The flows are indexed by Id. The block also
 * receives a freshly made dummy flow node and an empty argument list.
 */
using System.Collections.Generic;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.Utils;
using Evdatia.BPMN2WF.BPMN.Schemas;

namespace Evdatia.BPMN2WF.Testing.TestObjCtors
{
    public partial class BPMNProcessCtor: ITestObjCtor<BPMNFlowNodesBlock>
    {
        private readonly IList<BPMNFlowNode> _flowNodes;
        private readonly List<BPMNSequenceFlow> _seqFlows;

        public BPMNProcessCtor()
        {
            _flowNodes = new List<BPMNFlowNode>();
            _seqFlows = new List<BPMNSequenceFlow>();
        }

        public BPMNFlowNodesBlock Create()
        {
            var dummyFlowNode = new BPMNFlowNodeCtor().Create();
            var args = new List<BPMNArgument>();
           
            // Keyed by node instance, so the same node added twice ends up as one entry.
            var flowNodes = new Dictionary<BPMNFlowNode, IList<BPMNFlowNode>>();
            var seqFlows = new Dictionary<string, BPMNSequenceFlow>();

            _flowNodes.ForEach(x => 
            {
                var flowNodesSucc = new List<BPMNFlowNode>();                
                flowNodes[x] = flowNodesSucc;
            });
            _seqFlows.ForEach(x =>
            {
                // Flows sharing an Id overwrite each other, and the last one added wins.
                seqFlows[x.Id] = x;
            });

            var process = new BPMNFlowNodesBlock(dummyFlowNode, args, flowNodes, seqFlows);
            return process;
        }

        public BPMNProcessCtor With(params BPMNFlowNode[] flowNode)
        {
            foreach (var node in flowNode)
            {
                _flowNodes.Add(node);
            }
            return this;
        }
        
        public BPMNProcessCtor With(BPMNSequenceFlow sequenceFlow)
        {
            _seqFlows.Add(sequenceFlow);
            return this;
        }
    }
}
