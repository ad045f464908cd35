/*
 * Runs the shared base-element tests against BPMNFlowNode wrapping a tFlowNode. It adds checks
 * that the node returns the exact argument lists it was built with, and that Id and ToString use
 * the raw schema id and name.
 */
using System.Collections.Generic;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Evdatia.BPMN2WF.BPMN.Model
{
    [TestClass]
    public class BPMNFlowNodeTest : BPMNBaseElementTestFixture<BPMNFlowNode, tFlowNode>
    {
        #region test data
        private IList<BPMNArgument> _bpmnArgsIn;
        private IList<BPMNArgument> _bpmnArgsOut;
        #endregion


        protected override tFlowNode CreateTElement()
        { return new tFlowNodeCtor(null).Create(); }


        protected override BPMNFlowNode CreateSut(tFlowNode tProcess, string expectedId)
        {
            // New lists are made on every call, so the fields always point at the lists of the
            // latest CreateSut. The reference checks pass because, in those tests, no call follows
            // the one in SetUpFixture.
            _bpmnArgsIn = new List<BPMNArgument>();
            _bpmnArgsOut = new List<BPMNArgument>();

            // The id is written onto the schema element itself, which the wrapper reads for Id,
            // equality and hashing.
            tProcess.id = expectedId;
            return new BPMNFlowNode(tProcess, _bpmnArgsIn, _bpmnArgsOut);
        }


        [TestMethod]
        public override void Id()
        { Assert.AreEqual("**id**", _sut.Id); }
        

        [TestMethod]
        public void ArgumentsIn()
        { Assert.AreSame(_bpmnArgsIn, _sut.ArgumentsIn); }


        [TestMethod]
        public void ArgumentsOut()
        { Assert.AreSame(_bpmnArgsOut, _sut.ArgumentsOut); }


        [TestMethod]
        public override void TestToString()
        {
            // The sut is rebuilt with id "*id*" instead of the fixture's "**id**" so that it
            // matches the expected string below.
            _sut = CreateSut(CreateTElement(), "*id*");
            _sut.TElement.name = "*name*"; // make sure name is set for testing
            var actual = _sut.ToString();
            Assert.AreEqual(
                "BPMNFlowNode[Id: *id*, Name: *name*]",
                actual);
        }
    }
}
