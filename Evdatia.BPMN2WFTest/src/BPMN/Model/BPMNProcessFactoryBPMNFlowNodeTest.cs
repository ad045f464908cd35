/*
 * Unit tests for BPMNFlowNodeFactoryImpl.CreateBPMNFlowNodes, which turns the flow nodes of a
 * tProcess into BPMNFlowNode objects. Each test builds a process from the tFlowNodes made in
 * SetUp. It passes the factory a list of BPMNSequenceFlows and a params object that carries a
 * stubbed BPMNArgumentFactory. It then checks how many nodes come back and in which order, and
 * that each node keeps the same tFlowNode instance and the same argument lists by reference.
 */
using System.Collections.Generic;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Rhino.Mocks;

namespace Evdatia.BPMN2WF.BPMN.Model
{
  [TestClass]
  public class BPMNProcessFactoryBPMNFlowNodeTest
  {
    private BPMNFlowNodeFactory _sut;
    private tProcessCtor _tProcCtor;
    private tFlowNode _flowNode1;
    private tFlowNode _flowNode2;
    private tSequenceFlow _tSeqFlow;
    /// <summary>
    /// A Rhino Mocks stub, so methods not set up with Expect return default values such as null.
    /// </summary>
    private BPMNArgumentFactory _bpmnArgumentFactory;
    private BPMNProcessFactoryParams _bpmnModelFactoryParams;

    [TestInitialize]
    public void SetUp()
    {
      _tProcCtor = new tProcessCtor();
      // The ids "_1" and "_2" keep the two nodes distinct, but the tests compare nodes by
      // reference, not by id.
      _flowNode1 = new tFlowNodeCtor(null).WithId("_1").Create();
      _flowNode2 = new tFlowNodeCtor(null).WithId("_2").Create();
      _tSeqFlow = new tSequenceFlowCtor().Create();
      _bpmnArgumentFactory = MockRepository.GenerateStub<BPMNArgumentFactory>();
      _bpmnModelFactoryParams = new BPMNModelFactoryParamsCtor()
        .With(_bpmnArgumentFactory)
        .Create();
      _sut = new BPMNFlowNodeFactoryImpl();
    }

    /// <summary>
    /// A process that holds only a sequence flow and no flow nodes yields an empty list, because
    /// the sequence flow is not turned into a flow node.
    /// </summary>
    [TestMethod]
    public void CreateBPMNFlowNodes_in_case_of_0_tFlowNodes()
    {
      /*---Testsetup---*/
      tProcess tpProcess = _tProcCtor
        .With(_tSeqFlow)
        .Create();
      var bpmnSeqFlows = new List<BPMNSequenceFlow>();
      /*---Testrun---*/
      var facFlowNodes = _sut.CreateBPMNFlowNodes(tpProcess, bpmnSeqFlows, _bpmnModelFactoryParams);
      /*---Testassertion---*/
      Assert.AreEqual(0,facFlowNodes.Count);
    }

    /// <summary>
    /// One node with no sequence flows still gives one result, so a node is created even when
    /// nothing connects to it.
    /// </summary>
    [TestMethod]
    public void CreateBPMNFlowNodes_in_case_of_1_tFlowNodes_but_not_BPMNSequenceFlows()
    {
      /*---Testsetup---*/
      tProcess tpProcess = _tProcCtor
        .With(_flowNode1)
        .Create();
      var bpmnSeqFlows = new List<BPMNSequenceFlow>();
      /*---Testrun---*/
      var facFlowNodes = _sut.CreateBPMNFlowNodes(tpProcess, bpmnSeqFlows, _bpmnModelFactoryParams);
      /*---Testassertion---*/
      Assert.AreEqual(1,facFlowNodes.Count);
    }


    /// <summary>
    /// One flow enters _flowNode1 and one leaves it, and the result is still a single node. AreSame
    /// proves the node wraps the given tFlowNode instance rather than a copy.
    /// </summary>
    [TestMethod]
    public void CreateBPMNFlowNodes_in_case_of_1_tFlowNodes_1_BPMNSequenceFlow_in_1_BPMNSequenceFlow_out()
    {
      /*---Testsetup---*/
      var bpmnSeqFlow1 = new BPMNSequenceFlowCtor()
        .WithFlowTo(_flowNode1)
        .Create();
      var bpmnSeqFlow2 = new BPMNSequenceFlowCtor()
        .WithFlowFrom(_flowNode1)
        .Create();
      var tpProcess = _tProcCtor
        .With(_flowNode1)
        .Create();
      var bpmnSeqFlows = new List<BPMNSequenceFlow>{bpmnSeqFlow1, bpmnSeqFlow2};
      /*---Testrun---*/
      var facFlowNodes = _sut.CreateBPMNFlowNodes(tpProcess, bpmnSeqFlows, _bpmnModelFactoryParams);
      /*---Testassertion---*/
      Assert.AreEqual(1, facFlowNodes.Count);
      Assert.AreSame(_flowNode1, facFlowNodes[0].TElement);
    }

