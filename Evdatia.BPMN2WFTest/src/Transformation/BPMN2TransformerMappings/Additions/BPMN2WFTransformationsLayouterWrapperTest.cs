/*
 * Runs the shared delegate-wrapper tests of the generic base fixture against
 * BPMN2WFTransformationsLayouterWrapper. This class only tells the base how to build the wrapper.
 */
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.Transformation.Transformers.Additions;
using System.Collections.Generic;

namespace Evdatia.BPMN2WF.Transformation.BPMN2TransformerMappings.Additions
{
  using Microsoft.VisualStudio.TestTools.UnitTesting;

  [TestClass]
  public class BPMN2WFTransformationsLayouterWrapperTest : BPMN2WFTransformationsDelegateBaseImplTestFixture<BPMN2WFTransformationsLayouterWrapper, BPMN2WFTransformationLayouter>
  {
    /// <summary>
    /// The wrapper gets the delegate from the base fixture and an empty string-keyed map of element
    /// visuals.
    /// </summary>
    protected override BPMN2WFTransformationsLayouterWrapper CreateSut(IBPMN2WFTransformations @delegate)
    {
      return new BPMN2WFTransformationsLayouterWrapper(@delegate, new Dictionary<string, BPMNElementVisual>());
    }
  }
}
