/*
 * An abstract base for tests of wrappers around a whole set of transformations. Set-up builds flow
 * nodes with ids "1" and "2", pairs each with its own transformation in a testing delegate, and
 * then asks the subclass to wrap that delegate. The shared test checks that the wrapper exposes
 * the same delegate instance.
 */
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Evdatia.BPMN2WF.Transformation.Transformers.Additions;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Evdatia.BPMN2WF.Transformation.BPMN2TransformerMappings.Additions
{
	[TestClass]
	public abstract class BPMN2WFTransformationsDelegateBaseImplTestFixture<T, S> where T : BPMN2WFTransformationsDelegateBaseImpl where S : BPMN2WFTransformationDelegateBaseImpl
	{
		protected BPMNFlowNode _flowNode1;

		protected BPMNFlowNode _flowNode2;

		protected IBPMN2WFTransformation _bpmn2WfTransformation1;

		protected IBPMN2WFTransformation _bpmn2WfTransformation2;

		protected T _sut;

		protected IBPMN2WFTransformations _delegate;

		/// <summary>
		/// Returns the wrapper under test built around the given delegate. It runs after the nodes
		/// and transformations are set, so it may use them.
		/// </summary>
		protected abstract T CreateSut(IBPMN2WFTransformations @delegate);

		[TestInitialize]
		public void SetUpFixture()
		{
			_flowNode1 = new BPMNFlowNodeCtor().WithId("1").Create();
			_flowNode2 = new BPMNFlowNodeCtor().WithId("2").Create();
			_bpmn2WfTransformation1 = new BPMN2WFTransformationCtor().Create();
			_bpmn2WfTransformation2 = new BPMN2WFTransformationCtor().Create();
			_delegate = new BPMN2WFTransformations4TestingCtor().With(_flowNode1, _bpmn2WfTransformation1).With(_flowNode2, _bpmn2WfTransformation2).Create();
			_sut = CreateSut(_delegate);
		}

		[TestMethod]
		public void Delegate()
		{
			Assert.AreSame(_delegate, _sut.Delegate);
		}
	}
}
