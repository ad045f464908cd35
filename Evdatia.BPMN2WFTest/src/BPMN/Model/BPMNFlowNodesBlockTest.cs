/*
 * Tests three graph queries of BPMNFlowNodesBlock: ancestry through a loop, cutting a sub-block
 * between two nodes, and folding a block back into its parent. Create wraps each tProcess in
 * definitions and passes them through BPMNFlowNodesBlockFactory, so the graph under test is the
 * factory's rather than one built by hand.
 */
using System.Linq;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Evdatia.BPMN2WF.BPMN.Model
{
    /// <summary>
    /// The graph queries the regrouping rests on, on processes built by the block factory.
    /// </summary>
    [TestClass]
    public class BPMNFlowNodesBlockTest
    {
        private static BPMNFlowNodesBlock Create(tProcessCtor tProcessCtor)
        {
            tDefinitions tDefinitions = new tDefinitionsCtor().With(tProcessCtor.Create()).Create();
            return new BPMNFlowNodesBlockFactory().CreateBPMNFlowNodesBlock(tDefinitions);
        }

        [TestMethod]
        public void IsAncestorOf_ends_on_a_loop()
        {
            // "check" leads back to "task"; "start" is reached from nowhere.
            BPMNFlowNodesBlock process = Create(new tProcessCtor()
                .WithStartEvent("start")
                .Flow("start", "task")
                .Flow("task", "check")
                .Branch("check", "task")
                .Branch("check", "end"));

            // The branch from check leads directly to end.
            Assert.IsTrue(process.IsAncestorOf("check", "end"));
            // A node counts as its own ancestor when a cycle leads back to it, here task → check →
            // task. That the call returns at all shows the search stops on the loop.
            Assert.IsTrue(process.IsAncestorOf("task", "task"));
            // Start has no incoming flow, so no node is its ancestor.
            Assert.IsFalse(process.IsAncestorOf("task", "start"));
        }

        [TestMethod]
        public void GetBPMNSubProcess_stops_before_the_end_node()
        {
            BPMNFlowNodesBlock process = Create(new tProcessCtor()
                .WithStartEvent("start")
                .Flow("start", "split")
                .Branch("split", "a")
                .Branch("split", "b")
                .Flow("a", "join")
                .Flow("b", "join")
                .Flow("join", "after"));

            // The bounds are a and join. Join is the end node and is excluded, and b cannot be
            // reached from a, so only a remains.
            BPMNFlowNodesBlock actual = process.GetBPMNSubProcess(
                process.GetBPMNFlowNodeById("a"), process.GetBPMNFlowNodeById("join"));

            CollectionAssert.AreEqual(new[] { "a" }, actual.AllNodes.Select(x => x.Id).ToArray());
        }

        [TestMethod]
        public void Reduce_a_block_opening_at_the_entry_makes_it_the_entry()
        {
            BPMNFlowNodesBlock process = Create(new tProcessCtor()
                .WithStartEvent("start")
                .Flow("start", "a")
                .Flow("a", "b"));
            // The hand-built block starts at the process's entry, holds start → a and exits at a.
            // This is the case where the reduced block opens at the entry itself.
            var block = new BPMNFlowNodesBlock(process.FlowNodeIn);
            block.AddFlow(process.FlowNodeIn, process.GetBPMNFlowNodeById("a"));
            block.NodeOut = process.GetBPMNFlowNodeById("a");

            BPMNFlowNodesBlock actual = process.Reduce(block);

            // After Reduce, the block object itself stands as the entry node, and its single
            // successor is b, which followed a before.
            Assert.AreSame(block, actual.FlowNodeIn);
            Assert.AreEqual("b", actual.GetNextNodesInFlowFrom(actual.FlowNodeIn).Single().Id);
        }
    }
}
