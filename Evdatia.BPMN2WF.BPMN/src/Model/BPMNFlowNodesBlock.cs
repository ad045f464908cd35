/*
 * Keeps a block of BPMN flow nodes as a directed graph: a map from each node to the list of nodes
 * its outgoing flows reach, next to a map of sequence flows by id. AddFlow builds the graph and
 * makes every flow target a key as well, so lookups by node work for all nodes. Reachability
 * queries (IsAncestorOf, GetFlowNodesFrom, GetConvergingFlowNode, GetPreviousFlowNode) walk the
 * successor lists. GetBPMNSubProcess cuts a region out as a new block, and Reduce returns a copy
 * in which that region's nodes are replaced by the block node itself, so a graph can be folded
 * step by step into nested blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.BPMN.Utils;

namespace Evdatia.BPMN2WF.BPMN.Model
{
    public class BPMNFlowNodesBlock : BPMNFlowNode
    {
        /// <summary>
        /// Keys are the block's nodes, and values are their successor lists without duplicates; a
        /// node with no outgoing flow maps to an empty list.
        /// </summary>
        private readonly IDictionary<BPMNFlowNode, IList<BPMNFlowNode>> _bpmnFlowNodes;
        private IDictionary<string, BPMNSequenceFlow> _bpmnSequenceFlows;
        private readonly BPMNFlowNode _startProcessFlowNode;

        /// <summary>
        /// The start node gets an empty successor list here, so it is a key from the outset even
        /// before any flow is added.
        /// </summary>
        public BPMNFlowNodesBlock(BPMNFlowNode startNode) : this(startNode, new List<BPMNArgument>(),
            new Dictionary<BPMNFlowNode, IList<BPMNFlowNode>>(), new Dictionary<string, BPMNSequenceFlow>())
        {
            _bpmnFlowNodes[startNode] = new List<BPMNFlowNode>();
        }

        /// <summary>
        /// The base receives the start node's schema element and two fresh empty lists, while
        /// Arguments keeps the list passed in; a start node with id "Task_1" gives the block id
        /// "block_Task_1".
        /// </summary>
        public BPMNFlowNodesBlock(BPMNFlowNode startNode, IList<BPMNArgument> arguments,
            IDictionary<BPMNFlowNode, IList<BPMNFlowNode>> bpmnFlowNodes,
            IDictionary<string, BPMNSequenceFlow> bpmnSequenceFlows) : base(startNode.TElement,
                new List<BPMNArgument>(), new List<BPMNArgument>())
        {
            Id = string.Format("block_{0}", startNode.Id);
            _startProcessFlowNode = startNode;
            Arguments = arguments;
            _bpmnFlowNodes = bpmnFlowNodes;
            _bpmnSequenceFlows = bpmnSequenceFlows;
        }

        public string FullQualifiedName { get; set; }

        /// <summary>
        /// Creates missing keys for both ends, then appends the edge once; adding A→B twice leaves
        /// a single B in A's list.
        /// </summary>
        public BPMNFlowNode AddFlow(BPMNFlowNode start, BPMNFlowNode end)
        {
            IList<BPMNFlowNode> nextNodes;
            if (_bpmnFlowNodes.ContainsKey(start)) nextNodes = _bpmnFlowNodes[start];
            else _bpmnFlowNodes[start] = nextNodes = new List<BPMNFlowNode>();

            if (!_bpmnFlowNodes.ContainsKey(end)) _bpmnFlowNodes[end] = new List<BPMNFlowNode>();

            if (!nextNodes.Contains(end)) nextNodes.Add(end);
            return end;
        }

        public BPMNFlowNode AddFlowFrom2(BPMNFlowNode parent, BPMNFlowNode next)
        {
            IList<BPMNFlowNode> nextNodes;
            if (_bpmnFlowNodes.ContainsKey(parent)) nextNodes = _bpmnFlowNodes[parent];
            else _bpmnFlowNodes[parent] = nextNodes = new List<BPMNFlowNode>();

            if (!_bpmnFlowNodes.ContainsKey(next)) _bpmnFlowNodes[next] = new List<BPMNFlowNode>();

            if (!nextNodes.Contains(next)) nextNodes.Add(next);
            return next;
        }

        public IList<BPMNFlowNode> GetNextNodesInFlowFrom(BPMNFlowNode element)
        {
            // The dictionary indexer throws KeyNotFoundException for a node that is not a key.
            return _bpmnFlowNodes[element];
        }

        /// <summary>
        /// Exit node of the block; Reduce moves its successors onto the block when folding it into
        /// a parent.
        /// </summary>
        public BPMNFlowNode NodeOut { get; set; }

        public virtual IList<BPMNFlowNode> AllNodes
        {
            get { return _bpmnFlowNodes.Keys.ToList(); }
        }

        /// <summary>
        /// Returns the entry first, then the remaining nodes except the entry and the exit,
        /// flattening nested blocks into their own nodes plus their exits, because an inner block's
        /// exit is still inside this block.
        /// </summary>
        public virtual IList<BPMNFlowNode> AllNodesWithoutNodeOut
        {
            get
            {
                var list = new List<BPMNFlowNode> {FlowNodeIn};
                foreach (var n in AllNodes)
                {
                    if (n != FlowNodeIn && n != NodeOut)
                    {
                        if (n is BPMNFlowNodesBlock)
                        {
                            list.AddRange(((BPMNFlowNodesBlock) n).AllNodesWithoutNodeOut);
                            if (((BPMNFlowNodesBlock) n).NodeOut != null) list.Add(((BPMNFlowNodesBlock) n).NodeOut);
                        }
                        else
                        {
                            list.Add(n);
                        }
                    }
                }

                return list;
            }
        }

        public BPMNFlowNode FlowNodeIn
        {
            get
            {
                // The stored start node wins; the schema start event and then any node with no
                // incoming flow are used only when no start node was stored.
                var element = _startProcessFlowNode ??
                              (BPMNFlowNodes.FirstOrDefault(x => x.TElement is tStartEvent) ??
                               BPMNFlowNodes.FirstOrDefault(x => GetNumberOfIncomingFlows(x) == 0));
                return element;
            }
        }

        public IList<BPMNFlowNode> BPMNFlowNodes
        {
            get { return _bpmnFlowNodes.Keys.ToList(); }
        }

        public IList<BPMNSequenceFlow> BPMNSequenceFlows
        {
            get { return _bpmnSequenceFlows.Values.ToList(); }
        }

        public BPMNFlowNode GetBPMNFlowNodeById(string id)
        {
            try
            {
                // Searches this block's own keys by Id first, then recurses depth-first into
                // nested blocks, giving null when no level holds the id.
                var bpmnFlowNode = AllNodes.FirstOrDefault(x => x.Id == id);
                if (bpmnFlowNode != null) return bpmnFlowNode;
                return
                    AllNodes.OfType<BPMNFlowNodesBlock>()
                        .Select(each => each.GetBPMNFlowNodeById(id))
                        .FirstOrDefault(y => y != null);
            }
            catch (Exception e)
            {
                // Wraps any failure with the id that was searched for.
                throw new Exception(string.Format("Id: {0}", id), e);
            }
        }

        public BPMNSequenceFlow GetBPMNSequenceFlowById(string id)
        {
            // The dictionary indexer throws KeyNotFoundException for an unknown id.
            return _bpmnSequenceFlows[id];
        }

        public IList<BPMNFlowNode> GetTargetBPMNFlowNodes(BPMNFlowNode bpmnFlowNode)
        {
            return GetTargetBPMNFlowNodes(bpmnFlowNode.Id);
        }

        public IList<BPMNFlowNode> GetTargetBPMNFlowNodes(string id)
        {
            try
            {
                // Matches keys by Id rather than by reference; First throws when no key has the
                // id, and that exception is wrapped with the id.
                return _bpmnFlowNodes.First(x => x.Key.Id == id).Value;
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("Id: {0}", id), e);
            }
        }

        public IList<BPMNArgument> Arguments { get; private set; }

        public int NumBPMNFlowNodes
        {
            get { return _bpmnFlowNodes.Count(); }
        }

        public IList<BPMNSequenceFlow> BPMNSequenceFlowsTest
        {
            // Merges the given flows into the map by Id, so a later flow with the same id replaces
            // an earlier one.
            set { value.ForEach(x => _bpmnSequenceFlows[x.Id] = x); }
        }

        public BPMNFlowNodesBlock Reduce(BPMNFlowNode bpmnFlowNode)
        {
            var bpmnProcessBlock = bpmnFlowNode as BPMNFlowNodesBlock;
            if (bpmnProcessBlock == null) return this;

            // A sub-block that opens at this block's entry becomes the entry of the copy.
            var clone = new BPMNFlowNodesBlock(Equals(FlowNodeIn, bpmnProcessBlock.FlowNodeIn) ? bpmnProcessBlock : FlowNodeIn);
            // Successor lists are copied into new lists so the rewiring below leaves this block's
            // graph unchanged.
            foreach (var each in _bpmnFlowNodes)
            {
                clone._bpmnFlowNodes[each.Key] = new List<BPMNFlowNode>(each.Value);
            }

            // Drops the sub-block's inner nodes and its exit but keeps its entry for now, because
            // the entry is what incoming edges point to.
            foreach (var each in bpmnProcessBlock.AllNodesWithoutNodeOut.Where(x => x.Id != bpmnProcessBlock.FlowNodeIn.Id))
            {
                clone._bpmnFlowNodes.Remove(each);
            }

            // The entry is kept only when it is also the sub-block's exit, since the exit's
            // successors are still needed below.
            if (bpmnProcessBlock.NodeOut == null || bpmnProcessBlock.NodeOut.Id != bpmnProcessBlock.FlowNodeIn.Id)
                clone._bpmnFlowNodes.Remove(bpmnProcessBlock.FlowNodeIn);

            clone._bpmnFlowNodes[bpmnProcessBlock] = new List<BPMNFlowNode>();
            foreach (var flowNodeOut in clone._bpmnFlowNodes.Values)
            {
                // Every edge that entered the sub-block's entry now points at the block node
                // instead, e.g. X→E becomes X→block_E.
                if (flowNodeOut.Remove(bpmnProcessBlock.FlowNodeIn)) flowNodeOut.Add(bpmnProcessBlock);
            }

            if (bpmnProcessBlock.NodeOut != null)
            {
                try
                {
                    // At this point the exit's successor list has already been redirected; the
                    // block takes it over, so block_E→Y replaces Exit→Y.
                    var flowNodeOut = clone._bpmnFlowNodes[bpmnProcessBlock.NodeOut];
                    clone._bpmnFlowNodes.Remove(bpmnProcessBlock.NodeOut);
                    clone._bpmnFlowNodes[bpmnProcessBlock] = flowNodeOut;
                }
                catch (Exception e)
                {
                    throw new Exception(
                        string.Format("Id: {0}, FlowNodeIn: {1}, FlowNodeOut: {2}, Key: {3}", bpmnProcessBlock,
                            bpmnProcessBlock.FlowNodeIn, bpmnProcessBlock.NodeOut, bpmnProcessBlock.NodeOut), e);
                }
            }

            // The sequence flow map is shared by reference, not copied.
            clone._bpmnSequenceFlows = _bpmnSequenceFlows;

            return clone;
        }

        public bool IsAncestorOf(BPMNFlowNode supposedBPMNFlowNodeParent, BPMNFlowNode supposedBPMNFlowNodeChild,
            ISet<BPMNFlowNode> visited = null)
        {
            // Recursion follows outgoing flows and leaves each node once, so a cycle reachable from
            // the parent ends; nodes already in the given set are not followed.
            visited = visited ?? new HashSet<BPMNFlowNode>();
            // A node already in the visited set ends this branch with false.
            if (!visited.Add(supposedBPMNFlowNodeParent)) return false;
            // Throws through GetTargetBPMNFlowNodes if the parent is not a key in this block.
            IList<BPMNFlowNode> supposedAncestors = GetTargetBPMNFlowNodes(supposedBPMNFlowNodeParent);

            if (supposedAncestors.Contains(supposedBPMNFlowNodeChild)) return true;

            return supposedAncestors.Any(x => IsAncestorOf(x, supposedBPMNFlowNodeChild, visited));
        }

        public int GetNumberOfIncomingFlows(BPMNFlowNode nodeId)
        {
            // Counts matching Ids over all successor lists; with A→J and B→J, J has 2 incoming
            // flows.
            return _bpmnFlowNodes.Values.Sum(each => each.Count(x => x.Id == nodeId.Id));
        }

        public BPMNFlowNode GetConvergingFlowNode(BPMNFlowNode flowNode)
        {
            // Picks the join reachable from the node that the most of its direct targets lead to
            // or are; e.g. gateway G with targets A and B both reaching J gives J a count of 2.
            BPMNFlowNode bpmnFlowNodeCandidateBest = null;
            IList<BPMNFlowNode> targetFlowNodes = GetTargetBPMNFlowNodes(flowNode);
            IEnumerable<BPMNFlowNode> flowNodesWithNumberOfIncomingFlows =
                GetFlowNodesFrom(flowNode).Where(x => GetNumberOfIncomingFlows(x) > 1);
            foreach (BPMNFlowNode bpmnFlowNodeCandidate in flowNodesWithNumberOfIncomingFlows)
            {
                int numAncestorsOfCandidate = GetNumAncestorsOf(targetFlowNodes, bpmnFlowNodeCandidate);
                if (numAncestorsOfCandidate > 1)
                {
                    // While no best node is chosen yet its count is 0, so the first candidate
                    // counted above 1 is taken; a later one must strictly exceed it, so ties keep
                    // the earlier one.
                    int numAncestorsOfCandidateBest = GetNumAncestorsOf(targetFlowNodes, bpmnFlowNodeCandidateBest);
                    if (numAncestorsOfCandidate > numAncestorsOfCandidateBest)
                        bpmnFlowNodeCandidateBest = bpmnFlowNodeCandidate;
                }
            }

            return bpmnFlowNodeCandidateBest;
        }

        private int GetNumAncestorsOf(IEnumerable<BPMNFlowNode> flowNodesAncestors, BPMNFlowNode flowNode)
        {
            // Counts the given nodes that equal the node or reach it; each call to IsAncestorOf
            // starts with a fresh visited set.
            return
                flowNodesAncestors.Count(x => IsAncestorOf(x, flowNode) || x == flowNode);
        }

        private IEnumerable<BPMNFlowNode> GetFlowNodesFrom(BPMNFlowNode flowNode)
        {
            // Holds the nodes reachable from the given node; the node itself is included only when
            // it lies on a cycle.
            var flowNodesRetorno = new List<BPMNFlowNode>();
            foreach (BPMNFlowNode flowNodeMap in BPMNFlowNodes)
            {
                if (IsAncestorOf(flowNode, flowNodeMap) && !flowNodesRetorno.Contains(flowNodeMap))
                {
                    flowNodesRetorno.Add(flowNodeMap);
                }
            }
            return flowNodesRetorno;
        }

        public int GetNumberOfOutgoingFlows(BPMNFlowNode bpmnFlowNode)
        {
            // Counts the node's successors; an id that is not a key in this block throws a wrapped
            // exception.
            return GetTargetBPMNFlowNodes(bpmnFlowNode).Count;
        }

        public BPMNFlowNodesBlock GetBPMNSubProcess(BPMNFlowNode flowStart, BPMNFlowNode flowEnd)
        {
            var allNodes = new List<BPMNFlowNode> {flowStart};
            // Collects everything reachable from the start without passing the end node, which is
            // left out too.
            allNodes.AddRange(BPMNFlowNodes.Where(x => IsAncestorOf(flowStart, x, new HashSet<BPMNFlowNode> { flowEnd }) && x != flowEnd));
            // Each successor list is filtered to the collected nodes, so flows leaving the region,
            // such as those into the end node, are dropped.
            var bpmnProcessFlowNodes = new Dictionary<BPMNFlowNode, IList<BPMNFlowNode>>();
            IDictionary<string, BPMNSequenceFlow> bpmnSquenceFlows = _bpmnSequenceFlows;

            foreach (BPMNFlowNode bpmnFlowNode in allNodes)
            {
                bpmnProcessFlowNodes[bpmnFlowNode] =
                    GetTargetBPMNFlowNodes(bpmnFlowNode).Where(allNodes.Contains).ToList();
            }

            // The new block shares this block's Arguments list and sequence flow map by reference.
            return new BPMNFlowNodesBlock(flowStart, Arguments, bpmnProcessFlowNodes, bpmnSquenceFlows);
        }

        public BPMNFlowNode GetPreviousFlowNode(BPMNFlowNode flowNodeStart, BPMNFlowNode flowNode)
        {
            // A direct flow from the start returns the start itself.
            if (GetTargetBPMNFlowNodes(flowNodeStart).Contains(flowNode)) return flowNodeStart;

            // Otherwise returns the first node, in key enumeration order, lying between start and
            // target with a direct flow into the target, or null when there is none.
            return
                BPMNFlowNodes.Where(x => IsAncestorOf(flowNodeStart, x) && IsAncestorOf(x, flowNode))
                    .FirstOrDefault(x => GetTargetBPMNFlowNodes(x).Contains(flowNode));
        }

        public BPMNFlowNodesBlock GetBPMNSubProcess2(IList<BPMNFlowNode> flowNodes, BPMNFlowNode flowStart, BPMNFlowNode flowEnd)
        {
            var ignore = new List<BPMNFlowNode>();
            ignore.AddRange(flowNodes);
            ignore.Remove(flowStart);

            var allNodes = new List<BPMNFlowNode> { flowStart };
            allNodes.AddRange(BPMNFlowNodes.Where(x => IsAncestorOf(flowStart, x) && x != flowEnd 
                && !ignore.Any(y => IsAncestorOf(y, x))));

            return new BPMNFlowNodesBlock(FlowNodeIn, Arguments, null, null);
        }


        public BPMNSequenceFlow GetBPMNFlow(BPMNFlowNode startFlowNode, BPMNFlowNode bpmnFlowNode)
        {
            // Linear search matching the schema source and target refs against the two node Ids;
            // null when no such flow exists.
            return _bpmnSequenceFlows.Values.FirstOrDefault(x =>
                x.TElement.sourceRef == startFlowNode.Id && x.TElement.targetRef == bpmnFlowNode.Id);
        }
    }
}
