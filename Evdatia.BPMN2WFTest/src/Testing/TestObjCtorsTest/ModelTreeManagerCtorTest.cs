/*
 * Smoke test checking only that ModelTreeManagerCtor.Create returns a non-null manager when called
 * with default settings.
 */
namespace Evdatia.BPMN2WF.Testing.TestObjCtorsTest
{
    using Microsoft.VisualStudio.TestTools.UnitTesting;
    using Evdatia.BPMN2WF.Testing.TestObjCtors;
    using Evdatia.BPMN2WF.BPMN.Schemas;
    using System.Activities.Presentation.Model;

    [TestClass]
    public class ModelTreeManagerCtorTest
    {
        ModelTreeManagerCtor _sut;

        [TestInitialize]
        public void SetUp()
        {
            _sut = new ModelTreeManagerCtor();
        }

        [TestMethod]
        public void Create()
        {
            var modelTreeManager = _sut.Create();

            Assert.IsNotNull(modelTreeManager);
        }

    }
}
