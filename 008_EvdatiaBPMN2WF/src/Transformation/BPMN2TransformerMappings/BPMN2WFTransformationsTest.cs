using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Evdatia.BPMN2WF.Transformation.Transformers;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Evdatia.BPMN2WF.Transformation.BPMN2TransformerMappings
{
    /// <summary>
    /// Checks that the registry maps a diagram element type to a transformation type and that the
    /// default covers element types that have no mapping.
    /// </summary>
    [TestClass]
    public class BPMN2WFTransformationsTest
    {
        private BPMN2WFTransformations _sut;

        #region Test Setup

        [TestInitialize]
        public void SetUp()
        {
            _sut = new BPMN2WFTransformations();
        }

        #endregion Test Setup

        #region Test Methodes

        /// <summary>
        /// Each element type gets its own entry. Registering tScriptTask does not change what
        /// tUserTask resolves to.
        /// </summary>
        [TestMethod]
        public void Register_Get()
        {
            _sut.Register(typeof(tUserTask), typeof(BPMN2WFTransformationWriteLine));
            _sut.Register(typeof(tScriptTask), typeof(BPMN2WFTransformationTerminateEndEvent));

            var actual1 =
                _sut.Get(new BPMNFlowNodeCtor().WithTFlowElement(new tUserTask()).Create());
            var actual2 =
                _sut.Get(new BPMNFlowNodeCtor().WithTFlowElement(new tScriptTask()).Create());

            Assert.IsInstanceOfType(actual1, typeof(BPMN2WFTransformationWriteLine));
            Assert.IsInstanceOfType(actual2, typeof(BPMN2WFTransformationTerminateEndEvent));
        }

        /// <summary>
        ///     Returns a new instance for every call of Get.
        /// </summary>
        [TestMethod]
        public void Register_Get_always_returns_new_instance()
        {
            _sut.Register(typeof(tUserTask), typeof(BPMN2WFTransformationWriteLine));

            var actual1 =
                _sut.Get(new BPMNFlowNodeCtor().WithTFlowElement(new tUserTask()).Create());
            var actual2 =
                _sut.Get(new BPMNFlowNodeCtor().WithTFlowElement(new tUserTask()).Create());

            Assert.IsNotNull(actual1);
            Assert.IsNotNull(actual2);
            Assert.AreNotSame(actual1, actual2);
        }

        /// <summary>
        /// A registered mapping wins over Default. Element types that were never registered fall
        /// back to the Default type.
        /// </summary>
        [TestMethod]
        public void Default_Get()
        {
            _sut.Default = typeof(BPMN2WFTransformationWriteLine);
            _sut.Register(typeof(tUserTask), typeof(BPMN2WFTransformationTerminateEndEvent));

            var actual1 =
                _sut.Get(new BPMNFlowNodeCtor().WithTFlowElement(new tUserTask()).Create());
            var actual2 =
                _sut.Get(new BPMNFlowNodeCtor().WithTFlowElement(new tScriptTask()).Create());
            var actual3 =
                _sut.Get(new BPMNFlowNodeCtor().WithTFlowElement(new tReceiveTask()).Create());

            Assert.IsInstanceOfType(actual1, typeof(BPMN2WFTransformationTerminateEndEvent));
            Assert.IsInstanceOfType(actual2, typeof(BPMN2WFTransformationWriteLine));
            Assert.IsInstanceOfType(actual3, typeof(BPMN2WFTransformationWriteLine));

        }
        #endregion Test Methodes
    }
}
