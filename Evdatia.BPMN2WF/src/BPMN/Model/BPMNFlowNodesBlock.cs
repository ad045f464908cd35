/*
 * Models a BPMN process fragment as a directed graph: a map from each flow node to the list of
 * nodes its outgoing flows lead to, plus a map of sequence flows by Id. Graphs are built with
 * AddFlow, which registers both ends as keys, and are then queried for reachability, fan-in and
 * fan-out, and join nodes. GetConvergingFlowNode finds the node where branches leaving a node meet
 * again, GetBPMNSubProcess copies the part of the graph from a start node up to but not including
 * an end node into a new block, and Reduce returns a copy in which such a block replaces the nodes
 * it covers. Because a block is itself a flow node, blocks nest, and Id lookup and node flattening
 * recurse into them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Evdatia.BPMN2WF.BPMN.Model.Processes;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Utils;

namespace Evdatia.BPMN2WF.BPMN.Model
{
    public class BPMNFlowNodesBlock : BPMNFlowNode
    {
        /// <summary>
        /// Adjacency map: each key is a node of this block and its value lists the direct
        /// successors, without duplicates when filled through AddFlow. GetTargetBPMNFlowNodes and
        /// GetNextNodesInFlowFrom hand out these lists live, so changing one changes the graph.
        /// </summary>
        private readonly IDictionary<BPMNFlowNode, IList<BPMNFlowNode>> _bpmnFlowNodes;
        /// <summary>
        /// Not readonly because Reduce points its result at this block's dictionary, so both share
        /// it.
        /// </summary>
        private IDictionary<string, BPMNSequenceFlow> _bpmnSequenceFlows;
        private readonly BPMNFlowNode _startProcessFlowNode;

        /// <summary>
        /// Starts a graph holding only the start node, with no successors yet.
        /// </summary>
        public BPMNFlowNodesBlock(BPMNFlowNode startNode)
            : this(startNode, new List<BPMNArgument>(), new Dictionary<BPMNFlowNode, IList<BPMNFlowNode>>(), new Dictionary<string, BPMNSequenceFlow>())
        {
            _bpmnFlowNodes[startNode] = new List<BPMNFlowNode>();
        }

        /// <summary>
        /// The block's Id is derived from its entry: a start node with Id Task_1 gives
        /// block_Task_1. The given maps are kept by reference, not copied.
        /// </summary>
        public BPMNFlowNodesBlock(BPMNFlowNode startNode,
                IList<BPMNArgument> arguments,
                IDictionary<BPMNFlowNode, IList<BPMNFlowNode>> bpmnFlowNodes,
                IDictionary<string, BPMNSequenceFlow> bpmnSequenceFlows)
            : base(startNode.TElement, new List<BPMNArgument>(), new List<BPMNArgument>())
        {
            Id = string.Format("block_{0}", startNode.Id);
            _startProcessFlowNode = startNode;

            Arguments = arguments;
            _bpmnFlowNodes = bpmnFlowNodes;

            _bpmnSequenceFlows = bpmnSequenceFlows;
        }

        public string FullQualifiedName { get; set; }

        /// <summary>
        /// Registers both ends as keys, so later lookups on end do not throw even before end has
        /// successors; adding the same flow twice leaves one entry. Returns end so calls can chain
        /// along a path.
        /// </summary>
        public BPMNFlowNode AddFlow(BPMNFlowNode start, BPMNFlowNode end)
        {
            IList<BPMNFlowNode> output;
            if (_bpmnFlowNodes.ContainsKey(start))
            {
                output = _bpmnFlowNodes[start];
            }
            else
            {
                _bpmnFlowNodes[start] = output = new List<BPMNFlowNode>();
            }

            if (!_bpmnFlowNodes.ContainsKey(end))
            {
                _bpmnFlowNodes[end] = new List<BPMNFlowNode>();
            }

            if (!output.Contains(end))
            {
                output.Add(end);
            }

            return end;
        }

        /// <summary>
        /// Behaves exactly like AddFlow.
        /// </summary>
        public BPMNFlowNode AddFlowFrom2(BPMNFlowNode parent, BPMNFlowNode next)
        {
            IList<BPMNFlowNode> output;
            if (_bpmnFlowNodes.ContainsKey(parent))
            {
                output = _bpmnFlowNodes[parent];
            }
            else
            {
                _bpmnFlowNodes[parent] = output = new List<BPMNFlowNode>();
            }

            if (!_bpmnFlowNodes.ContainsKey(next))
            {
                _bpmnFlowNodes[next] = new List<BPMNFlowNode>();
            }

            if (!output.Contains(next))
            {
                output.Add(next);
            }

            return next;
        }

        /// <summary>
        /// Throws KeyNotFoundException when the node is not a key of this block.
        /// </summary>
        public IList<BPMNFlowNode> GetNextNodesInFlowFrom(BPMNFlowNode element)
        {
            return _bpmnFlowNodes[element];
        }

        public BPMNFlowNode NodeOut { get; set; }

        /// <summary>
        /// Only the direct keys of this block, with nested blocks as single nodes; the list is a
        /// copy.
        /// </summary>
        public virtual IList<BPMNFlowNode> AllNodes
        {
            get
            {
                return _bpmnFlowNodes.Keys.ToList();
            }
        }

        /// <summary>
        /// Starts with this block's entry and leaves out its exit node; each nested block is
        /// replaced by its own flattened nodes plus its exit node, while the entry is added as is
        /// even when it is a block.
        /// </summary>
        public virtual IList<BPMNFlowNode> AllNodesWithoutNodeOut
        {
            get
            {
                var output = new List<BPMNFlowNode> { FlowNodeIn };
                foreach (var each in AllNodes)
                {
                    if (each==FlowNodeIn)
                    {
                        continue;
                    }
                    if (each == NodeOut)
                    {
                        continue;
                    }
                    if (each is BPMNFlowNodesBlock)
                    {
                        output.AddRange(((BPMNFlowNodesBlock) each).AllNodesWithoutNodeOut);

                        if (((BPMNFlowNodesBlock)each).NodeOut != null)
                        {
                            output.Add(((BPMNFlowNodesBlock)each).NodeOut);    
                        }
                    }
                    else
                    {
                        output.Add(each);
                    }
                }
                return output;
            }
        }
        
        /// <summary>
        /// Prefers the start node given to the constructor, then the first node whose element is a
        /// start event, then the first node with no incoming flow.
        /// </summary>
        public BPMNFlowNode FlowNodeIn
        {
            get
            {
                return _startProcessFlowNode
                    ?? BPMNFlowNodes.FirstOrDefault(x => x.TElement is tStartEvent)
                    ?? BPMNFlowNodes.FirstOrDefault(x => GetNumberOfIncomingFlows(x) == 0);
            }
        }

        public IList<BPMNFlowNode> BPMNFlowNodes 
        {
            get
            {
                return _bpmnFlowNodes.Keys.ToList();
            }
        }

        public IList<BPMNSequenceFlow> BPMNSequenceFlows 
        {
            get
            {
                return _bpmnSequenceFlows.Values.ToList();
            }
        }

        /// <summary>
        /// Searches the direct nodes first, then each nested block recursively, returning null when
        /// no node has the Id; any exception is rethrown with the Id in the message.
        /// </summary>
        public BPMNFlowNode GetBPMNFlowNodeById(string id)
        {
            try
            {
                var output = AllNodes.FirstOrDefault(x => x.Id == id);
                if (output != null)
                {
                    return output;
                }

                return AllNodes
                    .OfType<BPMNFlowNodesBlock>()
                    .Select(each => each.GetBPMNFlowNodeById(id))
                    .FirstOrDefault(y => y != null);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Id: {0}", id), ex); 
            }
            
        }

        /// <summary>
        /// Throws KeyNotFoundException for an unknown Id.
        /// </summary>
        public BPMNSequenceFlow GetBPMNSequenceFlowById(string id)
        {
            return _bpmnSequenceFlows[id];
        }

        public IList<BPMNFlowNode> GetTargetBPMNFlowNodes(BPMNFlowNode bpmnFlowNode)
        {
            return GetTargetBPMNFlowNodes(bpmnFlowNode.Id);
        }

        /// <summary>
        /// Matches the key by Id rather than by reference and returns its live successor list; an
        /// unknown Id throws, wrapped with the Id.
        /// </summary>
        public IList<BPMNFlowNode> GetTargetBPMNFlowNodes(string id)
        {
            try
            {
                return _bpmnFlowNodes.First(x => x.Key.Id == id).Value;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Id: {0}", id), ex);
            }
        }

        public IList<BPMNArgument> Arguments { get; private set; }

        /// <summary>
        /// Counts direct keys only, not the nodes inside nested blocks.
        /// </summary>
        public int NumBPMNFlowNodes 
        {
            get
            {
                return _bpmnFlowNodes.Count();
            }
        }

        /// <summary>
        /// Adds or replaces sequence flows by Id, which every block sharing this dictionary sees.
        /// </summary>
        public IList<BPMNSequenceFlow> BPMNSequenceFlowsTest
        {
            set
            {
                value.ForEach(x => _bpmnSequenceFlows[x.Id] = x);
            }
        }

        /// <summary>
        /// Returns a new block in which the given sub-block stands for the nodes it covers; a
        /// non-block argument returns this same instance. Example: with Start-&gt;G, G-&gt;T1,
        /// G-&gt;T2, T1-&gt;J, T2-&gt;J, J-&gt;End and a sub-block entered at G with exit J, the
        /// nodes G, T1 and T2 are dropped, Start now leads to the block, and the block takes over
        /// J's successor End.
        /// </summary>
        public BPMNFlowNodesBlock Reduce(BPMNFlowNode bpmnFlowNode)
        {
            var bpmnProcessBlock = bpmnFlowNode as BPMNFlowNodesBlock;
            if (bpmnProcessBlock==null)
            {
                return this;
            }
            // A sub-block that opens at this block's entry becomes the entry of the result.
            var output = new BPMNFlowNodesBlock
            (
                Equals(FlowNodeIn, bpmnProcessBlock.FlowNodeIn) ? bpmnProcessBlock : FlowNodeIn
            );
            foreach (var each in _bpmnFlowNodes)
            {
                // Successor lists are copied so the edits below leave this block's graph
                // unchanged.
                output._bpmnFlowNodes[each.Key] = new List<BPMNFlowNode>(each.Value);
            }
            

            // Drops the sub-block's inner nodes but keeps its entry for now.
            foreach (var each in bpmnProcessBlock.AllNodesWithoutNodeOut.Where(x => x.Id != bpmnProcessBlock.FlowNodeIn.Id))
            {
                output._bpmnFlowNodes.Remove(each);
            }
            // The entry stays as a key only when it is also the sub-block's exit, so its successor
            // list can be moved to the block below.
            if (bpmnProcessBlock.NodeOut == null || bpmnProcessBlock.NodeOut.Id != bpmnProcessBlock.FlowNodeIn.Id)
            {
                output._bpmnFlowNodes.Remove(bpmnProcessBlock.FlowNodeIn);    
            }
            output._bpmnFlowNodes[bpmnProcessBlock] = new List<BPMNFlowNode>();
            // Redirects every flow into the sub-block's entry to the block itself.
            foreach (var each in output._bpmnFlowNodes.Values)
            {
                if (each.Remove(bpmnProcessBlock.FlowNodeIn))
                {
                    each.Add(bpmnProcessBlock);
                }
            }
            // The block inherits the exit node's successors and the exit node is removed; if the
            // exit is not a key of the result, the lookup throws and is rethrown with the ids.
            if (bpmnProcessBlock.NodeOut != null)
            {
                try
                {
                    var flowNodeOut = output._bpmnFlowNodes[bpmnProcessBlock.NodeOut];
                    output._bpmnFlowNodes.Remove(bpmnProcessBlock.NodeOut);
                    output._bpmnFlowNodes[bpmnProcessBlock] = flowNodeOut;
                }
                catch (Exception ex)
                {
                    throw new Exception(string.Format("Id: {0}, FlowNodeIn: {1}, FlowNodeOut: {2}, Key: {3}", bpmnProcessBlock, bpmnProcessBlock.FlowNodeIn, bpmnProcessBlock.NodeOut, bpmnProcessBlock.NodeOut), ex);
                }
            }
            // Shared with this block, not copied.
            output._bpmnSequenceFlows = _bpmnSequenceFlows;
            return output;
        }

        /// <summary>
        /// Recursive reachability. Each node is followed once, so a cycle ends; nodes already in
        /// the given set are not followed.
        /// </summary>
        public bool IsAncestorOf(BPMNFlowNode supposedBPMNFlowNodeParent, BPMNFlowNode supposedBPMNFlowNodeChild,
            ISet<BPMNFlowNode> visited = null)
        {
            visited = visited ?? new HashSet<BPMNFlowNode>();
            if (!visited.Add(supposedBPMNFlowNodeParent))
                return false;
            // Throws when the start node is not a key; the child test below compares by reference,
            // not Id.
            var targets = GetTargetBPMNFlowNodes(supposedBPMNFlowNodeParent);
            if (targets.Contains(supposedBPMNFlowNodeChild))
                return true;
            return targets.Any(x => IsAncestorOf(x, supposedBPMNFlowNodeChild, visited));
        }

        /// <summary>
        /// Counts matching entries across all successor lists, comparing by Id rather than by
        /// reference.
        /// </summary>
        public int GetNumberOfIncomingFlows(BPMNFlowNode nodeId)
        {
            return _bpmnFlowNodes.Values.Sum(each => each.Count(x => x.Id == nodeId.Id));
        }

        /// <summary>
        /// Among nodes reachable from flowNode with more than one incoming flow, returns the one
        /// reached from the most of flowNode's direct successors, needing at least two; null if
        /// none. Example: a split G whose successors T1 and T2 both lead to J gives J a count of 2,
        /// beating the 0 of the still-null result; a later join also reached from both only ties at
        /// 2 and does not replace J.
        /// </summary>
        public BPMNFlowNode GetConvergingFlowNode(BPMNFlowNode flowNode)
        {
            BPMNFlowNode output = null;
            var targetNodes = GetTargetBPMNFlowNodes(flowNode);
            var convergingFlowNodes = GetFlowNodesFrom(flowNode).Where(x => GetNumberOfIncomingFlows(x) > 1);
            foreach (var each in convergingFlowNodes)
            {
                var a = GetNumAncestorsOf(targetNodes, each);
                if (a > 1)
                {
                    // For a null output every IsAncestorOf check fails, so b is 0 on the first
                    // match.
                    var b = GetNumAncestorsOf(targetNodes, output);
                    if (a>b)
                    {
                        output = each;
                    }
                }
            }
            return output;
        }

        /// <summary>
        /// A successor that is the node itself also counts, so a branch leading straight into the
        /// join is included.
        /// </summary>
        private int GetNumAncestorsOf(IEnumerable<BPMNFlowNode> flowNodesAncestors, BPMNFlowNode flowNode)
        {
            return flowNodesAncestors.Count(x => IsAncestorOf(x, flowNode) || x == flowNode);
        }

        /// <summary>
        /// Nodes reachable from flowNode, in key order; flowNode itself is included only when a
        /// cycle leads back to it. Each check starts a fresh traversal.
        /// </summary>
        private IEnumerable<BPMNFlowNode> GetFlowNodesFrom(BPMNFlowNode flowNode)
        {
            var output = new List<BPMNFlowNode>();
            foreach (var each in BPMNFlowNodes)
            {
                if (IsAncestorOf(flowNode, each))
                {
                    if (!output.Contains(each))
                    {
                        output.Add(each);
                    }
                    
                }
            }
            return output;
        }

        /// <summary>
        /// Throws, wrapped with the Id, when the node is not a key.
        /// </summary>
        public int GetNumberOfOutgoingFlows(BPMNFlowNode bpmnFlowNode)
        {
            return GetTargetBPMNFlowNodes(bpmnFlowNode).Count;
        }

        public BPMNFlowNodesBlock GetBPMNSubProcess(BPMNFlowNode flowStart, BPMNFlowNode flowEnd)
        {
            var nodes = new List<BPMNFlowNode>() { flowStart };
            // Collects flowStart plus all nodes reachable from it without passing flowEnd, so the
            // sub-block stops just before the converging node.
            nodes.AddRange(BPMNFlowNodes.Where(x => IsAncestorOf(flowStart, x, new HashSet<BPMNFlowNode> { flowEnd }) && x != flowEnd));

            // Successor lists keep only flows between collected nodes, so flows into flowEnd are
            // dropped and the new block has no exit set; Arguments and the sequence flow map are
            // shared with this block.
            var flowNodes = new Dictionary<BPMNFlowNode, IList<BPMNFlowNode>>();
            IDictionary<string, BPMNSequenceFlow> sequenceFlows = _bpmnSequenceFlows;

            foreach (var node in nodes)
            {
                flowNodes[node] = GetTargetBPMNFlowNodes(node).Where(nodes.Contains).ToList();
            }
            return new BPMNFlowNodesBlock(flowStart, Arguments, flowNodes, sequenceFlows);
        }

        /// <summary>
        /// Returns flowNodeStart when it leads straight to flowNode, otherwise the first node
        /// between them with a direct flow to flowNode, or null; with several such predecessors
        /// only one is returned.
        /// </summary>
        public BPMNFlowNode GetPreviousFlowNode(BPMNFlowNode flowNodeStart, BPMNFlowNode flowNode)
        {
            if (GetTargetBPMNFlowNodes(flowNodeStart).Contains(flowNode))
            {
                return flowNodeStart;                
            }
            return BPMNFlowNodes
                .Where(x => IsAncestorOf(flowNodeStart, x) && IsAncestorOf(x, flowNode))
                .FirstOrDefault(x => GetTargetBPMNFlowNodes(x).Contains(flowNode));
        }

        public BPMNFlowNodesBlock GetBPMNSubProcess2(IList<BPMNFlowNode> flowNodes, BPMNFlowNode flowStart, BPMNFlowNode flowEnd)
        {
            var copy = new List<BPMNFlowNode>();
            copy.AddRange(flowNodes);
            copy.Remove(flowStart);

            var nodes = new List<BPMNFlowNode>() { flowStart };
            nodes.AddRange(BPMNFlowNodes.Where(x => IsAncestorOf(flowStart, x) && x != flowEnd && !copy.Any(y => IsAncestorOf(y, x))));
            return new BPMNFlowNodesBlock(FlowNodeIn, Arguments, null, null);
        }

        /// <summary>
        /// Linear search over sequence flows by source and target Id; null when no flow joins the
        /// two.
        /// </summary>
        public BPMNSequenceFlow GetBPMNFlow(BPMNFlowNode startFlowNode, BPMNFlowNode bpmnFlowNode)
        {
            return _bpmnSequenceFlows.Values.FirstOrDefault(x => x.TElement.sourceRef == startFlowNode.Id &&
                                                                 x.TElement.targetRef == bpmnFlowNode.Id);
        }
    }
}
