/*
 * Tests the transformation of a single empty-block BPMN node when every node type is mapped to the
 * dummy transformation. One test runs the resulting workflow and checks its output, and the other
 * inspects the transformation result object.
 */
using System;
using System.IO;
using Evdatia.BPMN2WF.BPMN.BlockModel;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Testing;
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Evdatia.BPMN2WF.Transformation;
using Evdatia.BPMN2WF.Transformation.Transformers;
using Evdatia.BPMN2WF.WF.Activities;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Evdatia.BPMN2WF.Transformation.Transformers {
  [TestClass]
  public class BPMN2WFTransformation_DummyActivityTest {
    private BPMNFlowNode _bpmnFlowNode;
    private BPMN2WFTransformationTester _tester;
    private BPMN2WFTransformations4TestingCtor _bpmn2WfTransMappingsCtor;

    /// <summary>
    /// The user task is wrapped in an empty block with the same id, so the transformer sees a block
    /// node rather than the bare task.
    /// </summary>
    [TestInitialize]
    public void SetUp() {
      tUserTask t = new tUserTask();
      BPMNFlowNode fElement =
        new BPMNFlowNodeCtor().
          WithTFlowElement(t).
          WithId("**id1**").
          Create();
      _bpmnFlowNode = new BPMNFlowNodesBlockEmpty("**id1**", fElement);

      // WithDefault sends every node type to the dummy transformation, including the user task,
      // which has no mapping of its own here.
      _bpmn2WfTransMappingsCtor =
        new BPMN2WFTransformations4TestingCtor().
          WithDefault(typeof(BPMN2WFTransformationDummyActivity));
      _tester =
        new BPMN2WFTransformationTester().
          With(_bpmn2WfTransMappingsCtor).
          Create();
    }

    /// <summary>
    /// Running the transformed workflow must write nothing to the captured writer, so the dummy
    /// activity has no visible behaviour.
    /// </summary>
    [TestMethod]
    public void Transform_and_verf_real_workflow_behavior() {
      StringWriter stringWriter = 
        _tester.
          Transform(_bpmnFlowNode).
          Execute();
      Assert.AreEqual(String.Empty, stringWriter.ToString());
    }

    /// <summary>
    /// The single DummyActivity must be both the result and its own flow entry and exit, so it can
    /// be chained like any one-step activity.
    /// </summary>
    [TestMethod]
    public void Transform() {
      BPMNTransformationResult result = 
        _tester.
          Transform(_bpmnFlowNode).
          BPMNTransformationResult;
      Assert.IsInstanceOfType(result.Result, typeof(DummyActivity));
      Assert.AreSame(result.Result, result.FlowIn);
      Assert.AreSame(result.Result, result.FlowOut);
    }
  }
}
