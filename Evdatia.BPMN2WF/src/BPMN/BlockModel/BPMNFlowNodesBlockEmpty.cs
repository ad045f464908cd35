/*
 * Represents an empty stretch of flow. It keeps only its start node, passes null for the other
 * three base arguments, and reports no nodes at all.
 */
using System.Collections.Generic;
using Evdatia.BPMN2WF.BPMN.Model;

namespace Evdatia.BPMN2WF.BPMN.BlockModel
{
    public class BPMNFlowNodesBlockEmpty : BPMNFlowNodesBlock
    {
        public BPMNFlowNodesBlockEmpty(string id, BPMNFlowNode start)
            : base(start, null, null, null)
        {
        }

        public override IList<BPMNFlowNode> AllNodesWithoutNodeOut
        {
            get
            {
                // A new empty list is made on each read, so a caller that adds to it changes
                // nothing shared.
                return new List<BPMNFlowNode>();
            }
        }

        public override IList<BPMNFlowNode> AllNodes
        {
            get
            {
                return new List<BPMNFlowNode>();
            }
        }
    }
}
