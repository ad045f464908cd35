/*
 * Checks that the sequence-flow factory turns each tSequenceFlow of a process into one wrapper, in
 * the same order. SetUp builds two flows, a process builder and default factory params. Each test
 * passes 0, 1 or 2 flows to a shared helper, which builds the process, runs the factory and
 * compares the results.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Testing.TestObjCtors;

namespace Evdatia.BPMN2WF.BPMN.Model {
	[TestClass]
	public class BPMNProcessFactoryBPMNSequenceFlowTest {
		BPMNSequenceFlowFactory _sut;
		BPMNProcessFactoryParams _bpmnModelFactoryParams;
		tProcessCtor _tProcessCtor;
		tSequenceFlow _tSeqFlow1, _tSeqFlow2;

		[TestInitialize]
		public void SetUp() {
			_tSeqFlow1 = new tSequenceFlowCtor().Create();
			_tSeqFlow2 = new tSequenceFlowCtor().Create();

			_tProcessCtor = new tProcessCtor();
			_bpmnModelFactoryParams = new BPMNModelFactoryParamsCtor().Create();
			_sut = new BPMNSequenceFlowFactoryImpl();
		}

		void PerformTestBPMNSequenceFlows(params tSequenceFlow[] tSequenceFlows) {
			var tProcess = _tProcessCtor.With(tSequenceFlows).Create();
			var result = _sut.CreateBPMNSequenceFlows(tProcess, _bpmnModelFactoryParams);

			Assert.AreEqual(tSequenceFlows.Length, result.Count);
			for (int i = 0; i < tSequenceFlows.Length; ++i) {
				// AreSame, not AreEqual: each result must wrap the very same tSequenceFlow object
				// at the same index, so a reordered or copied element fails.
				Assert.AreSame(tSequenceFlows[i], result[i].TElement);
			}
		}

		[TestMethod]
		public void CreateBPMNSequenceFlows_in_case_of_0_tSequenceFlows() {
			PerformTestBPMNSequenceFlows(
				new tSequenceFlow[] { });
		}

		[TestMethod]
		public void CreateBPMNSequenceFlows_in_case_of_1_tSequenceFlows() {
			PerformTestBPMNSequenceFlows(
				_tSeqFlow1);
		}

		[TestMethod]
		public void CreateBPMNSequenceFlows_in_case_of_2_tSequenceFlows() {
			PerformTestBPMNSequenceFlows(
				_tSeqFlow1, _tSeqFlow2);
		}
	}
}
