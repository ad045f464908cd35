/*
 * Checks that the layouter passes a Transform call to its wrapped delegate and returns that
 * delegate's result unchanged. CreateSut, called by the base fixture, also builds the context,
 * flow node and expected result, and gives the layouter an empty visual map.
 */
using System.Collections.Generic;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Evdatia.BPMN2WF.Transformation.Transformers.Additions;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Rhino.Mocks;

namespace Evdatia.BPMN2WF.Transformation.Transformers.Additions
{
    [TestClass]
    public class BPMN2WFTransformationLayouterTest :
                BPMN2WFTransformationDelegateBaseImplTestFixture<BPMN2WFTransformationLayouter >
    {
        private BPMNFlowNode _flowNode;
        private BPMNTransformationResult _result;

        protected override
            BPMN2WFTransformationLayouter
                CreateSut(IBPMN2WFTransformation @delegate)
        {
            _context = new BPMN2WFTransformationContextCtor().Create();
            _flowNode = new BPMNFlowNodeCtor().Create();
            _result = new BPMNTransformationResultCtor().Create();

            return new BPMN2WFTransformationLayouter(@delegate, new Dictionary<string, BPMNElementVisual>());
        }

        [TestMethod]
        public void Transform()
        {
            // The mocked delegate hands back _result only for these same context and node
            // arguments, so the assertion fails if the layouter forwards different ones.
            _delegate.Expect(x => x.Transform(_context, _flowNode)).Return(_result);

            Assert.AreSame(_result, _sut.Transform(_context, _flowNode));
        }
    }
}
