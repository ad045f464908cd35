/*
 * Chooses the transformer for a flow node by testing cases in a fixed order, where the first match
 * wins. A block is judged by the schema type of the node that opens it, and a single node by its
 * own type.
 */
using Evdatia.BPMN2WF.BPMN.BlockModel;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Transformation.Transformers;

namespace Evdatia.BPMN2WF.Transformation.BPMN2TransformerMappings
{
    public class BPMN2WFTransformationVNext : IBPMN2WFTransformations
    {
        public IBPMN2WFTransformation Get(BPMNFlowNode flowNode)
        {
            // For a block, the schema type comes from FlowNodeIn, so a block opened by a gateway
            // is recognised as a gateway block.
            var node = flowNode is BPMNFlowNodesBlock ? ((BPMNFlowNodesBlock) flowNode).FlowNodeIn : flowNode;

            var type = node.TElement.GetType();


            // This test comes before every type test, so an empty block becomes a dummy activity
            // whatever its start node is.
            if (flowNode is BPMNFlowNodesBlockEmpty)
                return new BPMN2WFTransformationDummyActivity();

            // Exclusive, inclusive and any other gateway that opens a block all map to the same
            // switch-based transformer.
            if (typeof(tExclusiveGateway).IsAssignableFrom(type) && flowNode is BPMNFlowNodesBlock)
                return new BPMN2WFTransformationExclusiveGateway();

            if (typeof(tInclusiveGateway).IsAssignableFrom(type) && flowNode is BPMNFlowNodesBlock)
                return new BPMN2WFTransformationExclusiveGateway();

            if (typeof(tGateway).IsAssignableFrom(type) && flowNode is BPMNFlowNodesBlock)
                return new BPMN2WFTransformationExclusiveGateway();

            // A gateway that is not a block becomes a converging activity instead.
            if (typeof(tGateway).IsAssignableFrom(type))
                return new BPMN2WFTransformationConvergingActivity();


            // Any other block becomes a nested flowchart, so only single nodes reach the task and
            // event tests below.
            if (flowNode is BPMNFlowNodesBlock)
                return new BPMN2WFTransformationFlowchart();

            if (typeof(tUserTask).IsAssignableFrom(type))
                return new BPMN2WFTransformationCustomWFUserTask();

            if (typeof(tEndEvent).IsAssignableFrom(type))
                return new BPMN2WFTransformationTerminateEndEvent();

            return new BPMN2WFTransformationWriteLine();
        }
    }
}
