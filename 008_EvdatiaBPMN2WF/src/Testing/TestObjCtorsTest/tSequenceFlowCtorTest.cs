using Microsoft.VisualStudio.TestTools.UnitTesting;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Testing.TestObjCtors;

namespace Evdatia.BPMN2WF.Testing.TestObjCtorsTest
{
    [TestClass]
    public class tSequenceFlowCtorTest
    {
        private tSequenceFlowCtor _sut;

        [TestInitialize]
        public void SetUp()
        {
            _sut = new tSequenceFlowCtor();
        }

        [TestMethod]
        public void Create()
        {
            var actual = _sut.Create();
            Assert.IsNotNull(actual);
            Assert.IsInstanceOfType(actual, typeof(tSequenceFlow));
        }

        [TestMethod]
        public void WithId_is_chaining()
        {
            var actual = _sut.WithId("**id**");
            // The builder must return itself so calls can be chained.
            Assert.AreSame(_sut, actual);
        }

        [TestMethod]
        public void WithId_Create()
        {
            var actual = _sut.WithId("**id**").Create();            
            Assert.AreEqual("**id**", actual.id);
        }
    }
}
