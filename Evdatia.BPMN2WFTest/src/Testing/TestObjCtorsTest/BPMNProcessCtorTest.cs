/*
 * Checks BPMNProcessCtor: Create on an empty builder yields a block, and both With overloads
 * return the same builder for chaining. Nodes and sequence flows added through With show up in the
 * built block, both in its collections and through the id lookups. SetUp creates three flow nodes
 * with the default node builder and one sequence flow with id "id" before every test. The node
 * test also shows that nodes added over two separate With calls accumulate.
 */
namespace Evdatia.BPMN2WF.Testing.TestObjCtorsTest
{
    using Microsoft.VisualStudio.TestTools.UnitTesting;
    using Rhino.Mocks;
    using Evdatia.BPMN2WF.BPMN.Model;
    using System;
    using System.Linq;
    using Evdatia.BPMN2WF.Testing.TestObjCtors;
    using System.Activities.Presentation.Model;
    using Evdatia.BPMN2WF.BPMN.Schemas;

    [TestClass]
    public class BPMNProcessCtorTest
    {
        BPMNProcessCtor _sut;
        BPMNFlowNode _flowNode1;
        BPMNFlowNode _flowNode2;
        BPMNFlowNode _flowNode3;
        BPMNSequenceFlow _seqFlow1;

        [TestInitialize]
        public void SetUp()
        {
            _flowNode1 = new BPMNFlowNodeCtor().Create();
            _flowNode2 = new BPMNFlowNodeCtor().Create();
            _flowNode3 = new BPMNFlowNodeCtor().Create();
            _seqFlow1 = new BPMNSequenceFlowCtor().WithId("id").Create();
            _sut = new BPMNProcessCtor();
        }

        [TestMethod]
        public void Create()
        {
            BPMNFlowNodesBlock actual = _sut.Create();
            Assert.IsNotNull(actual);
        }

        [TestMethod]
        public void With_BPMNFlowNode_is_chaining()
        {
            Assert.AreSame(_sut, _sut.With(_flowNode1));
        }

        [TestMethod]
        public void With_BPMNFlowNode_Create()
        {
            var bpmnProcessCtor = _sut.With(_flowNode1);

            // The params overload adds two nodes on top of the one already added, giving three in
            // total.
            BPMNFlowNodesBlock actual = bpmnProcessCtor.With(_flowNode2, _flowNode3).Create();

            Assert.AreEqual(3, actual.BPMNFlowNodes.Count);
            Assert.AreEqual(true, actual.BPMNFlowNodes.Contains(_flowNode1));
            Assert.AreEqual(true, actual.BPMNFlowNodes.Contains(_flowNode2));
            Assert.AreEqual(true, actual.BPMNFlowNodes.Contains(_flowNode3));
            // This lookup passing depends on the three default-built nodes having distinct ids.
            Assert.AreEqual(_flowNode1, actual.GetBPMNFlowNodeById(_flowNode1.Id));
            Assert.AreEqual(_flowNode2, actual.GetBPMNFlowNodeById(_flowNode2.Id));
            Assert.AreEqual(_flowNode3, actual.GetBPMNFlowNodeById(_flowNode3.Id));
        }

        [TestMethod]
        public void With_BPMNSequenceFlow_is_chaining()
        {
            Assert.AreSame(_sut, _sut.With(_seqFlow1));
        }

        [TestMethod]
        public void With_BPMNSequenceFlow_Create()
        {
            BPMNFlowNodesBlock actual = _sut.With(_seqFlow1).Create();

            Assert.AreEqual(1, actual.BPMNSequenceFlows.Count);
            Assert.AreEqual(true, actual.BPMNSequenceFlows.Contains(_seqFlow1));
            // AreSame checks that the block stores the given instance and not a copy.
            Assert.AreSame(_seqFlow1, actual.GetBPMNSequenceFlowById(_seqFlow1.Id));
        }
    }
}
