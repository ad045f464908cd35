/*
 * Tests the collector decorator through a base fixture that supplies the mocked _delegate,
 * _context, _bpmnFlowNode and the _sut built by CreateSut. The tests check that the decorator
 * returns the delegate's result unchanged and records it in the context's
 * BPMNTransformationResults under the node. They also check that an entry already stored for that
 * node is kept.
 */
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Evdatia.BPMN2WF.Transformation;
using Evdatia.BPMN2WF.Transformation.Transformers.Additions;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Rhino.Mocks;

namespace Evdatia.BPMN2WF.WF.Simplification
{
    [TestClass]
    public class BPMN2WFTransformationResultsCollectorTest : BPMN2WFTransformationDelegateBaseImplTestFixture
        <BPMN2WFTransformationResultsCollector>
    {
        protected override BPMN2WFTransformationResultsCollector CreateSut
            (IBPMN2WFTransformation @delegate)
        {
            return new BPMN2WFTransformationResultsCollector(@delegate);
        }

        [TestMethod]
        public void Transform_return_delegates_result()
        {
            var expectedBpmnTransformationResult = new BPMNTransformationResultCtor().Create();
            // Sets the mock to return this result when called with exactly this context and node.
            _delegate.Expect(x => x.Transform(_context, _bpmnFlowNode)).Return(expectedBpmnTransformationResult);

            Assert.AreSame(expectedBpmnTransformationResult, _sut.Transform(_context, _bpmnFlowNode));
        }

        [TestMethod]
        public void Transform_adds_result_to_BPMN2WFTransformationContexts_BPMNTransformationResults()
        {
            var expectedBpmnTransformationResult = new BPMNTransformationResultCtor().Create();
            _delegate.Expect(x => x.Transform(_context, _bpmnFlowNode)).Return(expectedBpmnTransformationResult);

            _sut.Transform(_context, _bpmnFlowNode);

            Assert.AreSame(expectedBpmnTransformationResult, _context.BPMNTransformationResults[_bpmnFlowNode]);
        }

        [TestMethod]
        public void Transform_inco_bpmnFlowNode_has_already_been_transformed_as_in_case_of_a_converging_gateway()
        {
            var expectedBpmnTransformationResult = new BPMNTransformationResultCtor().Create();
            _delegate.Expect(x => x.Transform(_context, _bpmnFlowNode)).Return(expectedBpmnTransformationResult);

            var oldBPMNTransformationResult = new BPMNTransformationResultCtor().Create();
            // Pre-seeding the entry simulates a node that is reached a second time.
            _context.BPMNTransformationResults[_bpmnFlowNode] = oldBPMNTransformationResult;

            _sut.Transform(_context, _bpmnFlowNode);

            // The earlier result stays in place after the second transform.
            Assert.AreSame(oldBPMNTransformationResult, _context.BPMNTransformationResults[_bpmnFlowNode]);
        }
    }
}
