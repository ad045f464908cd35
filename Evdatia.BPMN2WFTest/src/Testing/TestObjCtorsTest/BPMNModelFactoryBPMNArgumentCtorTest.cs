/*
 * Tests the BPMNModelFactoryBPMNArgumentCtor builder, which produces BPMNArgumentFactory objects.
 * A plain Create must return a factory, and WithBPMNProcessArguments must return the builder
 * itself so calls can be chained. The list passed to WithBPMNProcessArguments is what the built
 * factory hands back.
 */
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Evdatia.BPMN2WF.Testing.TestObjCtorsTest
{
  [TestClass]
  public class BPMNModelFactoryBPMNArgumentCtorTest
  {
    private BPMNModelFactoryBPMNArgumentCtor _sut;

    [TestInitialize]
    public void SetUp()
    {
      _sut = new BPMNModelFactoryBPMNArgumentCtor();
    }

    [TestMethod]
    public void Create()
    {
      BPMNArgumentFactory facBPMNArgs = _sut.Create();

      Assert.IsNotNull(facBPMNArgs);
    }

    [TestMethod]
    public void WithBPMNProcessArguments_is_chaining()
    {
      Assert.AreSame(_sut, _sut.WithBPMNProcessArguments(new System.Collections.Generic.List<BPMNArgument>()));
    }

    /// <summary>
    /// All three Create methods return the configured list by reference whatever they are passed,
    /// here null, so tests can use the factory without real BPMN elements.
    /// </summary>
    [TestMethod]
    public void WithBPMNProcessArguments_Create()
    {
      /*---Testsetup---*/
      var params1 = new System.Collections.Generic.List<BPMNArgument>();
      /*---Testrun---*/
      BPMNArgumentFactory facResult = _sut.WithBPMNProcessArguments(params1).Create();
      /*---Testassertion---*/
      Assert.AreSame(params1, facResult.CreateArguments(null, null, null));
      Assert.AreSame(params1, facResult.CreateArgumentsIn(null));
      Assert.AreSame(params1, facResult.CreateArgumentsOut(null));
    }


  }
}
