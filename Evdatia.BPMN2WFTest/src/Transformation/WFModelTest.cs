/*
 * Checks that a BPMN2WFResultImpl built around a workflow designer exposes that same instance
 * through its Model property.
 */
using System.Activities.Presentation;
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Evdatia.BPMN2WF.Transformation;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Evdatia.BPMN2WF.Transformation
{
    [TestClass]
    public class WFModelTest
    {
        private WorkflowDesigner _wfDesigner;

        private IBPMN2WFResult _sut;

        [TestInitialize]
        public void SetUp()
        {
            _wfDesigner = new WorkflowDesignerCtor().Create();
            _sut = new BPMN2WFResultImpl(_wfDesigner);
        }

        [TestMethod]
        public void Model()
        {
            // AreSame fails if Model returns a copy or another designer, even an equal one.
            Assert.AreSame(_wfDesigner, _sut.Model);
        }
    }
}
