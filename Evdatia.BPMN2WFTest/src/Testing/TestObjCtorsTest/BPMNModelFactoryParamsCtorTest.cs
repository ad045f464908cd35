/*
 * Checks BPMNModelFactoryParamsCtor, which builds a BPMNProcessFactoryParams holding three
 * factories for arguments, flow nodes and sequence flows. By default all three factories exist.
 * Lists passed through the With methods become canned results, and a prebuilt argument factory
 * replaces the default one.
 */
using System.Collections.Generic;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Evdatia.BPMN2WF.Testing.TestObjCtorsTest {
  [TestClass]
  public class BPMNModelFactoryParamsCtorTest {
    private BPMNModelFactoryParamsCtor _sut;

    [TestInitialize]
    public void SetUp() {
      _sut = new BPMNModelFactoryParamsCtor();
    }

    /// <summary>
    /// No With call is made, so this covers the defaults: every factory slot must be filled.
    /// </summary>
    [TestMethod]
    public void Create() {
      BPMNProcessFactoryParams pars = _sut.Create();

      Assert.IsNotNull(pars);
      Assert.IsNotNull(pars.BpmnModelFactoryBpmnArgument);
      Assert.IsNotNull(pars.BpmnModelFactoryBpmnFlowNode);
      Assert.IsNotNull(pars.BpmnModelFactoryBpmnSequenceFlow);
    }

    [TestMethod]
    public void WithBPMNProcessArguments_is_chaining() {
      Assert.AreSame(_sut, _sut.WithBPMNProcessArguments(new List<BPMNArgument>()));
    }

    /// <summary>
    /// One list feeds all three argument creation methods, and each must hand back that same
    /// instance even when every input is null, so the canned factory ignores its inputs.
    /// </summary>
    [TestMethod]
    public void WithBPMNProcessArguments_Create() {
      List<BPMNArgument> arguments = new List<BPMNArgument>();
      BPMNProcessFactoryParams pars = 
        _sut.
          WithBPMNProcessArguments(arguments).
          Create();
      Assert.AreSame(arguments, pars.BpmnModelFactoryBpmnArgument.CreateArguments(null, null, null));
      Assert.AreSame(arguments, pars.BpmnModelFactoryBpmnArgument.CreateArgumentsIn(null));
      Assert.AreSame(arguments, pars.BpmnModelFactoryBpmnArgument.CreateArgumentsOut(null));
    }

    [TestMethod]
    public void WithBPMNFlowNodes_is_chaining() {
      Assert.AreSame(_sut, _sut.WithBPMNFlowNodes(new List<BPMNFlowNode>()));
    }

    /// <summary>
    /// The flow node factory must return the exact list it was given, regardless of its three null
    /// inputs.
    /// </summary>
    [TestMethod]
    public void WithBPMNFlowNodes_Create() {
      List<BPMNFlowNode> nodes = new List<BPMNFlowNode>();
      BPMNProcessFactoryParams pars =
        _sut.
          WithBPMNFlowNodes(nodes).
          Create();
      Assert.AreSame(nodes, pars.BpmnModelFactoryBpmnFlowNode.CreateBPMNFlowNodes(null, null, null));
    }

    [TestMethod]
    public void WithBPMNSequenceFlows_is_chaining() {
      Assert.AreSame(_sut, _sut.WithBPMNSequenceFlows(new List<BPMNSequenceFlow>()));
    }

    /// <summary>
    /// Same pattern for sequence flows: the stored list comes back by reference with both inputs
    /// null.
    /// </summary>
    [TestMethod]
    public void WithBPMNSequenceFlows_Create() {
      List<BPMNSequenceFlow> sequenceFlows = new List<BPMNSequenceFlow>();
      BPMNProcessFactoryParams pars =
        _sut.
          WithBPMNSequenceFlows(sequenceFlows).
          Create();
      Assert.AreSame(sequenceFlows, pars.BpmnModelFactoryBpmnSequenceFlow.CreateBPMNSequenceFlows(null, null));
    }

    [TestMethod]
    public void With_BPMNModelFactoryBPMNArgument_is_chaining() {
      Assert.AreSame(_sut, _sut.With(new BPMNModelFactoryBPMNArgumentCtor().Create()));
    }

    /// <summary>
    /// A factory passed to With must be stored as is, not wrapped or rebuilt, so pars holds the
    /// same reference.
    /// </summary>
    [TestMethod]
    public void With_BPMNModelFactoryBPMNArgument_Create() {
      var argumentFactory =
        new BPMNModelFactoryBPMNArgumentCtor().
          Create();
      BPMNProcessFactoryParams pars =
        _sut.
          With(argumentFactory).
          Create();
      Assert.AreSame(argumentFactory, pars.BpmnModelFactoryBpmnArgument);
    }
    
  }
}
