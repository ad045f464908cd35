/*
 * Checks that BPMN2WFTransformationSequence puts each node into the Sequence only once, even when
 * the node is reached along two paths or through a loop. Node builds a task whose id and name are
 * equal. Every node becomes a WriteLine through the default mapping.
 */
using System.Activities.Statements;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Evdatia.BPMN2WF.Transformation.Transformers.Additions;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Evdatia.BPMN2WF.Transformation.Transformers
{
    [TestClass]
    public class BPMN2WFTransformation_SequenceTest
    {
        private static BPMNFlowNode Node(string id)
        {
            return new BPMNFlowNodeCtor().WithTFlowElement(new tTask { id = id, name = id }).Create();
        }

        [TestMethod]
        public void Transform_adds_a_joined_or_looped_node_once()
        {
            BPMNFlowNode start = Node("start"), a = Node("a"), b = Node("b"), join = Node("join");
            // Join is reached from both a and b, and a is reached from both start and join. Each
            // of them must still appear only once.
            var block = new BPMNFlowNodesBlock(start);
            block.AddFlow(start, a);
            block.AddFlow(start, b);
            block.AddFlow(a, join);
            block.AddFlow(b, join);
            block.AddFlow(join, a);
            var ctx = new BPMN2WFTransformationContext
            {
                BPMNProcess = block,
                BPMN2WFTransformations = new BPMN2WFTransformations4TestingCtor()
                    .WithDefault(typeof(BPMN2WFTransformationWriteLine)).Create()
            };

            var actual = new BPMN2WFTransformationSequence().Transform(ctx, block);

            // Four distinct nodes give 4 activities: start, a, b and join.
            Assert.AreEqual(4, ((Sequence)actual.Result).Activities.Count);
        }
    }
}
