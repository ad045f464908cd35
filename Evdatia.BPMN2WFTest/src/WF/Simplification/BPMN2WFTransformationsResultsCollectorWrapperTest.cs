/*
 * Runs the shared wrapper tests against BPMN2WFTransformationsResultsCollectorWrapper, with
 * BPMN2WFTransformationResultsCollector as the second type argument of the generic fixture. The
 * only override builds the wrapper around the delegate the fixture supplies.
 */
using Evdatia.BPMN2WF.Transformation;
using Evdatia.BPMN2WF.Transformation.BPMN2TransformerMappings.Additions;
using Evdatia.BPMN2WF.Transformation.Transformers.Additions;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Evdatia.BPMN2WF.WF.Simplification
{
    [TestClass]
    public class BPMN2WFTransformationsResultsCollectorWrapperTest : BPMN2WFTransformationsDelegateBaseImplTestFixture
    <
        BPMN2WFTransformationsResultsCollectorWrapper,
        BPMN2WFTransformationResultsCollector
    >
    {
        protected override BPMN2WFTransformationsResultsCollectorWrapper CreateSut
            (IBPMN2WFTransformations @delegate)
        {
            return new BPMN2WFTransformationsResultsCollectorWrapper(@delegate);
        }
    }
}