    /// <summary>
    /// Four flows over two nodes, two into each node, still give two results, in the order the
    /// nodes were added to the process.
    /// </summary>
    [TestMethod]
    public void CreateBPMNFlowNodes_in_case_of_2_tFlowNodes_each_2_BPMNSequenceFlow()
    {
      /*---Testsetup---*/
      BPMNSequenceFlow seqFlow1 = new BPMNSequenceFlowCtor()
        .WithFlowTo(_flowNode1)
        .Create();
      BPMNSequenceFlow seqFlow2 = new BPMNSequenceFlowCtor()
        .WithFlowTo(_flowNode1)
        .Create();
      BPMNSequenceFlow seqFlow3 = new BPMNSequenceFlowCtor()
        .WithFlowTo(_flowNode2)
        .Create();
      BPMNSequenceFlow seqFlow4 = new BPMNSequenceFlowCtor()
        .WithFlowTo(_flowNode2)
        .Create();
      tProcess tpProcess = _tProcCtor
        .With(_flowNode1,_flowNode2)
        .Create();
      var bpmnSeqFlows = new List<BPMNSequenceFlow>{seqFlow1,seqFlow2,seqFlow3,seqFlow4};
      /*---Testrun---*/
      var facFlowNodes = _sut.CreateBPMNFlowNodes(tpProcess, bpmnSeqFlows, _bpmnModelFactoryParams);
      /*---Testassertion---*/
      Assert.AreEqual(2, facFlowNodes.Count);
      Assert.AreSame(_flowNode1, facFlowNodes[0].TElement);
      Assert.AreSame(_flowNode2, facFlowNodes[1].TElement);
    }

    /// <summary>
    /// The argument factory is reached through _bpmnModelFactoryParams, and each node's ArgumentsIn
    /// and ArgumentsOut must be the very lists returned for its tFlowNode. The sequence-flow list
    /// is empty, which shows the arguments are set without any flows. No verification call follows,
    /// so Expect here only supplies return values.
    /// </summary>
    [TestMethod]
    public void CreateBPMNFlowNodes_ArgumentsIn_and_ArgumentsOut_are_retrieved_and_set()
    {
      /*---Testsetup---*/
      var tpProcess = _tProcCtor
        .With(_flowNode1, _flowNode2)
        .Create();
      var seqFlows = new List<BPMNSequenceFlow>();
      var iArgsIn1 = new List<BPMNArgument>();
      var iArgsOut1 = new List<BPMNArgument>();
      var iArgsIn2 = new List<BPMNArgument>();
      var iArgsOut2 = new List<BPMNArgument>();
      _bpmnArgumentFactory.Expect(x => x.CreateArgumentsIn(_flowNode1)).Return(iArgsIn1);
      _bpmnArgumentFactory.Expect(x => x.CreateArgumentsOut(_flowNode1)).Return(iArgsOut1);
      _bpmnArgumentFactory.Expect(x => x.CreateArgumentsIn(_flowNode2)).Return(iArgsIn2);
      _bpmnArgumentFactory.Expect(x => x.CreateArgumentsOut(_flowNode2)).Return(iArgsOut2);
      /*---Testrun---*/
      var facFlowNodes = _sut.CreateBPMNFlowNodes(tpProcess, seqFlows, _bpmnModelFactoryParams);
      /*---Testassertion---*/
      Assert.AreSame(iArgsIn1, facFlowNodes[0].ArgumentsIn);
      Assert.AreSame(iArgsOut1, facFlowNodes[0].ArgumentsOut);
      Assert.AreSame(iArgsIn2, facFlowNodes[1].ArgumentsIn);
      Assert.AreSame(iArgsOut2, facFlowNodes[1].ArgumentsOut);
    }
  }
}
