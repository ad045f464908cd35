/*
 * Tests ModelItemUtils.ImmediateChildren on workflow designer model items built by
 * Flowchart4TestHelper. Each test adds nodes through the helper, wraps one model item in a new
 * ModelItemUtils and checks the children returned. The root's child is its implementation, and the
 * implementation's child is the start node. A node's child is its next node, and a decision's
 * children are its two branches.
 */
using System.Collections.Generic;
using System.Linq;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.Services;
using Evdatia.BPMN2WF.Testing;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Evdatia.BPMN2WF.WF.Impl
{
  [TestClass]
  [TestCategory("RequiresWpf")] // needs the WPF designer's rendered views
  public class ModelItemUtilsTest
  {
    private Flowchart4TestHelper _fcBuilder;
    private ModelItemUtils _sut;

    [TestInitialize]
    public void SetUp()
    {
      _fcBuilder = new Flowchart4TestHelper();
      // A placeholder with a null model item and view service. Every test replaces it, and the
      // view service stays null throughout.
      _sut = new ModelItemUtils((ModelItem) null, (ViewService) null);
    }

    [TestMethod]
    public void ImmediateChilds_Root()
    {
      /*---Testsetup---*/
      _sut = new ModelItemUtils(_fcBuilder.Root, null);
      /*---Testrun---*/
      IList<ModelItem> modelItems = _sut.ImmediateChildren;
      /*---Testassertion---*/
      Assert.AreEqual(1, modelItems.Count);
      Assert.AreSame(_fcBuilder.Implementation, modelItems[0]);
    }

    [TestMethod]
    public void ImmediateChilds_Implementation()
    {
      /*---Testsetup---*/
      ModelItem lStartNode = _fcBuilder.CreateStartNode();
      _sut = new ModelItemUtils(_fcBuilder.Implementation, null);
      /*---Testrun---*/
      IList<ModelItem> modelItems = _sut.ImmediateChildren;
      /*---Testassertion---*/
      Assert.AreEqual(1, modelItems.Count);
      Assert.AreSame(lStartNode, modelItems[0]);
    }

    [TestMethod]
    public void ImmediateChilds_Next()
    {
      /*---Testsetup---*/
      ModelItem lStartNode = _fcBuilder.CreateStartNode();
      ModelItem lNextNode = _fcBuilder.CreateNextNode();
      // The start node is expected to have exactly one child, the node created after it.
      _sut = new ModelItemUtils(lStartNode, null);
      /*---Testrun---*/
      IList<ModelItem> modelItems = _sut.ImmediateChildren;
      /*---Testassertion---*/
      Assert.AreEqual(1, modelItems.Count);
      Assert.AreSame(lNextNode, modelItems[0]);
    }

    [TestMethod]
    public void ImmediateChilds_FlowDecision()
    {
      /*---Testsetup---*/
      _fcBuilder.CreateStartNode();
      // Index 0 is wrapped as the item under test, and indices 1 and 2 are expected as its two
      // children.
      ModelItem[] nodes = _fcBuilder.CreateTrueAndFalse();
      _sut = new ModelItemUtils(nodes[0], null);
      /*---Testrun---*/
      IList<ModelItem> modelItems = _sut.ImmediateChildren;
      /*---Testassertion---*/
      Assert.AreEqual(2, modelItems.Count);
      // Uses reference equality and checks membership only, so the order of the two branches is
      // not fixed.
      Assert.IsNotNull(modelItems.FirstOrDefault(x => x == nodes[1]));
      Assert.IsNotNull(modelItems.FirstOrDefault(x => x == nodes[2]));
    }
  }
}
