/*
 * An abstract base for tests of classes that wrap a single transformation. Set-up makes the
 * wrapped transformation a Rhino Mocks stub and builds a default flow node and context before it
 * calls CreateSut. Tests can then set expectations on the stub, and the inherited test checks that
 * the wrapper keeps the stub as its delegate.
 */
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Evdatia.BPMN2WF.Transformation.Transformers.Additions;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Rhino.Mocks;

namespace Evdatia.BPMN2WF.Transformation.Transformers.Additions
{
	[TestClass]
	public abstract class BPMN2WFTransformationDelegateBaseImplTestFixture<T> where T : BPMN2WFTransformationDelegateBaseImpl
	{
		protected T _sut;

		protected IBPMN2WFTransformation _delegate;

		protected BPMNFlowNode _bpmnFlowNode;

		protected IBPMN2WFTransformationContext _context;

		protected abstract T CreateSut(IBPMN2WFTransformation @delegate);

		[TestInitialize]
		public void SetUpFixture()
		{
			_delegate = MockRepository.GenerateStub<IBPMN2WFTransformation>();
			_bpmnFlowNode = new BPMNFlowNodeCtor().Create();
			_context = new BPMN2WFTransformationContextCtor().Create();
			_sut = CreateSut(_delegate);
		}

		[TestMethod]
		public void Delegate()
		{
			Assert.AreSame(_delegate, _sut.Delegate);
		}
	}
}
