using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Evdatia.BPMN2WF.Transformation;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Evdatia.BPMN2WF.Testing.TestObjCtorsTest {
  [TestClass]
  public class BPMN2WFTransformationCtorTest {
    private BPMN2WFTransformationCtor _sut;

    [TestInitialize]
    public void SetUp() {
      _sut = new BPMN2WFTransformationCtor();
    }

    [TestMethod]
    public void Create() {
      // Create must never return null.
      IBPMN2WFTransformation bpmn2WFTransformation =
        _sut.Create();

      Assert.IsNotNull(bpmn2WFTransformation);
    }

    [TestMethod]
    public void Create_returns_always_new_instance() {
      IBPMN2WFTransformation bpmn2WFTransformation1 = _sut.Create();
      IBPMN2WFTransformation bpmn2WFTransformation2 = _sut.Create();

      Assert.IsNotNull(bpmn2WFTransformation1);
      Assert.IsNotNull(bpmn2WFTransformation2);
      Assert.AreNotSame(bpmn2WFTransformation1, bpmn2WFTransformation2);
    }

  }
}
