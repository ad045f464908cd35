/*
 * Tests that BPMNTransformationResult returns from Result, FlowIn and FlowOut the same objects
 * given to its constructor. Each test builds the result twice: once with no flow-out (CreateSut2)
 * and once with all three values (CreateSut3).
 */
using System.Activities;
using System.Activities.Statements;
using Evdatia.BPMN2WF.Transformation;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Evdatia.BPMN2WF
{
  [TestClass]
  public class BPMNTransformationResultTest
  {
    private Activity _result;
    private object _flowIn;
    private object _flowOut;

    private BPMNTransformationResult _sut;

    [TestInitialize]
    public void SetUp()
    {
      // If serves only as some concrete Activity, and its behaviour plays no part.
      _result = new If();
      _flowIn = new object();
      _flowOut = new object();
      _sut = new BPMNTransformationResult(_result, _flowIn, _flowOut);
    }

    /// <summary>
    /// Passes null for flowOut. Both helpers also overwrite _sut, replacing the instance built in
    /// SetUp.
    /// </summary>
    private BPMNTransformationResult CreateSut2(Activity result, object flowIn)
    {
      return _sut = new BPMNTransformationResult(result,flowIn,null);
    }

    private BPMNTransformationResult CreateSut3(Activity result, object flowIn, object flowOut)
    {
      return _sut = new BPMNTransformationResult(result,flowIn,flowOut);
    }

    [TestMethod]
    public void Result()
    {
      Assert.AreSame(_result, CreateSut2(_result, _flowIn).Result);
      Assert.AreSame(_result, CreateSut3(_result, _flowIn, _flowOut).Result);
    }

    [TestMethod]
    public void FlowIn()
    {
      Assert.AreSame(_flowIn, CreateSut2(_result, _flowIn).FlowIn);
      Assert.AreSame(_flowIn, CreateSut3(_result, _flowIn, _flowOut).FlowIn);
    }

    [TestMethod]
    public void FlowOut()
    {
      // A null flow-out is kept as null, not replaced by a default object.
      Assert.AreEqual(null, CreateSut2(_result, _flowIn).FlowOut);
      Assert.AreSame(_flowOut, CreateSut3(_result, _flowIn, _flowOut).FlowOut);
    }
  }
}
