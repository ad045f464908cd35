/*
 * Checks that the context constructor returns a context and fills each of its three parts:
 * designer, process and transformation mappings. SetUp creates a new constructor before every
 * test, so no state carries over from one test to the next.
 */
using System.Activities.Presentation;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Evdatia.BPMN2WF.Transformation;
using Evdatia.BPMN2WF.Transformation.Transformers;
using Rhino.Mocks;

namespace Evdatia.BPMN2WF.Testing.TestObjCtorsTest
{
    [TestClass]
    public class BPMN2WFTransformationContextCtorTest
    {
        BPMN2WFTransformationContextCtor _sut;

        [TestInitialize]
        public void SetUp()
        {
            _sut = new BPMN2WFTransformationContextCtor();
        }

        [TestMethod]
        public void Create()
        {
            var create = _sut.Create();
            Assert.IsNotNull(create);
        }

        /// <summary>
        /// Only non-null is asserted here; which designer instance was used is not checked.
        /// </summary>
        [TestMethod]
        public void Create_verf_WorkflowDesinger_present()
        {
            var create = _sut.Create();
            Assert.IsNotNull(create.WorkflowDesigner);
        }

        [TestMethod]
        public void Create_verf_BPMNProcess_present()
        {
            var create = _sut.Create();
            Assert.IsNotNull(create.BPMNProcess);
        }

        [TestMethod]
        public void Create_verf_BPMN2WFTransformations_present()
        {
            var create = _sut.Create();
            Assert.IsNotNull(create.BPMN2WFTransformations);
        }
    }
}
