/*
 * Builds a flow-node block from parsed BPMN definitions. It takes the first process and has the
 * three factories held in the params object create its arguments, sequence flows and flow nodes.
 * It then maps each node to the nodes that its outgoing sequence flows point at. The start node is
 * the first start event, or else the first node that no flow points at, and the block's name is
 * the process id with each dot-separated part capitalized.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdatia.BPMN2WF.BPMN.Schemas;

namespace Evdatia.BPMN2WF.BPMN.Model
{
    public class BPMNFlowNodesBlockFactory
    {
        private readonly BPMNProcessFactoryParams _bpmnModelFactoryParams;

        public BPMNFlowNodesBlockFactory()
            : this(new BPMNProcessFactoryParams(new BPMNSequenceFlowFactoryImpl(), new BPMNFlowNodeFactoryImpl(), new BPMNArgumentFactoryImpl()))
        { }

        public BPMNFlowNodesBlockFactory(BPMNProcessFactoryParams bpmnModelFactoryParams)
        {
            _bpmnModelFactoryParams = bpmnModelFactoryParams;
        }

        public BPMNFlowNodesBlock CreateBPMNFlowNodesBlock(tDefinitions tDefinitions)
        {
            // Only the first item of type tProcess is read; any further processes in Items are
            // ignored.
            tProcess process = (tProcess)tDefinitions.Items.FirstOrDefault(x => typeof(tProcess).IsAssignableFrom(x.GetType()));

            IList<BPMNArgument> arguments = _bpmnModelFactoryParams.BpmnModelFactoryBpmnArgument.CreateArguments(tDefinitions, process, _bpmnModelFactoryParams);
            IList<BPMNSequenceFlow> sequenceFlows = _bpmnModelFactoryParams.BpmnModelFactoryBpmnSequenceFlow.CreateBPMNSequenceFlows(process, _bpmnModelFactoryParams);
            // Flow nodes are created after sequence flows because the node factory is given them.
            IList<BPMNFlowNode> bpmnFlowNodes = _bpmnModelFactoryParams.BpmnModelFactoryBpmnFlowNode.CreateBPMNFlowNodes(process, sequenceFlows, _bpmnModelFactoryParams);

            BPMNFlowNode startNode = bpmnFlowNodes.FirstOrDefault(x => x.TElement is tStartEvent);

            var dicSeqFlow = new Dictionary<string, BPMNSequenceFlow>();
            var dicFlowNodes = new Dictionary<BPMNFlowNode, IList<BPMNFlowNode>>();

            // Dictionary.Add throws if two sequence flows share an id.
            Evdatia.BPMN2WF.Utils.Extensions.ForEach(sequenceFlows, x => dicSeqFlow.Add(x.Id, x));

            IEnumerable<tSequenceFlow> tSequenceFlows = Evdatia.BPMN2WF.BPMN.Schemas.Extensions.GetTSequenceFlows(process);

            foreach (BPMNFlowNode each in bpmnFlowNodes)
            {
                BPMNFlowNode current = each;

                List<string> targetIds = tSequenceFlows
                    .Where(x => x.sourceRef == current.Id)
                    .Select(x => x.targetRef)
                    .ToList();

                // Targets that match no node id are dropped. Each kept target is the first node
                // with that id, and targets keep the order in which their flows are listed.
                dicFlowNodes[current] = targetIds
                    .Where(eachId => bpmnFlowNodes.Any(x => x.Id == eachId))
                    .Select(eachId => bpmnFlowNodes.First(x => x.Id == eachId))
                    .ToList();
            }

            // When there is no start event, this picks the first node whose id appears in no
            // target list. With flows A to B and B to C, only A qualifies; if every node is a
            // target, the start stays null.
            startNode = startNode ?? bpmnFlowNodes.FirstOrDefault(
                x => dicFlowNodes.Values.Sum(each => each.Count(y => y.Id == x.Id)) == 0);

            return new BPMNFlowNodesBlock(startNode, arguments, dicFlowNodes, dicSeqFlow)
            {
                FullQualifiedName = FullQualifiedName(process)
            };
        }

        private static string FullQualifiedName(tProcess tProcess)
        {
            string[] parts = tProcess.id.Split(new[] { "." }, StringSplitOptions.None);

            for (int i = 0; i < parts.Length; i++)
            {
                // Example: the id order.review becomes Order.Review.
                parts[i] = parts[i].Substring(0, 1).ToUpper() + parts[i].Substring(1, parts[i].Length - 1);
            }

            return string.Join(".", parts);
        }
    }
}
