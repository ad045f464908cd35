/*
 * Runs the shared base-element tests against BPMNSequenceFlow, whose Id is expected to be the
 * schema element's id with no prefix.
 */
using Evdatia.BPMN2WF.BPMN.Schemas;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Evdatia.BPMN2WF.Testing.TestObjCtors;

namespace Evdatia.BPMN2WF.BPMN.Model
{
    [TestClass]
    public class BPMNSequenceFlowTest : BPMNBaseElementTestFixture<BPMNSequenceFlow, tSequenceFlow>
    {
        private tSequenceFlow _tSeqFlow;


        protected override BPMNSequenceFlow CreateSut(tSequenceFlow tProcess, string expectedId)
        {
            _tSeqFlow = new tSequenceFlowCtor().Create();
            // The id goes on the passed element, which is the one the wrapper receives and the
            // TElement test compares.
            tProcess.id = expectedId;
            return new BPMNSequenceFlow(tProcess);
        }


        [TestMethod]
        public override void Id()
        { Assert.AreEqual("**id**", _sut.Id); }

    }
}
