using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Rhino.Mocks;

namespace Evdatia.BPMN2WF.Testing.TestObjCtorsTest
{
    [TestClass]
    public class BPMNShapeCtorTest
    {
        private BPMNShapeCtor _sut;

        [TestInitialize]
        public void SetUp()
        {
            _sut = new BPMNShapeCtor();
        }

        [TestMethod]
        public void Create()
        {
            BPMNShape actual = _sut.Create();
            Assert.IsNotNull(actual);
            var bounds = actual.Bounds;
            Assert.IsNotNull(bounds);
            // The default bounds are fixed at 1, 2, 3, 4 for x, y, width and height.
            Assert.AreEqual(1, bounds.x);
            Assert.AreEqual(2, bounds.y);
            Assert.AreEqual(3, bounds.width);
            Assert.AreEqual(4, bounds.height);
        }

        [TestMethod]
        public void WithForBPMNElementHavingId_is_chaining()
        {
            var actual = _sut.WithForBPMNElementHavingId("**id**");
            Assert.AreSame(_sut, actual);
        }

        [TestMethod]
        public void WithForBPMNElementHavingId_Create()
        {
            var actual = _sut.WithForBPMNElementHavingId("**id**").Create();
            
            // The id is stored as the Name of the qualified name in bpmnElement.
            Assert.AreEqual("**id**", actual.bpmnElement.Name);
        }
    }
}
