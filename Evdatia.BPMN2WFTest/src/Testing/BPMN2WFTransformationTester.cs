/*
 * Runs a complete transformation for tests. It wraps BPMN input in a tDefinitions document, builds
 * a flow-node block from it, and transforms that block with mappings from the constructor set
 * through With. It then takes the root activity from the WorkflowDesigner model tree. With must be
 * called before either Transform, because both call Create on the stored mappings constructor.
 * Each result is wrapped in BPMN2WFTransformationTesterResult so tests can execute the activity.
 */
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Evdatia.BPMN2WF.BPMN;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Evdatia.BPMN2WF.Transformation;
using Evdatia.BPMN2WF.Transformation.BPMN2TransformerMappings.Additions;
using Evdatia.BPMN2WF.WF;

namespace Evdatia.BPMN2WF.Testing
{
    public class BPMN2WFTransformationTester
    {
        /// <summary>
        /// Mappings constructor stored by With; Create is called on it during every Transform call.
        /// </summary>
        BPMN2WFTransformations4TestingCtor _bpmn2WfTransMappingsCtor;

        /// <summary>
        /// Returns this same instance, so a fluent chain can begin here before With and Transform.
        /// </summary>
        public BPMN2WFTransformationTester Create()
        { return this; }

        /// <summary>
        /// Builds a process that holds only the given node and no sequence flows, so that node is
        /// transformed by itself.
        /// </summary>
        public BPMN2WFTransformationTesterResult Transform(BPMNFlowNode bpmnFlowNode)
        {
            IList<BPMNFlowNode> bpmnFlowNodes = new List<BPMNFlowNode>();
            IList<BPMNSequenceFlow> bpmnSequenceFlows = new List<BPMNSequenceFlow>();

            bpmnFlowNodes.Add(bpmnFlowNode);

            // The process id is fixed, and the empty sequence-flow list still becomes an empty
            // array, not null.
            tProcess tProcess =
                new tProcessCtor()
                    .WithId("tProcessId")
                    .With(bpmnSequenceFlows.Select(x => x.TElement).ToArray())
                    .With(bpmnFlowNodes.Select(x => x.TElement).ToArray())
                    .Create();

            var tDefinitions =
                new tDefinitionsCtor()
                    .With(tProcess)
                    .Create();

            var bpmnFlowNodesBlock = new BPMNFlowNodesBlockFactory().CreateBPMNFlowNodesBlock(tDefinitions);

            var bpmn2WFTransformations = _bpmn2WfTransMappingsCtor.Create();
            // The mappings go through the cache wrapper so the method can read back the result
            // they recorded for the node.
            var bpmnTransformerMapping = new BPMN2WFTransformationsCacheWrapper(bpmn2WFTransformations);

            var bpmn2WF = BPMN2WFFactory.Create(bpmnTransformerMapping);
            
            var result = bpmn2WF.Transform(bpmnFlowNodesBlock);

            var model = (WorkflowDesigner)result.Model;

            // The root of the designer's model tree holds an ActivityBuilder, and its
            // Implementation is the generated workflow body that tests run.
            var activity = ((ActivityBuilder)model.Context.Services.GetService<ModelTreeManager>().Root.GetCurrentValue()).Implementation;

            // Only the first cache entry is returned, matching the single node placed in the
            // process.
            return new BPMN2WFTransformationTesterResult(bpmnTransformerMapping.Cache.FirstOrDefault().Value, activity);
        }

        public BPMN2WFTransformationTester With(BPMN2WFTransformations4TestingCtor bpmn2WfTransMappingsCtor)
        {
            _bpmn2WfTransMappingsCtor = bpmn2WfTransMappingsCtor;
            return this;
        }

        /// <summary>
        /// Transforms a whole document as given and saves the designed workflow as XAML so it can
        /// be inspected. It returns only the activity, with no transformation result.
        /// </summary>
        public BPMN2WFTransformationTesterResult Transform(tDefinitions tDefinitions)
        {
            var bpmnFlowNodesBlock = new BPMNFlowNodesBlockFactory().CreateBPMNFlowNodesBlock(tDefinitions);
            var bpmn2WF = BPMN2WFFactory.Create(_bpmn2WfTransMappingsCtor.Create());

            var result = bpmn2WF.Transform(bpmnFlowNodesBlock);

            // The path is built from the TestingRootDir setting, so every call writes to the same
            // file.
            string fileName = Properties.Settings.Default.TestingRootDir + @"\Evdatia.BPMN2WFTest.Workflows\Models\BPMN2WFTransformationTester.xaml";

            var model = (WorkflowDesigner)result.Model;

            model.Save(fileName);

            var activity = ((ActivityBuilder)model.Context.Services.GetService<ModelTreeManager>().Root.GetCurrentValue()).Implementation;

            // The result is null because this path skips the cache wrapper, so no per-node result
            // can be read back.
            return new BPMN2WFTransformationTesterResult(null, activity);
        }
    }
}
