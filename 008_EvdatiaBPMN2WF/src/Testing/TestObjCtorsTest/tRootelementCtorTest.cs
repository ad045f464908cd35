using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Evdatia.BPMN2WF.Testing.TestObjCtorsTest
{
    [TestClass]
    public class tRootelementCtorTest
    {
        private tRootElementCtor _sut;


        [TestInitialize]
        public void SetUp()
        {
            _sut = new tRootElementCtor();
        }

        /// <summary>
        /// The default builder must give a root element that is not a tProcess, so tests that need
        /// a process have to ask for one explicitly.
        /// </summary>
        [TestMethod]
        public void Create()
        {
            var actual = _sut.Create();

            Assert.IsNotNull(actual);
            Assert.IsNotInstanceOfType(actual, typeof(tProcess));
        }
    }
}
