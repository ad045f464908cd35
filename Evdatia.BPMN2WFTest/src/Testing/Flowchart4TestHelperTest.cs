/*
 * Unit tests for Flowchart4TestHelper, which builds a workflow model whose Root wraps an
 * ActivityBuilder and whose Implementation wraps a Flowchart. The helper keeps an insertion point:
 * CreateStartNode fills the flowchart's StartNode, and each later Create call links its new node
 * from the last node created.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System.Activities;
using System.Activities.Presentation.Model;
using System.Activities.Statements;

namespace Evdatia.BPMN2WF.Testing
{
    [TestClass]
    public class Flowchart4TestHelperTest
    {
        /// <summary>
        /// Recreated before every test by SetUp, so node chains built in one test never carry into
        /// another.
        /// </summary>
        Flowchart4TestHelper _sut;

        [TestInitialize]
        public void SetUp()
        {
            _sut = new Flowchart4TestHelper();
        }

        [TestMethod]
        public void Root()
        {
            ModelItem workflow = _sut.Root;

            Assert.IsNotNull(workflow);
            // ItemType is the type of the wrapped object, not of the ModelItem wrapper.
            Assert.AreEqual(typeof(ActivityBuilder), workflow.ItemType);
        }

        [TestMethod]
        public void Implementation()
        {
            ModelItem flowchart = _sut.Implementation;

            Assert.IsNotNull(flowchart);
            Assert.AreEqual(typeof(Flowchart), flowchart.ItemType);

        }

        [TestMethod]
        public void CreateStartNode()
        {
            ModelItem startNode = _sut.CreateStartNode();

            Assert.IsNotNull(startNode);
            ModelProperty startNodeProperty = _sut.Implementation.Properties["StartNode"];
            Assert.IsNotNull(startNodeProperty);
            // AreSame needs the very ModelItem instance returned, not an equal copy.
            Assert.AreSame(startNode, startNodeProperty.Value);
        }

        [TestMethod]
        public void CreateStartNode_CreateNextNode()
        {
            ModelItem startNode = _sut.CreateStartNode();
            ModelItem node = _sut.CreateNextNode();

            Assert.IsNotNull(node);
            Assert.AreSame(node, startNode.Properties["Next"].Value);
        }

        [TestMethod]
        public void CreateStartNode_CreateNextNode_CreateNextNode()
        {
            _sut.CreateStartNode();
            ModelItem firstNode = _sut.CreateNextNode();
            // The second node hangs off the first node's Next, not the start node's, showing the
            // insertion point advances after each call.
            ModelItem secondNode = _sut.CreateNextNode();

            Assert.IsNotNull(secondNode);
            Assert.AreSame(secondNode, firstNode.Properties["Next"].Value);
        }

        [TestMethod]
        public void CreateStartNode_CreateTrueAndFalse()
        {
            ModelItem startNode = _sut.CreateStartNode();
            ModelItem[] boolNode = _sut.CreateTrueAndFalse();

            Assert.IsNotNull(boolNode);
            // Index 0 is the decision node, 1 its True branch and 2 its False branch.
            Assert.AreEqual(3, boolNode.Length);

            Assert.AreSame(boolNode[0], startNode.Properties["Next"].Value);
            Assert.AreSame(boolNode[1], boolNode[0].Properties["True"].Value);
            Assert.AreSame(boolNode[2], boolNode[0].Properties["False"].Value);
        }

        [TestMethod]
        public void CreateStartNode_CreateExclusiveGateway()
        {
            ModelItem startNode = _sut.CreateStartNode();
            ModelItem[] gateway = _sut.CreateExclusiveGateway();

            Assert.AreSame(gateway[0], startNode.Properties["Next"].Value);
            Assert.AreSame(gateway[1], gateway[0].Properties["Default"].Value);
            // Switch cases are read from the underlying FlowSwitch<string> dictionary under the
            // key "Case", so both sides compare unwrapped objects.
            Assert.AreSame(gateway[2].GetCurrentValue(), ((FlowSwitch<string>)gateway[0].GetCurrentValue()).Cases["Case"]);
            // The insertion point moves to the case step.
            Assert.AreSame(_sut.CreateNextNode(), gateway[2].Properties["Next"].Value);
        }

    }
}
