/*
 * Defines a reusable MSTest suite that checks how an IBPMNFlowNodesBlock2BlockTransformer regroups
 * a flat BPMN flow graph into nested blocks. SetUpFixture calls the subclass's CreateSut before
 * every test to get a transformer. A test builds a process with the tProcessCtor builder, and
 * CreateBPMNProcess stores the resulting input block in _bpmnProcess. The test then calls
 * Transform and walks the result through FlowNodeIn, GetNextNodesInFlowFrom, AllNodes and NodeOut.
 * The tests expect each diverging node, its branches and their meeting node to be wrapped in a
 * block whose Id is "block_" followed by that node's Id, with each branch wrapped in its own
 * block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Evdatia.BPMN2WF.BPMN.BlockModel
{
    /// <summary>
    /// The class is generic over the transformer type, so one set of expectations can run against
    /// any implementation. Being abstract, it runs only through concrete subclasses that implement
    /// CreateSut.
    /// </summary>
    [TestClass]
    public abstract class BPMNProcessToBlocksTestFixture<T> where T : IBPMNFlowNodesBlock2BlockTransformer
    {
        #region Protected Fields

        /// <summary>
        /// Input graph built by CreateBPMNProcess. It stays null until a test calls that method, so
        /// a test must build its process before calling Transform. Two tests also read its
        /// FlowNodeIn to query the transformed result.
        /// </summary>
        protected BPMNFlowNodesBlock _bpmnProcess;

        /// <summary>
        /// Reassigned before each test from CreateSut. Whether tests share one instance depends on
        /// what the subclass returns.
        /// </summary>
        protected T _sut;

        #endregion Protected Fields

        #region Public Methods

        [TestInitialize]
        public void SetUpFixture()
        {
            _sut = CreateSut();
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Each concrete fixture implements this to supply the transformer under test. It is called
        /// once per test through SetUpFixture.
        /// </summary>
        protected abstract T CreateSut();

        /// <summary>
        /// Turns builder output into the input block the transformer expects. The process becomes
        /// the only root element of a definitions object, and the factory derives a
        /// BPMNFlowNodesBlock from it. This is the only place _bpmnProcess is set, so it must run
        /// before _sut.Transform.
        /// </summary>
        protected void CreateBPMNProcess(tProcessCtor tProcessCtor)
        {
            tProcess offer = tProcessCtor.Create();

            tDefinitions defs = new tDefinitionsCtor().With(new tRootElement[] {offer}).Create();

            _bpmnProcess = new BPMNFlowNodesBlockFactory().CreateBPMNFlowNodesBlock(defs);
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Checks that the node found at a position is the very instance the block returns for the
        /// expected Id, not merely an equal one. Blocks are passed here too, so the type check does
        /// not tell plain nodes from blocks. It does fail on null, which AreSame alone would let
        /// through when the lookup also returns null.
        /// </summary>
        private static void Verify(BPMNFlowNodesBlock actual, string expectedNodeId, BPMNFlowNode actualNode)
        {
            Assert.AreSame(actual.GetBPMNFlowNodeById(expectedNodeId), actualNode,
                           string.Format("actual: {0}", actualNode));
            Assert.IsInstanceOfType(actualNode, typeof (BPMNFlowNode));
        }

        /// <summary>
        /// Same identity check as Verify, but it also requires a BPMNFlowNodesBlock, so use it
        /// where the expected Id names a block. The message prints both the expected and the found
        /// node.
        /// </summary>
        private static void VerifyBlock(BPMNFlowNodesBlock actual, string expectedNodeId, BPMNFlowNode actualNode)
        {
            Assert.AreSame(actual.GetBPMNFlowNodeById(expectedNodeId), actualNode,
                           string.Format("Expected: {0} /// Actual: {1}", actual.GetBPMNFlowNodeById(expectedNodeId),
                                         actualNode));
            Assert.IsInstanceOfType(actualNode, typeof (BPMNFlowNodesBlock));
        }

        /// <summary>
        /// Used on FlowNodeIn to show that a block's entry is a plain node rather than a nested
        /// block.
        /// </summary>
        private static void IsFlowNode(BPMNFlowNode actual)
        {
            Assert.IsNotInstanceOfType(actual, typeof (BPMNFlowNodesBlock));
        }

        private static void IsBlock(BPMNFlowNode actual)
        {
            Assert.IsInstanceOfType(actual, typeof (BPMNFlowNodesBlock));
        }

        #endregion Private Methods

        #region T1

        /// <summary>
        /// A straight chain with no branching. The transformer is expected to leave all four nodes
        /// as plain nodes in the top-level block, so following first successors from FlowNodeIn
        /// visits _id1, _id2, _id3, _id4.
        /// </summary>
        [TestMethod]
        public void CreateBlock_inco_sequential_flow()
        {
            CreateBPMNProcess(
                new tProcessCtor()
                    .WithStartEvent("_id1")
                    .Flow("_id1", "_id2")
                    .Flow("_id2", "_id3")
                    .Flow("_id3", "_id4"));

            BPMNFlowNodesBlock actual = _sut.Transform(_bpmnProcess);

            BPMNFlowNode start = actual.FlowNodeIn;
            // In a chain each node has exactly one successor, so [0] is the only entry.
            BPMNFlowNode elem1 = actual.GetNextNodesInFlowFrom(start)[0];
            BPMNFlowNode elem2 = actual.GetNextNodesInFlowFrom(elem1)[0];
            BPMNFlowNode elem3 = actual.GetNextNodesInFlowFrom(elem2)[0];

            Verify(actual, "_id1", start);
            Verify(actual, "_id2", elem1);
            Verify(actual, "_id3", elem2);
            Verify(actual, "_id4", elem3);
            // The tests expect NodeOut to be null whenever the flow ends inside a block rather
            // than continuing past it, which is the case here at top level.
            Assert.AreEqual(null, actual.NodeOut);
        }

        /// <summary>
        /// _id2 splits into two one-node branches that both lead to _id_end. The expected top level
        /// holds _id1 and block__id2, which is 2 nodes. block__id2 holds _id2, block__id_a_branch,
        /// block__id_b_branch and _id_end, which is 4 nodes. _id_end is the shared successor of
        /// both branch blocks.
        /// </summary>
        [TestMethod]
        public void CreateBlock_inco_diverging_into_2_branches_both_converging_again()
        {
            CreateBPMNProcess(
                new tProcessCtor()
                    .WithStartEvent("_id1")
                    .Flow("_id1", "_id2")
                    .Flow("_id2", "_id_a_branch")
                    .Flow("_id2", "_id_b_branch")
                    .Flow("_id_a_branch", "_id_end")
                    .Flow("_id_b_branch", "_id_end"));

            BPMNFlowNodesBlock actual = _sut.Transform(_bpmnProcess);

            IList<BPMNFlowNode> nodesFrom1 = actual.AllNodes;

            Assert.AreEqual(2, nodesFrom1.Count);

            IsFlowNode(actual.FlowNodeIn);
            Verify(actual, "_id1", actual.FlowNodeIn);

            // The single expected successor is the whole diverging region collapsed into one
            // block.
            IList<BPMNFlowNode> nodesFrom2 = actual.GetNextNodesInFlowFrom(actual.FlowNodeIn);
            Assert.AreEqual(1, nodesFrom2.Count);

            IsBlock(nodesFrom2[0]);
            Verify(actual, "block__id2", nodesFrom2[0]);
            // _id_end is inside the block and leads nowhere, so the block has no successor at top
            // level.
            Assert.AreEqual(0, actual.GetNextNodesInFlowFrom(nodesFrom2[0]).Count);

            BPMNFlowNodesBlock block2 = (BPMNFlowNodesBlock) nodesFrom2[0];

            IList<BPMNFlowNode> nodesFrom3 = block2.AllNodes;

            Assert.AreEqual(4, nodesFrom3.Count);

            IsFlowNode(block2.FlowNodeIn);
            // Verify looks up "_id2" on the top-level result, so the tests expect
            // GetBPMNFlowNodeById to also find nodes nested inside child blocks.
            Verify(actual, "_id2", block2.FlowNodeIn);

            // Block branch_a
            var nodeOfBlock_BranchA = (BPMNFlowNodesBlock) nodesFrom3
                                                               .First(x => x.Id == "block__id_a_branch");

            // Block branch_b
            var nodeOfBlock_BranchB = (BPMNFlowNodesBlock) nodesFrom3
                                                               .First(x => x.Id == "block__id_b_branch");

            // Compared as sets because this test does not check the order of the two branch
            // blocks, unlike later tests that index by position.
            CollectionAssert.AreEquivalent(
                new BPMNFlowNodesBlock[] {nodeOfBlock_BranchA, nodeOfBlock_BranchB},
                (System.Collections.ICollection) block2.GetNextNodesInFlowFrom(block2.FlowNodeIn));

            Assert.AreEqual(1,
                            block2.GetNextNodesInFlowFrom(nodeOfBlock_BranchA).Count);
            Assert.AreEqual(1,
                            block2.GetNextNodesInFlowFrom(nodeOfBlock_BranchB).Count);
            Assert.AreEqual(true,
                            block2.GetNextNodesInFlowFrom(nodeOfBlock_BranchA).Any(x => x.Id == "_id_end"));
            Assert.AreEqual(true,
                            block2.GetNextNodesInFlowFrom(nodeOfBlock_BranchB).Any(x => x.Id == "_id_end"));
            // _id_end has no outgoing flow, so the diverging block has no exit and NodeOut stays
            // null. Compare CreateBlock_, where the meeting node leads on and becomes NodeOut.
            Assert.AreEqual(null, block2.NodeOut);

            // A branch block's AllNodes counts only its own nodes: 1 here.
            Assert.AreEqual(1, nodeOfBlock_BranchA.AllNodes.Count);
            Verify(actual,
                   "_id_a_branch",
                   nodeOfBlock_BranchA.FlowNodeIn);
            // A one-node branch block starts and ends with the same node, so FlowNodeIn and
            // NodeOut are the same instance. NodeOut is set because the branch continues to
            // _id_end.
            Assert.AreSame(nodeOfBlock_BranchA.FlowNodeIn,
                           nodeOfBlock_BranchA.NodeOut);

            Assert.AreEqual(1, nodeOfBlock_BranchB.AllNodes.Count);
            Verify(actual,
                   "_id_b_branch",
                   nodeOfBlock_BranchB.FlowNodeIn);
            Assert.AreSame(nodeOfBlock_BranchB.FlowNodeIn,
                           nodeOfBlock_BranchB.NodeOut);
        }

        /// <summary>
        /// Same split as the previous test, but each branch has two nodes. Each branch block
        /// therefore holds 2 nodes, and its NodeOut is the second node (for example
        /// _id_a_branch_elem1), not the entry.
        /// </summary>
        [TestMethod]
        public void CreateBlock_inco_diverging_into_2_branches_both_having_sequential_flows_and_finally_converging_again()
        {
            CreateBPMNProcess(
                new tProcessCtor()
                    .WithStartEvent("_id1")
                    .Flow("_id1", "_id2")
                    .Flow("_id2", "_id_a_branch")
                    .Flow("_id2", "_id_b_branch")
                    .Flow("_id_a_branch", "_id_a_branch_elem1")
                    .Flow("_id_b_branch", "_id_b_branch_elem1")
                    .Flow("_id_a_branch_elem1", "_id_end")
                    .Flow("_id_b_branch_elem1", "_id_end"));

            BPMNFlowNodesBlock actual = _sut.Transform(_bpmnProcess);

            IList<BPMNFlowNode> nodesFrom1 = actual.AllNodes;

            Assert.AreEqual(2, nodesFrom1.Count);

            IsFlowNode(actual.FlowNodeIn);
            Verify(actual, "_id1", actual.FlowNodeIn);

            IList<BPMNFlowNode> nodesFrom2 = actual.GetNextNodesInFlowFrom(actual.FlowNodeIn);
            Assert.AreEqual(1, nodesFrom2.Count);

            IsBlock(nodesFrom2[0]);
            Verify(actual, "block__id2", nodesFrom2[0]);
            Assert.AreEqual(0, actual.GetNextNodesInFlowFrom(nodesFrom2[0]).Count);

            BPMNFlowNodesBlock block2 = (BPMNFlowNodesBlock) nodesFrom2[0];

            IList<BPMNFlowNode> nodesFrom3 = block2.AllNodes;

            Assert.AreEqual(4, nodesFrom3.Count);

            IsFlowNode(block2.FlowNodeIn);
            Verify(actual, "_id2", block2.FlowNodeIn);

            // Block branch_a
            var nodeOfBlock_BranchA = (BPMNFlowNodesBlock) nodesFrom3
                                                               .First(x => x.Id == "block__id_a_branch");

            // Block branch_b
            var nodeOfBlock_BranchB = (BPMNFlowNodesBlock) nodesFrom3
                                                               .First(x => x.Id == "block__id_b_branch");

            CollectionAssert.AreEquivalent(
                new BPMNFlowNodesBlock[] {nodeOfBlock_BranchA, nodeOfBlock_BranchB},
                (System.Collections.ICollection) block2.GetNextNodesInFlowFrom(block2.FlowNodeIn));

            Assert.AreEqual(1,
                            block2.GetNextNodesInFlowFrom(nodeOfBlock_BranchA).Count);
            Assert.AreEqual(1,
                            block2.GetNextNodesInFlowFrom(nodeOfBlock_BranchB).Count);
            Assert.AreEqual(true,
                            block2.GetNextNodesInFlowFrom(nodeOfBlock_BranchA).Any(x => x.Id == "_id_end"));
            Assert.AreEqual(true,
                            block2.GetNextNodesInFlowFrom(nodeOfBlock_BranchB).Any(x => x.Id == "_id_end"));
            Assert.AreEqual(null, block2.NodeOut);

            // The branch block holds _id_a_branch and _id_a_branch_elem1.
            Assert.AreEqual(2, nodeOfBlock_BranchA.AllNodes.Count);
            Verify(actual,
                   "_id_a_branch",
                   nodeOfBlock_BranchA.FlowNodeIn);
            Verify(actual,
                   "_id_a_branch_elem1",
                   nodeOfBlock_BranchA.GetNextNodesInFlowFrom(nodeOfBlock_BranchA.FlowNodeIn)[0]);
            Assert.AreSame(actual.GetBPMNFlowNodeById("_id_a_branch_elem1"),
                           nodeOfBlock_BranchA.NodeOut);

            Assert.AreEqual(2, nodeOfBlock_BranchB.AllNodes.Count);
            Verify(actual,
                   "_id_b_branch",
                   nodeOfBlock_BranchB.FlowNodeIn);
            Verify(actual,
                   "_id_b_branch_elem1",
                   nodeOfBlock_BranchB.GetNextNodesInFlowFrom(nodeOfBlock_BranchB.FlowNodeIn)[0]);
            Assert.AreSame(actual.GetBPMNFlowNodeById("_id_b_branch_elem1"),
                           nodeOfBlock_BranchB.NodeOut);
        }

        /// <summary>
        /// Like the two-branch cases, but the meeting node elem_end leads on to end. The expected
        /// top level is start, block_elem_start and end, which is 3 nodes. elem_end becomes the
        /// block's NodeOut because the flow continues past it, and end stays outside as the block's
        /// successor.
        /// </summary>
        [TestMethod]
        public void CreateBlock_()
        {
            CreateBPMNProcess(
                new tProcessCtor()
                    .WithStartEvent("start")
                    .Flow("start", "elem_start")
                    .Flow("elem_start", "branch_a")
                    .Flow("elem_start", "branch_b")
                    .Flow("branch_a", "elem_end")
                    .Flow("branch_b", "elem_end")
                    .Flow("elem_end", "end"));

            BPMNFlowNodesBlock actual = _sut.Transform(_bpmnProcess);

            Assert.AreEqual(3, actual.AllNodes.Count);
            IsFlowNode(actual.FlowNodeIn);
            Verify(actual, "start", actual.FlowNodeIn);

            IList<BPMNFlowNode> nodesFrom2 = actual.GetNextNodesInFlowFrom(actual.FlowNodeIn);

            Assert.AreEqual(1, nodesFrom2.Count);

            var blockYay = (BPMNFlowNodesBlock) nodesFrom2[0];

            Verify(actual, "block_elem_start", blockYay);
            Verify(actual, "elem_start", blockYay.FlowNodeIn);

            IList<BPMNFlowNode> nodesFrom4 = blockYay.GetNextNodesInFlowFrom(blockYay.FlowNodeIn);

            Assert.AreEqual(2, nodesFrom4.Count);

            BPMNFlowNode branchA = blockYay.GetNextNodesInFlowFrom(nodesFrom4[0])[0];
            BPMNFlowNode branchB = blockYay.GetNextNodesInFlowFrom(nodesFrom4[1])[0];

            // Both branches must reach the same elem_end instance, and that instance is also the
            // block's exit.
            Assert.AreEqual(branchA, blockYay.NodeOut);
            Assert.AreEqual(branchA, branchB);

            Assert.AreEqual("elem_end", branchA.Id);

            // The casts and Id checks assume the branch blocks come back in the order their flows
            // were declared: [0] for branch_a, [1] for branch_b.
            var blockBranchA = (BPMNFlowNodesBlock) nodesFrom4[0];
            var blockBranchB = (BPMNFlowNodesBlock) nodesFrom4[1];

            Assert.AreEqual("block_branch_a", blockBranchA.Id);
            Assert.AreEqual("block_branch_b", blockBranchB.Id);

            Assert.AreEqual("branch_a", blockBranchA.FlowNodeIn.Id);
            Assert.AreEqual("branch_b", blockBranchB.FlowNodeIn.Id);

            Assert.AreSame(blockBranchA.FlowNodeIn,
                           blockBranchA.NodeOut);
            Assert.AreSame(blockBranchB.FlowNodeIn,
                           blockBranchB.NodeOut);

            // After the whole diverging region, the next top-level node is end, a plain node.
            IList<BPMNFlowNode> nodesFrom6 = actual.GetNextNodesInFlowFrom(nodesFrom2[0]);

            Assert.AreEqual(1, nodesFrom6.Count);
            Assert.IsInstanceOfType(nodesFrom6[0], typeof (BPMNFlowNode));

            Assert.AreEqual("end",
                            nodesFrom6[0].Id);

            Assert.AreSame(null,
                           actual.NodeOut);
        }

        /// <summary>
        /// Same graph as CreateBlock_ without the final end node. elem_end is therefore the last
        /// node of the block, and NodeOut is expected to be null.
        /// </summary>
        [TestMethod]
        public void CreateBlock()
        {
            CreateBPMNProcess(
                new tProcessCtor()
                    .WithStartEvent("start")
                    .Flow("start", "elem_start")
                    .Flow("elem_start", "branch_a")
                    .Flow("elem_start", "branch_b")
                    .Flow("branch_a", "elem_end")
                    .Flow("branch_b", "elem_end"));

            // The start node is taken from the input _bpmnProcess rather than from the result, so
            // this query depends on the transformed block accepting the input's start node. Its
            // first successor is expected to be the block for elem_start.
            var block =
                (BPMNFlowNodesBlock)
                _sut.Transform(_bpmnProcess).GetNextNodesInFlowFrom(_bpmnProcess.FlowNodeIn)[0];

            IList<BPMNFlowNode> nodes = block.AllNodes;

            // The four nodes are elem_start, block_branch_a, block_branch_b and elem_end.
            Assert.AreEqual(4, nodes.Count);

            Assert.IsInstanceOfType(block.FlowNodeIn, typeof (BPMNFlowNode));
            Assert.AreEqual("elem_start", block.FlowNodeIn.Id);

            IList<BPMNFlowNode> nodesOut = block.GetNextNodesInFlowFrom(block.FlowNodeIn);

            Assert.AreEqual(2, nodesOut.Count);

            // Indexed access assumes the branch blocks keep the declared flow order.
            var branchA = (BPMNFlowNodesBlock) nodesOut[0];
            var branchB = (BPMNFlowNodesBlock) nodesOut[1];

            Assert.AreEqual("block_branch_a", branchA.Id);
            Assert.AreEqual("block_branch_b", branchB.Id);

            Assert.AreEqual("branch_a", branchA.FlowNodeIn.Id);
            Assert.AreEqual("branch_b", branchB.FlowNodeIn.Id);

            Assert.AreSame(branchA.FlowNodeIn, branchA.NodeOut);
            Assert.AreSame(branchB.FlowNodeIn, branchB.NodeOut);

            IList<BPMNFlowNode> nodesOutOut = block.GetNextNodesInFlowFrom(nodesOut[0]);

            Assert.AreEqual(1, nodesOutOut.Count);

            Assert.IsInstanceOfType(nodesOutOut[0], typeof (BPMNFlowNode));
            Assert.AreEqual("elem_end",
                            nodesOutOut[0].Id);

            Assert.AreEqual(null, block.NodeOut);
        }

        #endregion

        #region T2 BPMN Process to Block

        /// <summary>
        /// Two diverge/converge regions separated by straight runs. The expected top-level chain
        /// has 11 nodes: seq1_1, seq1_2, seq1_3, block_div1, seq2_1, seq2_2, seq2_3, block_div2,
        /// seq3_1, seq3_2, seq3_3. Each converging node (conv1, conv2) sits inside its block, so
        /// seq2_1 follows block_div1 directly.
        /// </summary>
        [TestMethod]
        public void CreateBlock_inco_longer_sequential_flow_diverging_converging_longer_sequential_flow_diverging_converging_longer_sequential_flow()
        {
            CreateBPMNProcess(
                new tProcessCtor()
                    .WithStartEvent("seq1_1")
                    .Flow("seq1_1", "seq1_2")
                    .Flow("seq1_2", "seq1_3")
                    .Flow("seq1_3", "div1")
                    .Flow("div1", "div1_branch_a")
                    .Flow("div1", "div1_branch_b")
                    .Flow("div1_branch_a", "conv1")
                    .Flow("div1_branch_b", "conv1")
                    .Flow("conv1", "seq2_1")
                    .Flow("seq2_1", "seq2_2")
                    .Flow("seq2_2", "seq2_3")
                    .Flow("seq2_3", "div2")
                    .Flow("div2", "div2_branch_a")
                    .Flow("div2", "div2_branch_b")
                    .Flow("div2_branch_a", "conv2")
                    .Flow("div2_branch_b", "conv2")
                    .Flow("conv2", "seq3_1")
                    .Flow("seq3_1", "seq3_2")
                    .Flow("seq3_2", "seq3_3"));

            // Despite its name, this is the top-level result of the transform.
            BPMNFlowNodesBlock block2 = _sut.Transform(_bpmnProcess);

            BPMNFlowNode elem_seq1_1 = block2.FlowNodeIn;
            BPMNFlowNode elem_seq1_2 = block2.GetNextNodesInFlowFrom(elem_seq1_1)[0];
            BPMNFlowNode elem_seq1_3 = block2.GetNextNodesInFlowFrom(elem_seq1_2)[0];
            // The first successor of seq1_3 is the whole region as one block, not div1 itself.
            BPMNFlowNode elem_block_div1 = block2.GetNextNodesInFlowFrom(elem_seq1_3)[0];
            BPMNFlowNode elem_block_seq2_1 = block2.GetNextNodesInFlowFrom(elem_block_div1)[0];
            BPMNFlowNode elem_block_seq2_2 = block2.GetNextNodesInFlowFrom(elem_block_seq2_1)[0];
            BPMNFlowNode elem_block_seq2_3 = block2.GetNextNodesInFlowFrom(elem_block_seq2_2)[0];
            BPMNFlowNode elem_block_div2 = block2.GetNextNodesInFlowFrom(elem_block_seq2_3)[0];
            BPMNFlowNode elem_seq3_1 = block2.GetNextNodesInFlowFrom(elem_block_div2)[0];
            BPMNFlowNode elem_seq3_2 = block2.GetNextNodesInFlowFrom(elem_seq3_1)[0];
            BPMNFlowNode elem_seq3_3 = block2.GetNextNodesInFlowFrom(elem_seq3_2)[0];

            Verify(block2, "seq1_1", elem_seq1_1);
            Verify(block2, "seq1_2", elem_seq1_2);
            Verify(block2, "seq1_3", elem_seq1_3);
            VerifyBlock(block2, "block_div1", elem_block_div1);
            Verify(block2, "seq2_1", elem_block_seq2_1);
            Verify(block2, "seq2_2", elem_block_seq2_2);
            Verify(block2, "seq2_3", elem_block_seq2_3);
            VerifyBlock(block2, "block_div2", elem_block_div2);
            Verify(block2, "seq3_1", elem_seq3_1);
            Verify(block2, "seq3_2", elem_seq3_2);
            Verify(block2, "seq3_3", elem_seq3_3);

            var div1 = (BPMNFlowNodesBlock) elem_block_div1;

            Verify(block2,
                   "div1",
                   div1.FlowNodeIn);
            // Indexes 0 and 1 follow the order in which div1's outgoing flows were declared.
            VerifyBlock(block2,
                        "block_div1_branch_a",
                        div1.GetNextNodesInFlowFrom(div1.FlowNodeIn)[0]);
            VerifyBlock(block2,
                        "block_div1_branch_b",
                        div1.GetNextNodesInFlowFrom(div1.FlowNodeIn)[1]);
            Verify(block2,
                   "conv1",
                   div1.GetNextNodesInFlowFrom(div1.GetNextNodesInFlowFrom(div1.FlowNodeIn)[0])[0]);
            Verify(block2,
                   "conv1",
                   div1.GetNextNodesInFlowFrom(div1.GetNextNodesInFlowFrom(div1.FlowNodeIn)[1])[0]);
            // conv1 leads on to seq2_1, so it is the exit of block_div1.
            Verify(block2,
                   "conv1",
                   div1.NodeOut);
        }

        /// <summary>
        /// div1 has four branches. Only a and b meet at conv1, while c and d end without a
        /// successor. All four are expected to become branch blocks inside block_div1, with conv1
        /// as the successor of the first two only.
        /// </summary>
        [TestMethod]
        public void CreateBlock_inco_diverging_but_not_all_branches_converging_again()
        {
            CreateBPMNProcess(
                new tProcessCtor()
                    .WithStartEvent("start")
                    .Flow("start", "div1")
                    .Flow("div1", "div1_branch_a")
                    .Flow("div1", "div1_branch_b")
                    .Flow("div1", "div1_branch_c")
                    .Flow("div1", "div1_branch_d")
                    .Flow("div1_branch_a", "conv1")
                    .Flow("div1_branch_b", "conv1"));

            // As in CreateBlock, the input's start node is used to reach the first block, here
            // block_div1.
            var block2 =
                (BPMNFlowNodesBlock)
                _sut.Transform(_bpmnProcess).GetNextNodesInFlowFrom(_bpmnProcess.FlowNodeIn)[0];

            //  Node div1
            BPMNFlowNode block_div1 = block2.FlowNodeIn;

            //  Block div1_branch_a
            BPMNFlowNodesBlock block_div1_branch_a = (BPMNFlowNodesBlock)
                                                     block2
                                                         .GetNextNodesInFlowFrom(block_div1)
                                                         .First(x => x.Id == "block_div1_branch_a");

            //  Block div1_branch_b
            BPMNFlowNodesBlock block_div1_branch_b = (BPMNFlowNodesBlock)
                                                     block2
                                                         .GetNextNodesInFlowFrom(block_div1)
                                                         .First(x => x.Id == "block_div1_branch_b");

            //  Block div1_branch_c
            BPMNFlowNodesBlock block_div1_branch_c = (BPMNFlowNodesBlock)
                                                     block2
                                                         .GetNextNodesInFlowFrom(block_div1)
                                                         .First(x => x.Id == "block_div1_branch_c");

            //  Block div1_branch_d
            BPMNFlowNodesBlock block_div1_branch_d = (BPMNFlowNodesBlock)
                                                     block2
                                                         .GetNextNodesInFlowFrom(block_div1)
                                                         .First(x => x.Id == "block_div1_branch_d");

            //  Node conv1 / div1_branch_a
            BPMNFlowNode node_conv1 = block2.GetNextNodesInFlowFrom(block_div1_branch_a)[0];

            //  Node conv1 / div1_branch_b
            BPMNFlowNode node_conv1_2 = block2.GetNextNodesInFlowFrom(block_div1_branch_b)[0];

            Verify(block2, "div1", block_div1);

            VerifyBlock(block2, "block_div1_branch_a", block_div1_branch_a);
            VerifyBlock(block2, "block_div1_branch_b", block_div1_branch_b);
            VerifyBlock(block2, "block_div1_branch_c", block_div1_branch_c);
            VerifyBlock(block2, "block_div1_branch_d", block_div1_branch_d);

            Verify(block2, "conv1", node_conv1);
            Verify(block2, "conv1", node_conv1_2);

            // Branches c and d lead nowhere, so their blocks have no successors inside block_div1.
            Assert.AreEqual(0,
                            block2.GetNextNodesInFlowFrom(block_div1_branch_c).Count);
            Assert.AreEqual(0,
                            block2.GetNextNodesInFlowFrom(block_div1_branch_d).Count);

            // One-node branches that continue to conv1 get their only node as NodeOut. The
            // dead-end branches c and d get null.
            Assert.AreEqual(block2.GetBPMNFlowNodeById("div1_branch_a"),
                            block_div1_branch_a.NodeOut);
            Assert.AreEqual(block2.GetBPMNFlowNodeById("div1_branch_b"),
                            block_div1_branch_b.NodeOut);
            Assert.AreEqual(null,
                            block_div1_branch_d.NodeOut);
            Assert.AreEqual(null,
                            block_div1_branch_c.NodeOut);
            Assert.AreEqual(null,
                            block_div1_branch_d.NodeOut);
        }

        /// <summary>
        /// MSTest skips this test because of Ignore. It uses Branch instead of Flow for g1's two
        /// outgoing edges: one goes straight to g2, the other through u1 to g2.
        /// </summary>
        [Ignore]
        [TestMethod]
        public void CreateBlock_inco_TStyle_01()
        {
            CreateBPMNProcess(
                new tProcessCtor()
                    .WithStartEvent("s")
                    .Flow("s", "g1")
                    .Branch("g1", "u1")
                    .Branch("g1", "g2")
                    .Flow("u1", "g2"));

            BPMNFlowNodesBlock actual = _sut.Transform(_bpmnProcess);

            BPMNFlowNode s = actual.FlowNodeIn;
            IList<BPMNFlowNode> nodesAfterS = actual.GetNextNodesInFlowFrom(s);

            #region General

            // The top level is expected to hold s and block_g1.
            Assert.AreEqual(2, actual.AllNodes.Count);

            #endregion

            Verify(actual, "s", s);
            Assert.AreEqual(1, nodesAfterS.Count);
            VerifyBlock(actual, "block_g1", nodesAfterS[0]);
            var g1 = (BPMNFlowNodesBlock) nodesAfterS[0];
            Verify(g1,
                   "g1",
                   g1.FlowNodeIn);

            // The three nodes are g1, block_u1 and g2. Only the detour through u1 is wrapped in a
            // block, and the direct edge reaches g2 as a plain node.
            Assert.AreEqual(3,
                            g1.AllNodes.Count());

            var u1 =
                (BPMNFlowNodesBlock)
                g1.AllNodes.First(
                    x =>
                    x.Id ==
                    "block_u1");

            var g2 = g1.AllNodes.First(
                x =>
                x.Id == "g2");

            Assert.AreSame(actual.GetBPMNFlowNodeById("u1"),
                           u1.FlowNodeIn);
            Assert.AreSame(actual.GetBPMNFlowNodeById("u1"),
                           u1.NodeOut);
            Assert.AreSame(actual.GetBPMNFlowNodeById("g2"),
                           g1.GetNextNodesInFlowFrom(u1)[0]);
            // Index 1 assumes g1's successors come in declaration order, with the direct edge to
            // g2 declared second.
            Assert.AreSame(g2,
                           g1.GetNextNodesInFlowFrom(g1.FlowNodeIn)[1]);
        }

        #endregion
    }
}
