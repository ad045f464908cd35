/*
 * Checks only that BPMNTransformationResultCtor builds a non-null BPMNTransformationResult without
 * any configuration.
 */
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Evdatia.BPMN2WF.Transformation;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Evdatia.BPMN2WF.Testing.TestObjCtorsTest {
  [TestClass]
  public class BPMNTransformationResultCtorTest {
    private BPMNTransformationResultCtor _sut;

    [TestInitialize]
    public void SetUp() {
      _sut = new BPMNTransformationResultCtor();
    }

    /// <summary>
    /// No With methods are called, so this covers the builder's defaults only.
    /// </summary>
    [TestMethod]
    public void Create() {
      BPMNTransformationResult result = _sut.Create();
      Assert.IsNotNull(result);
    }

  }

}
