/*
 * Checks which transformation BPMN2WFTransformationsSimple.Get picks for a flow node, based on the
 * runtime type of its BPMN schema element. tUserTask and tEndEvent get their own transformations,
 * and every other type listed here falls back to BPMN2WFTransformationWriteLine. Each case goes
 * through PerformTest, which builds an element of the given type, wraps it in a BPMNFlowNode and
 * checks the type of what Get returns.
 */
using System;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Evdatia.BPMN2WF.Transformation.Transformers;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Evdatia.BPMN2WF.Transformation.BPMN2TransformerMappings
{
  [TestClass]
  public class BPMN2WFTransformationsSimpleTest
  {
    private IBPMN2WFTransformations _sut;

    [TestInitialize]
    public void SetUp()
    {
      _sut = new BPMN2WFTransformationsSimple();
    }

    [TestMethod]
    public void Get_tUserTask()
    {
      PerformTest(typeof(tUserTask), typeof(BPMN2WFTransformationCustomWFUserTask));
    }

    [TestMethod]
    public void Get_tEndEvent()
    {
      PerformTest(typeof(tEndEvent), typeof(BPMN2WFTransformationTerminateEndEvent));
    }

    /// <summary>
    /// Covers the element types that have no dedicated mapping. A type that is given its own
    /// transformation must be moved out of this list into its own test.
    /// </summary>
    [TestMethod]
    public void Get_Default()
    {
      PerformTest(typeof(tSubChoreography), typeof(BPMN2WFTransformationWriteLine));
      PerformTest(typeof(tChoreographyTask), typeof(BPMN2WFTransformationWriteLine));
      PerformTest(typeof(tCallChoreography), typeof(BPMN2WFTransformationWriteLine));
      PerformTest(typeof(tIntermediateThrowEvent), typeof(BPMN2WFTransformationWriteLine));
      PerformTest(typeof(tImplicitThrowEvent), typeof(BPMN2WFTransformationWriteLine));
      PerformTest(typeof(tStartEvent), typeof(BPMN2WFTransformationWriteLine));
      PerformTest(typeof(tIntermediateCatchEvent), typeof(BPMN2WFTransformationWriteLine));
      PerformTest(typeof(tBoundaryEvent), typeof(BPMN2WFTransformationWriteLine));
      PerformTest(typeof(tTask), typeof(BPMN2WFTransformationWriteLine));
      PerformTest(typeof(tServiceTask), typeof(BPMN2WFTransformationWriteLine));
      PerformTest(typeof(tSendTask), typeof(BPMN2WFTransformationWriteLine));
      PerformTest(typeof(tScriptTask), typeof(BPMN2WFTransformationWriteLine));
      PerformTest(typeof(tReceiveTask), typeof(BPMN2WFTransformationWriteLine));
      PerformTest(typeof(tManualTask), typeof(BPMN2WFTransformationWriteLine));
      PerformTest(typeof(tBusinessRuleTask), typeof(BPMN2WFTransformationWriteLine));
      PerformTest(typeof(tSubProcess), typeof(BPMN2WFTransformationWriteLine));
      PerformTest(typeof(tTransaction), typeof(BPMN2WFTransformationWriteLine));
      PerformTest(typeof(tAdHocSubProcess), typeof(BPMN2WFTransformationWriteLine));
      PerformTest(typeof(tCallActivity), typeof(BPMN2WFTransformationWriteLine));
    }

    /// <summary>
    /// type must have a public parameterless constructor and derive from tFlowElement, or
    /// Activator.CreateInstance or the cast throws. IsInstanceOfType also accepts subclasses of
    /// type2, so a more derived transformation still passes.
    /// </summary>
    private void PerformTest(Type type, Type type2)
    {
      tFlowElement tfe = (tFlowElement) Activator.CreateInstance(type);
      BPMNFlowNode bpmnfn = new BPMNFlowNodeCtor().WithTFlowElement(tfe).Create();
      IBPMN2WFTransformation facResult = _sut.Get(bpmnfn);
      Assert.IsNotNull(facResult);
      Assert.IsInstanceOfType(facResult, type2);
    }

  }
}
