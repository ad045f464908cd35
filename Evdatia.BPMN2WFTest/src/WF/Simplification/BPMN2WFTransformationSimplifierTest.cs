/*
 * Tests the simplifier decorator. It takes the delegate's result and offers it to each simplifier
 * in list order. A simplifier whose Probe returns true replaces the current result with the output
 * of its Simplify, and later simplifiers probe that new result. A simplifier that answers false
 * leaves the result unchanged.
 */
using System.Collections.Generic;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Evdatia.BPMN2WF.Transformation;
using Evdatia.BPMN2WF.Transformation.Transformers.Additions;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Rhino.Mocks;

namespace Evdatia.BPMN2WF.WF.Simplification
{
	[TestClass]
	public class BPMN2WFTransformationSimplifierTest : BPMN2WFTransformationDelegateBaseImplTestFixture<BPMN2WFTransformationSimplifier>
	{
		private IBPMN2WFTransformationContext _ctx;

		private BPMNFlowNode _flowNode;

		private BPMNTransformationResult _result;

		private BPMNTransformationResult _result1;

		private BPMNTransformationResult _result2;

		protected override BPMN2WFTransformationSimplifier CreateSut(IBPMN2WFTransformation @delegate)
		{
			_ctx = new BPMN2WFTransformationContextCtor().Create();
			_flowNode = new BPMNFlowNodeCtor().Create();
			_result = new BPMNTransformationResultCtor().Create();
			_result1 = new BPMNTransformationResultCtor().Create();
			_result2 = new BPMNTransformationResultCtor().Create();
			return new BPMN2WFTransformationSimplifier(@delegate);
		}

		[TestMethod]
		public void Transform()
		{
			IWFSimplifier wfSimplifier = MockRepository.GenerateStub<IWFSimplifier>();
			IWFSimplifier wfSimplifier1 = MockRepository.GenerateStub<IWFSimplifier>();
			IWFSimplifier wfSimplifier2 = MockRepository.GenerateStub<IWFSimplifier>();

			// Replaces the instance from CreateSut with one that holds three stub simplifiers in
			// this order.
			_sut = new BPMN2WFTransformationSimplifier(_delegate, new List<IWFSimplifier>
			{
				wfSimplifier,
				wfSimplifier1,
				wfSimplifier2
			});
			// Traced: the delegate gives _result and the first simplifier turns it into _result1.
			// The second simplifier declines _result1, and the third turns _result1 into _result2,
			// which must be the final output.
			_delegate.Expect(x => x.Transform(_ctx, _flowNode)).Return(_result);
			wfSimplifier.Expect(x => x.Probe(_ctx, _result)).Return(true);
			wfSimplifier.Expect(x => x.Simplify(_ctx, _result)).Return(_result1);
			wfSimplifier1.Expect(x => x.Probe(_ctx, _result1)).Return(false);
			wfSimplifier2.Expect(x => x.Probe(_ctx, _result1)).Return(true);
			wfSimplifier2.Expect(x => x.Simplify(_ctx, _result1)).Return(_result2);
			Assert.AreSame(_result2, _sut.Transform(_ctx, _flowNode));
		}
	}
}
