/*
 * Stands for a block that has only a start node. Both node lists read as empty, and each read
 * returns a new empty list. The base gets null arguments and maps.
 */
#region using

using System.Collections.Generic;
using Evdatia.BPMN2WF.BPMN.Model;

#endregion

namespace Evdatia.BPMN2WF.BPMN.BlockModel
{
    public class BPMNFlowNodesBlockEmpty : BPMNFlowNodesBlock
    {
        public BPMNFlowNodesBlockEmpty(string id, BPMNFlowNode start) : base(start, null, null, null)
        {
        }

        public override IList<BPMNFlowNode> AllNodesWithoutNodeOut
        {
            get { return new List<BPMNFlowNode>(); }
        }

        public override IList<BPMNFlowNode> AllNodes
        {
            get { return new List<BPMNFlowNode>(); }
        }
    }
}
