/*
 * Checks the fluent setters of the sequence-flow constructor. Each setter returns the same
 * constructor so calls can be chained. WithId sets the flow's Id. WithFlowTo and WithFlowFrom copy
 * the given node's id into targetRef and sourceRef on the underlying element.
 */
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Evdatia.BPMN2WF.Testing.TestObjCtorsTest
{
    [TestClass]
    public class BPMNSequenceFlowCtorTest
    {
        BPMNSequenceFlowCtor _sut;

        [TestInitialize]
        public void SetUp()
        {
            _sut = new BPMNSequenceFlowCtor();
        }

        [TestMethod]
        public void Create()
        {
            var create = _sut.Create();
            Assert.IsNotNull(create);
        }

        [TestMethod]
        public void WithId_is_chaining()
        {
            Assert.AreSame(_sut, _sut.WithId("**id**"));
        }

        [TestMethod]
        public void WithId_Create()
        {
            var bpmnSequenceFlow = _sut.WithId("**id**").Create();
            Assert.AreEqual("**id**", bpmnSequenceFlow.Id);
        }

        [TestMethod]
        public void WithFlowTo_is_chaining()
        {
            // The node built here has a null id, but only chaining is being tested, so the stored
            // ref does not matter.
            Assert.AreSame(_sut, _sut.WithFlowTo(new tFlowNodeCtor().Create()));
        }

        [TestMethod]
        public void WithFlowTo_Create()
        {
            var tFlowNode = new tFlowNodeCtor().WithId("**id**").Create();

            var bpmnSequenceFlow = _sut.WithFlowTo(tFlowNode).Create();
            // Finding the node's id string in targetRef shows that the flow refers to its target
            // by id.
            Assert.AreEqual("**id**", bpmnSequenceFlow.TElement.targetRef);
        }

        [TestMethod]
        public void WithFlowFrom_is_chaining()
        {
            Assert.AreSame(_sut, _sut.WithFlowFrom(new tFlowNodeCtor().Create()));
        }

        [TestMethod]
        public void WithFlowFrom_Create()
        {
            var tFlowNode = new tFlowNodeCtor().WithId("**id**").Create();

            var bpmnSequenceFlow = _sut.WithFlowFrom(tFlowNode).Create();
            Assert.AreEqual("**id**", bpmnSequenceFlow.TElement.sourceRef);
        }
    }
}
