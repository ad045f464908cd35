/*
 * Checks the test-only builder for transformation mappings. A fresh builder must yield a mapping
 * in which user tasks get the 4TestingAssign transformation. With and WithDefault register entries
 * by element type. A second With overload binds one specific flow node to one specific
 * transformation instance. Every With variant must return the builder itself so calls can be
 * chained before Create, and SetUp gives each test a new builder so registrations do not leak
 * between tests.
 */
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Evdatia.BPMN2WF.Transformation;
using Evdatia.BPMN2WF.Transformation.Transformers;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Evdatia.BPMN2WF.Testing.TestObjCtorsTest
{
    [TestClass]
    public class BPMN2WFTransformations4TestingCtorTest
    {
        private BPMN2WFTransformations4TestingCtor _sut;

        #region Test Setup

        [TestInitialize]
        public void SetUp()
        {
            _sut = new BPMN2WFTransformations4TestingCtor();
        }

        #endregion Test Setup

        #region Test Methodes

        [TestMethod]
        public void Create()
        {
            var actual = _sut.Create();
            Assert.IsNotNull(actual);
            // The node wraps a tUserTask, so the lookup goes by element type and finds the
            // builder's built-in user-task entry without any With call.
            var userTask = new BPMNFlowNodeCtor().WithTFlowElement(new tUserTask()).Create();
            Assert.IsInstanceOfType(actual.Get(userTask), typeof(BPMN2WFTransformation_4TestingAssign));
        }

        [TestMethod]
        public void With_is_chaining()
        {
           Assert.AreSame(_sut, _sut.With(typeof(tUserTask), typeof(BPMN2WFTransformation_4TestingAssign)));
        }

        [TestMethod]
        public void With_Create()
        {
            var userTask = new BPMNFlowNodeCtor().WithTFlowElement(new tUserTask()).Create();
            var scriptTask = new BPMNFlowNodeCtor().WithTFlowElement(new tScriptTask()).Create();

            // Adding a script-task entry must keep the built-in user-task entry, which the first
            // assertion checks.
            var actual = _sut.With(typeof (tScriptTask), typeof (BPMN2WFTransformationWriteLine))
                             .Create();
            Assert.IsInstanceOfType(actual.Get(userTask), typeof(BPMN2WFTransformation_4TestingAssign));
            Assert.IsInstanceOfType(actual.Get(scriptTask), typeof (BPMN2WFTransformationWriteLine));
        }

        [TestMethod]
        public void WithDefault_is_chaining()
        {
           Assert.AreSame(_sut, _sut.WithDefault(typeof(BPMN2WFTransformationWriteLine)));
        }

        [TestMethod]
        public void WithDefault_Create()
        {
            // The test expects a script-task node to resolve to the transformation type given to
            // WithDefault.
            var actual = _sut.WithDefault(typeof (BPMN2WFTransformationWriteLine))
                             .Create();

            var tranfo =
                actual.Get(new BPMNFlowNodeCtor().WithTFlowElement(new tScriptTask()).Create());
            Assert.IsInstanceOfType(tranfo, typeof(BPMN2WFTransformationWriteLine));
        }

        [TestMethod]
        public void With_BPMNFlowNode_is_chaining()
        {
            Assert.AreSame(_sut, _sut.With(new BPMNFlowNodeCtor().Create(),
                                           new BPMN2WFTransformationCtor().Create()));
        }

        [TestMethod]
        public void With_BPMNFlowNode()
        {
            // The two nodes differ only by id, so getting two different results shows the lookup
            // tells nodes apart individually rather than by element type.
            var flowNode1 = new BPMNFlowNodeCtor().WithId("1").Create();
            var flowNode2 = new BPMNFlowNodeCtor().WithId("2").Create();
            var delegate1 = new BPMN2WFTransformationCtor().Create();
            var delegate2 = new BPMN2WFTransformationCtor().Create();

            var actual = _sut.With(flowNode1, delegate1)
                       .With(flowNode2, delegate2)
                       .Create();

            // AreSame requires the exact instances passed to With, not new objects of the same
            // type.
            Assert.AreSame(delegate1, actual.Get(flowNode1));
            Assert.AreSame(delegate2, actual.Get(flowNode2));
        }
        #endregion Test Methodes
    }
}
