/*
 * Tests that the exception handler passes a delegate's result through unchanged. When the delegate
 * throws, the handler must throw a new exception that wraps the original one.
 */
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Evdatia.BPMN2WF.Transformation.Transformers.Additions;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Rhino.Mocks;

namespace Evdatia.BPMN2WF.Transformation.Transformers.Additions
{
	[TestClass]
	public class BPMN2WFTransformationExceptionHandlerTest : BPMN2WFTransformationDelegateBaseImplTestFixture<BPMN2WFTransformationExceptionHandler>
	{
		private BPMNFlowNode _flowNode;

		private BPMNTransformationResult _result;

		protected override BPMN2WFTransformationExceptionHandler CreateSut(IBPMN2WFTransformation @delegate)
		{
			// The base set-up creates its context just before calling this method, so this
			// assignment replaces that context.
			_context = new BPMN2WFTransformationContextCtor().Create();
			_flowNode = new BPMNFlowNodeCtor().Create();
			_result = new BPMNTransformationResultCtor().Create();
			return new BPMN2WFTransformationExceptionHandler(@delegate);
		}

		[TestMethod]
		public void Transform()
		{
			_delegate.Expect(x => x.Transform(_context, _flowNode)).Return(_result);
			Assert.AreSame(_result, _sut.Transform(_context, _flowNode));
		}

		[TestMethod]
		public void Transform_in_case_of_delegate_throwing_exception()
		{
			System.Exception ex = new System.Exception();
			// The stub's expectation is set on this node, which replaces the one made in
			// CreateSut.
			_flowNode = new BPMNFlowNodeCtor().WithId("id123").Create();
			_delegate.Expect(x => x.Transform(_context, _flowNode)).Throw(ex);
			try
			{
				_sut.Transform(_context, _flowNode);
				Assert.Fail("**failed**");
			}
			catch (System.Exception e)
			{
				// The expected message gives the node's description, with id id123 and an empty
				// name, twice, each followed by " / ". InnerException must be the very exception
				// the stub threw.
				Assert.AreEqual("BPMNFlowNode[Id: id123, Name: ] / BPMNFlowNode[Id: id123, Name: ] / ", e.Message);
				Assert.AreSame(ex, e.InnerException);
			}
		}
	}
}
