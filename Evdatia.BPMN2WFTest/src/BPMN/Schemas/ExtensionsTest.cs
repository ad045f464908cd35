/*
 * Tests the tProcess extension methods that pick flow nodes and sequence flows out of a process's
 * Items. Each method is checked with Items set to null, Items set to an empty array, and a mix of
 * two flow nodes and two sequence flows. In every case the result must be a non-null sequence. In
 * the mixed case it must hold only the requested kind, in the order supplied.
 */
using System.Linq;
using System.Collections.Generic;
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Evdatia.BPMN2WF.BPMN.Schemas
{
    [TestClass]
    public class ExtensionsTest
    {
        private tProcessCtor _tProcessCtor;
        private tFlowNode _tFlowNode1;
        private tFlowNode _tFlowNode2;
        private tSequenceFlow _tSeqFlow1;
        private tSequenceFlow _tSeqFlow2;

        /// <summary>
        /// MSTest runs this before every test method, so each test gets new nodes, flows and a new
        /// process builder instead of sharing them with another test.
        /// </summary>
        [TestInitialize]
        public void SetUp()
        {
            _tProcessCtor = new tProcessCtor();
            _tFlowNode1 = new tFlowNodeCtor(null).Create();
            _tFlowNode2 = new tFlowNodeCtor(null).Create();
            _tSeqFlow1 = new tSequenceFlowCtor().Create();
            _tSeqFlow2 = new tSequenceFlowCtor().Create();
        }

        [TestMethod]
        public void GetTFlowNodes_in_case_of_Items_is_null()
        {
            tProcess tProcess = _tProcessCtor.Create();
            // Null Items must give an empty sequence, not null or an exception, so callers can
            // enumerate without checking.
            tProcess.Items = null;

            IEnumerable<tFlowNode> actual = tProcess.GetTFlowNodes();
            Assert.IsNotNull(actual);
            Assert.AreEqual(0, actual.Count());
        }

        [TestMethod]
        public void GetTSequenceFlows_in_case_of_Items_is_null()
        {
            tProcess tProcess = _tProcessCtor.Create();
            tProcess.Items = null;

            IEnumerable<tSequenceFlow> actual = tProcess.GetTSequenceFlows();
            Assert.IsNotNull(actual);
            Assert.AreEqual(0, actual.Count());
        }

        [TestMethod]
        public void GetTFlowNodes_in_case_of_Items_is_empty()
        {
            tProcess tProcess = _tProcessCtor.Create();
            // A zero-length array covers the case where Items exists but holds nothing; the
            // expected count is again 0.
            tProcess.Items = new tFlowElement[0];

            IEnumerable<tFlowNode> actual = tProcess.GetTFlowNodes();
            Assert.IsNotNull(actual);
            Assert.AreEqual(0, actual.Count());
        }

        [TestMethod]
        public void GetTSequenceFlows_in_case_of_Items_is_empty()
        {
            tProcess tProcess = _tProcessCtor.Create();
            tProcess.Items = new tFlowElement[0];

            IEnumerable<tSequenceFlow> actual = tProcess.GetTSequenceFlows();
            Assert.IsNotNull(actual);
            Assert.AreEqual(0, actual.Count());
        }

        [TestMethod]
        public void GetTFlowNodes()
        {
            // Both kinds go in together, two nodes then two flows, so the filter has to drop the
            // two flows: 4 elements in, 2 out.
            tProcess tProcess = _tProcessCtor.With(_tFlowNode1, _tFlowNode2,
                _tSeqFlow1, _tSeqFlow2).Create();

            IEnumerable<tFlowNode> actual = tProcess.GetTFlowNodes();
            Assert.IsNotNull(actual);
            Assert.AreEqual(2, actual.Count());
            // The positional checks confirm both which objects come back and that their input
            // order is kept.
            Assert.AreEqual(_tFlowNode1, actual.ElementAt(0));
            Assert.AreEqual(_tFlowNode2, actual.ElementAt(1));
        }

        [TestMethod]
        public void GetTSequenceFlows()
        {
            tProcess tProcess = _tProcessCtor.With(_tFlowNode1, _tFlowNode2,
                _tSeqFlow1, _tSeqFlow2).Create();

            IEnumerable<tSequenceFlow> actual = tProcess.GetTSequenceFlows();
            Assert.IsNotNull(actual);
            Assert.AreEqual(2, actual.Count());
            Assert.AreEqual(_tSeqFlow1, actual.ElementAt(0));
            Assert.AreEqual(_tSeqFlow2, actual.ElementAt(1));
        }
    }
}
