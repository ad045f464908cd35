/*
 * Checks BPMNFlowNodeCtor: it returns itself from its With methods, it assigns ids by default or
 * on request, and it keeps the exact schema element it is given.
 */
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Evdatia.BPMN2WF.Testing.TestObjCtorsTest {
  [TestClass]
  public class BPMNFlowNodeCtorTest {
    private BPMNFlowNodeCtor _sut;

    [TestInitialize]
    public void SetUp() {
      _sut = new BPMNFlowNodeCtor();
    }

    [TestMethod]
    public void Create() {
      BPMNFlowNode flowNode = _sut.Create();
      Assert.IsNotNull(flowNode);
    }

    /// <summary>
    /// With no id set, the generated GUID must appear both as the node's Id and as the wrapped
    /// schema element's id.
    /// </summary>
    [TestMethod]
    public void Create_id_is_nonnull_nonempty_inco_not_expl_set() {
      BPMNFlowNode flowNode = _sut.Create();
      Assert.AreEqual(false, string.IsNullOrEmpty(flowNode.Id));
      Assert.AreEqual(false, string.IsNullOrEmpty(flowNode.TElement.id));
      Assert.AreEqual(flowNode.Id, flowNode.TElement.id);
    }

    /// <summary>
    /// The same builder instance is reused for both calls, so the ids differ only because Create
    /// generates a new GUID each time.
    /// </summary>
    [TestMethod]
    public void Create_id_inco_not_expl_set_always_different_id() {
      BPMNFlowNode flowNode1 = _sut.Create();
      BPMNFlowNode flowNode2 = _sut.Create();
      Assert.AreNotEqual(flowNode1.Id, flowNode2.Id);
    }

    [TestMethod]
    public void WithId_is_chaining() {
      Assert.AreSame(_sut, _sut.WithId("**id**"));
    }

    [TestMethod]
    public void WithId_Create() {
      BPMNFlowNode flowNode = _sut.WithId("**id**").Create();
      Assert.AreEqual("**id**", flowNode.Id);
    }

    [TestMethod]
    public void With_tFlowElement_is_chaining() {
      Assert.AreSame(_sut, _sut.WithTFlowElement(new tFlowNodeCtor(null).Create()));
    }

    /// <summary>
    /// AreSame checks reference identity: the node must wrap the given tFlowNode itself, not a
    /// copy.
    /// </summary>
    [TestMethod]
    public void With_tFlowElement_Create() {
      tFlowNode tFlowNodeCore = new tFlowNodeCtor(null).Create();
      BPMNFlowNode flowNode = _sut.WithTFlowElement(tFlowNodeCore).Create();
      Assert.AreSame(tFlowNodeCore, flowNode.TElement);
    }
  }

}
