/*
 * Tests that BPMN2WFTransformationCache answers Transform from its dictionary when a flow node
 * already has a result, and otherwise asks its delegate and stores the answer. Each CreateSut call
 * also makes a fresh dictionary, a stub context and two flow nodes with ids 1 and 2, so no test
 * sees another's cache entries.
 */
using System.Collections.Generic;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Rhino.Mocks;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Evdatia.BPMN2WF.Transformation.Transformers.Additions;

namespace Evdatia.BPMN2WF.Transformation.Transformers.Additions {
	[TestClass]
	public class BPMN2WFTransformationCacheTest : BPMN2WFTransformationDelegateBaseImplTestFixture<BPMN2WFTransformationCache> {
		IDictionary<BPMNFlowNode, BPMNTransformationResult> _cache;
		IBPMN2WFTransformationContext _ctx;
		BPMNFlowNode _flowNode1, _flowNode2;

		protected override BPMN2WFTransformationCache CreateSut(IBPMN2WFTransformation @delegate) {
			_cache = new Dictionary<BPMNFlowNode, BPMNTransformationResult>();
			_ctx = MockRepository.GenerateStub<IBPMN2WFTransformationContext>();

			_flowNode1 = new BPMNFlowNodeCtor().WithId("1").Create();
			_flowNode2 = new BPMNFlowNodeCtor().WithId("2").Create();

			return new BPMN2WFTransformationCache(_cache, @delegate);
		}

		[TestMethod]
		public void Get_inco_result_existing() {
			// The results are seeded straight into Cache with no delegate expectation, and
			// Transform must return those same objects per node.
			var result1 = new BPMNTransformationResult(null, null, null);
			var result2 = new BPMNTransformationResult(null, null, null);

			_sut.Cache[_flowNode1] = result1;
			_sut.Cache[_flowNode2] = result2;

			Assert.AreSame(result1, _sut.Transform(_ctx, _flowNode1));
			Assert.AreSame(result2, _sut.Transform(_ctx, _flowNode2));
		}

		[TestMethod]
		public void Get_inco_result_not_yet_existing_delegates_to_delegates_and_caches_their_results() {
			var result1 = new BPMNTransformationResult(null, null, null);
			var result2 = new BPMNTransformationResult(null, null, null);

			_delegate
				.Expect(x => x.Transform(_ctx, _flowNode1)).Return(result1);
			_delegate
				.Expect(x => x.Transform(_ctx, _flowNode2)).Return(result2);

			// Checking Cache right after each Transform confirms that the delegate's result was
			// stored under that node's key.
			Assert.AreSame(result1, _sut.Transform(_ctx, _flowNode1));
			Assert.AreSame(result1, _sut.Cache[_flowNode1]);

			Assert.AreSame(result2, _sut.Transform(_ctx, _flowNode2));
			Assert.AreSame(result2, _sut.Cache[_flowNode2]);
		}
	}
}
