/*
 * Verifies that BPMN2WFTransformationContext returns the exact designer, process and mappings
 * objects it was given. It also checks that its BPMNTransformationResults dictionary is one shared
 * instance. SetUp builds a new context for every test from parts made by the test-object
 * constructors.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Evdatia.BPMN2WF.Transformation;
using Evdatia.BPMN2WF.Transformation.Transformers;
using Evdatia.BPMN2WF.Transformation.Transformers.Additions;

namespace Evdatia.BPMN2WF.Transformation.Transformers.Additions
{
    [TestClass]
    public class BPMN2WFTransformationContextTest
    {
        IBPMN2WFTransformationContext _sut;
        BPMNFlowNodesBlock _process;
        System.Activities.Presentation.WorkflowDesigner _wfDesginer;
        IBPMN2WFTransformations _transformations;
        
        [TestInitialize]
        public void SetUp()
        {
            _wfDesginer = new WorkflowDesignerCtor().Create();
            _transformations = new BPMN2WFTransformations4TestingCtor().Create();
            _process = new BPMNProcessCtor().Create();

            _sut =
                new BPMN2WFTransformationContext
                {
                    BPMN2WFTransformations = _transformations,
                    BPMNProcess = _process,
                    WorkflowDesigner = _wfDesginer
                };
        }

        [TestMethod]
        public void WorkflowDesigner()
        {
            Assert.AreSame(_wfDesginer, _sut.WorkflowDesigner);
        }

        [TestMethod]
        public void BPMNProcess()
        {
            Assert.AreSame(_process, _sut.BPMNProcess);
        }

        [TestMethod]
        public void BPMN2WFTransformationMappings()
        {
            Assert.AreSame(_transformations, _sut.BPMN2WFTransformations);
        }

        [TestMethod]
        public void BPMNTransformationResults()
        {
            // The property is read twice and the write goes through only the first reference. The
            // lookup through the second reference finds the stored result only if both reads
            // return the same dictionary.
            var dict = _sut.BPMNTransformationResults;
            var dict2 = _sut.BPMNTransformationResults;

            Assert.IsNotNull(dict);
            Assert.IsNotNull(dict2);

            var bpmnFlowNode = new BPMNFlowNodeCtor().Create();
            var newBPMNTransformationResult = new BPMNTransformationResultCtor().Create();

            dict[bpmnFlowNode] = newBPMNTransformationResult;

            Assert.AreSame(newBPMNTransformationResult, dict2[bpmnFlowNode]);
        }
    }
}
