/*
 * Turns parsed definitions into a flow-node block. It takes the first process, then asks the three
 * factories in the parameters for arguments, sequence flows and flow nodes, in that order. It
 * builds a map from each node to its target nodes and picks a start node. The block's fully
 * qualified name is derived from the process id.
 */
#region using

using System.Collections.Generic;
using System.Linq;

using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.BPMN.Utils;

#endregion

namespace Evdatia.BPMN2WF.BPMN.Model
{
    public class BPMNFlowNodesBlockFactory
    {
        private readonly BPMNProcessFactoryParams _bpmnModelFactoryParams;

        /// <summary>
        /// The parameterless form wires in the default factory implementations.
        /// </summary>
        public BPMNFlowNodesBlockFactory() : this(new BPMNProcessFactoryParams(new BPMNSequenceFlowFactoryImpl(),
            new BPMNFlowNodeFactoryImpl(), new BPMNArgumentFactoryImpl()))
        {
        }

        public BPMNFlowNodesBlockFactory(BPMNProcessFactoryParams bpmnModelFactoryParams)
        {
            _bpmnModelFactoryParams = bpmnModelFactoryParams;
        }

        public BPMNFlowNodesBlock CreateBPMNFlowNodesBlock(tDefinitions tDefinitions)
        {
            // Picks the first item that is a process, or its subtype. The result is null when the
            // definitions contain none.
            tProcess tBpmnProcess = (tProcess) tDefinitions.Items.FirstOrDefault(
                x => typeof (tProcess).IsAssignableFrom(x.GetType()));

            var listBPMNArguments = _bpmnModelFactoryParams.BpmnModelFactoryBpmnArgument
                .CreateArguments(tDefinitions, tBpmnProcess,
                    _bpmnModelFactoryParams);
            var listBPMNSequenceFlows = _bpmnModelFactoryParams.BpmnModelFactoryBpmnSequenceFlow
                .CreateBPMNSequenceFlows(tBpmnProcess, _bpmnModelFactoryParams);
            var listBPMNFlowNodes = _bpmnModelFactoryParams.BpmnModelFactoryBpmnFlowNode
                .CreateBPMNFlowNodes(tBpmnProcess,
                    listBPMNSequenceFlows, _bpmnModelFactoryParams);

            // A start event is preferred. The fallback below covers processes without one.
            BPMNFlowNode startNode = listBPMNFlowNodes.FirstOrDefault(x => x.TElement is tStartEvent);

            var dicSeqFlow = new Dictionary<string, BPMNSequenceFlow>();
            var dicFlowNodes = new Dictionary<BPMNFlowNode, IList<BPMNFlowNode>>();

            // Sequence flows are keyed by id, and Dictionary.Add throws on a duplicate id.
            listBPMNSequenceFlows.ForEach(x => dicSeqFlow.Add(x.Id, x));

            var flows = tBpmnProcess.GetTSequenceFlows();

            foreach (BPMNFlowNode each in listBPMNFlowNodes)
            {
                // Collects the target ids of every sequence flow whose source is this node.
                List<string> flowNodeTargets = flows.Where(x => x.sourceRef == each.Id).Select(x => x.targetRef).ToList();

                // Target ids that match no created flow node are dropped. When ids repeat, the
                // first node with that id is used.
                List<BPMNFlowNode> targets =
                    flowNodeTargets.Where(eachId => listBPMNFlowNodes.Any(x => x.Id == eachId))
                        .Select(eachId => listBPMNFlowNodes.First(x => x.Id == eachId))
                        .ToList();

                dicFlowNodes[each] = targets;
            }

            // The fallback is the first node that appears in no target list, meaning it has no
            // incoming flow. For A→B→C, A counts 0 and becomes the start. The result is null if
            // every node has an incoming flow.
            startNode = startNode ??
                        listBPMNFlowNodes.FirstOrDefault(
                            x => dicFlowNodes.Values.Sum(each => each.Count(y=>y.Id==x.Id))==0);

            return new BPMNFlowNodesBlock(startNode, listBPMNArguments, dicFlowNodes, dicSeqFlow)
            {
                FullQualifiedName = FullQualifiedName(tBpmnProcess)
            };
        }

        private static string FullQualifiedName(tProcess tProcess)
        {
            // Upper-cases the first letter of each dot-separated segment, so "order.approval"
            // becomes "Order.Approval". An empty segment, as in "a..b", makes Substring throw.
            var fullName = tProcess.id.Split(new string[] { "." }, System.StringSplitOptions.None);

            for (int i = 0; i < fullName.Length; i++)
            {
                fullName[i] = fullName[i].Substring(0, 1).ToUpper() + fullName[i].Substring(1, fullName[i].Length - 1);
            }

            return string.Join(".", fullName);
        }
    }
}
