/*
 * Tests the BPMNModelFactoryBPMNSequenceFlowCtor builder. Create returns a
 * BPMNSequenceFlowFactory, With returns the builder so calls can be chained, and the list given to
 * With comes back from CreateBPMNSequenceFlows.
 */
using System.Collections.Generic;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Evdatia.BPMN2WF.Testing.TestObjCtorsTest
{
  [TestClass]
  public class BPMNModelFactoryBPMNSequenceFlowCtorTest
  {
    private BPMNModelFactoryBPMNSequenceFlowCtor _sut;

    [TestInitialize]
    public void SetUp()
    {
      _sut = new BPMNModelFactoryBPMNSequenceFlowCtor();
    }

    [TestMethod]
    public void Create()
    {
      BPMNSequenceFlowFactory facResult = _sut.Create();
      Assert.IsNotNull(facResult);
    }

    [TestMethod]
    public void With_is_chaining()
    {
      Assert.AreSame(_sut, _sut.With(new List<BPMNSequenceFlow>()));
    }

    /// <summary>
    /// Both arguments are null, which shows the built factory ignores its input and hands back the
    /// configured list by reference.
    /// </summary>
    [TestMethod]
    public void With_Create()
    {
      /*---Testsetup---*/
      var params1 = new List<BPMNSequenceFlow>();
      /*---Testrun---*/
      BPMNSequenceFlowFactory facResult = _sut.With(params1).Create();
      /*---Testassertion---*/
      Assert.AreSame(params1, facResult.CreateBPMNSequenceFlows(null, null));
    }

  }
}
