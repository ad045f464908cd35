/*
 * Tests that the transformation configuration loaded from the XML mapping file picks the right
 * transformation type for each kind of BPMN flow node. Each test builds a small BPMN model with
 * the fluent builder helpers. It then turns that model into a flow node in one of two ways: the
 * block factory, which starts from a whole definitions object, or the flow-node factory, which
 * starts from a single process. Finally it asserts only the runtime type of what Get returns.
 * SetUp runs before every test, so no configuration state carries over between tests.
 */
using System.Collections.Generic;
using Evdatia.BPMN2WF.BPMN.BlockModel;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Evdatia.BPMN2WF.Transformation.BPMN2TransformerMappings.Config;
using Evdatia.BPMN2WF.Transformation.Transformers;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Rhino.Mocks;

namespace Evdatia.BPMN2WF.Transformation.BPMN2TransformerMappings
{
    [TestClass]
    public class BPMN2WFTransformationsXmlV2Test
    {
        /// <summary>
        /// The mapping file the library ships, copied next to the tests.
        /// </summary>
        private const string MappingFile = "MappingV2.xml";
        /// <summary>
        /// Recreated by SetUp for every test from the mapping file.
        /// </summary>
        private BPMN2WFTransformationConfig _sut;
        /// <summary>
        /// A user task with id "**id1**", built once per test; only the dummy-activity test uses
        /// it.
        /// </summary>
        private BPMNFlowNode _bpmnFlowNode;

        [TestInitialize]
        public void SetUp()
        {
            // Only a bare file name is passed, so the mapping file must be present next to the
            // test binaries, as the constant's comment says.
            _sut = new BPMN2WFTransformationConfig(MappingFile);
            _bpmnFlowNode = new BPMNFlowNodeCtor()
                .WithTFlowElement(new tUserTask())
                .WithId("**id1**")
                .Create();
        }
        [TestMethod]
        public void TestBPMN2WFTransformationDummyActivity()
        {
            // Wraps the user task in an empty block with the same id; an empty block is expected
            // to map to the dummy activity.
            var bpmnFlowNode = new BPMNFlowNodesBlockEmpty("**id1**", _bpmnFlowNode);
            Assert.IsInstanceOfType(_sut.Get(bpmnFlowNode), typeof(BPMN2WFTransformationDummyActivity));
        }
        [TestMethod]
        public void TestBPMN2WFTransformationExclusiveGateway()
        {
            var tDefinitionsCtor = new tDefinitionsCtor();
            var process =
                new tProcessCtor()
                    .WithId("Name")
                    .WithName("Name");
                
            // Two conditional branches and one default branch, each ending in a user task, so the
            // factory sees a gateway with three outgoing paths.
            var tExclusiveGateway =  
                new tGatewayExclusiveCtor(process, "_id_tExclusiveGateway")
                    .WithName("_name_tExclusiveGateway")
                        .IfExpression("True = False")
                            .ThenTask(typeof(tUserTask), "_id_tUserTask1", "_name_tUserTask1")
                        .IfExpression("True = False")
                            .ThenTask(typeof(tUserTask), "_id_tUserTask2", "_name_tUserTask2")
                        .Default()
                            .ThenTask(typeof(tUserTask), "_defaultId", "__defaultName");

            // The gateway is attached to the process before the process is added, so the created
            // definitions already contain the full branch structure.
            var tDefinitions = 
                tDefinitionsCtor
                 .With(process.With(tExclusiveGateway)).Create();

            var bpmnProcessFlowNodesBlockFactory = new BPMNFlowNodesBlockFactory();
            // The block factory works from the whole definitions, so the node it returns is a
            // block built around the gateway rather than the bare gateway element.
            var bpmnFlowNode = bpmnProcessFlowNodesBlockFactory.CreateBPMNFlowNodesBlock(tDefinitions);

            Assert.IsInstanceOfType(_sut.Get(bpmnFlowNode), typeof(BPMN2WFTransformationExclusiveGateway));
        }
        [TestMethod]
        public void TestBPMN2WFTransformationInclusiveGateway()
        {
            var tDefinitionsCtor = new tDefinitionsCtor();
            var process =
                new tProcessCtor()
                    .WithId("Name")
                    .WithName("Name");
                
            // Same shape as the exclusive test, with three branches including a default, but built
            // with the inclusive-gateway builder.
            var tInclusiveGateway =  
                new tGatewayInclusiveCtor(process, "_id_tInclusiveGateway")
                    .WithName("_name_tInclusiveGateway")
                        .IfExpression("True = False")
                            .ThenTask(typeof(tUserTask), "_id_tUserTask1", "_name_tUserTask1")
                        .IfExpression("True = False")
                            .ThenTask(typeof(tUserTask), "_id_tUserTask2", "_name_tUserTask2")
                        .Default()
                            .ThenTask(typeof(tUserTask), "_defaultId", "__defaultName");

            var tDefinitions = 
                tDefinitionsCtor
                 .With(process.With(tInclusiveGateway)).Create();

            var bpmnProcessFlowNodesBlockFactory = new BPMNFlowNodesBlockFactory();
            var bpmnFlowNode = bpmnProcessFlowNodesBlockFactory.CreateBPMNFlowNodesBlock(tDefinitions);

            // The inclusive gateway block is expected to resolve to the exclusive-gateway
            // transformation too.
            Assert.IsInstanceOfType(_sut.Get(bpmnFlowNode), typeof(BPMN2WFTransformationExclusiveGateway));
        }
        [TestMethod]
        public void TestBPMN2WFTransformationGateway()
        {
            var tDefinitionsCtor = new tDefinitionsCtor();
            var process =
                new tProcessCtor()
                    .WithId("Name")
                    .WithName("Name");

            // A plain gateway with two conditional branches and no default; the variable name is
            // kept from the inclusive test.
            var tInclusiveGateway =
                new tGatewayCtor(process, "_id_tInclusiveGateway")
                    .WithName("_name_tInclusiveGateway")
                        .IfExpression("True = False")
                            .ThenTask(typeof(tUserTask), "_id_tUserTask1", "_name_tUserTask1")
                        .IfExpression("True = False")
                            .ThenTask(typeof(tUserTask), "_id_tUserTask2", "_name_tUserTask2");

            var tDefinitions =
                tDefinitionsCtor
                 .With(process.With(tInclusiveGateway)).Create();

            var bpmnProcessFlowNodesBlockFactory = new BPMNFlowNodesBlockFactory();
            var bpmnFlowNode = bpmnProcessFlowNodesBlockFactory.CreateBPMNFlowNodesBlock(tDefinitions);

            // This gateway block is also expected to map to the exclusive-gateway transformation.
            Assert.IsInstanceOfType(_sut.Get(bpmnFlowNode), typeof(BPMN2WFTransformationExclusiveGateway));
        }
        [TestMethod]
        public void TestBPMN2WFTransformationGatewayNoBlock()
        {
            var process = new tProcessCtor()
                .WithId("Name")
                .WithName("Name");

            // Create is called here so the gateway element itself can be placed into a second,
            // separate process.
            var tGateway = new tGatewayCtor(process, "_id_tGateway")
                .WithName("_name_tGateway")
                    .IfExpression("True = False")
                        .ThenTask(typeof(tUserTask), "_id_tUserTask1", "_name_tUserTask1")
                    .IfExpression("True = False")
                        .ThenTask(typeof(tUserTask), "_id_tUserTask2", "_name_tUserTask2")
                .Create();

            // The gateway goes straight into a process that the flow-node factory converts, so no
            // block factory is involved.
            var tProcess = new tProcessCtor().With(tGateway)
                .WithId("tGateway")
                .WithName("tGateway")
                .Create();

            // A Rhino Mocks stub, so any call on the argument factory without a setup returns the
            // default value for its type.
            var bpmnArgumentFactory = MockRepository.GenerateStub<BPMNArgumentFactory>();
            var bpmnModelFactoryParams = new BPMNModelFactoryParamsCtor()
                .With(bpmnArgumentFactory)
                .Create();
            var fncFactoryImpl = new BPMNFlowNodeFactoryImpl();
            // No sequence flows are supplied, so only the flow elements in the process are turned
            // into nodes.
            IList<BPMNFlowNode> bpmnFlowNodes = fncFactoryImpl.CreateBPMNFlowNodes(tProcess, new List<BPMNSequenceFlow>(), bpmnModelFactoryParams);
            // A gateway that is not part of a block is expected to map to the converging activity.
            Assert.IsInstanceOfType(_sut.Get(bpmnFlowNodes[0]), typeof(BPMN2WFTransformationConvergingActivity));
        }
        [TestMethod]
        public void TestBPMN2WFTransformationFlowchart()
        {
            var tDefinitionsCtor = new tDefinitionsCtor();
            var process =
                new tProcessCtor()
                    .With(new tFlowNodeCtor(null).WithId("_1"))
                    .WithId("Name")
                    .WithName("Name");

            var tDefinitions =
                tDefinitionsCtor
                 .With(process).Create();

            var bpmnFlowNodesBlockFactory = new BPMNFlowNodesBlockFactory();
            // Here the factory's result stands for the whole process, which is expected to map to
            // the flowchart transformation.
            var bpmnFlowNode = bpmnFlowNodesBlockFactory.CreateBPMNFlowNodesBlock(tDefinitions);

            Assert.IsInstanceOfType(_sut.Get(bpmnFlowNode), typeof(BPMN2WFTransformationFlowchart));
        }
        [TestMethod]
        public void TestBPMN2WFTransformationCustomWFUserTask()
        {
            // The same one-node process as the flowchart test, but it is converted by the
            // flow-node factory, so the first node is the generic flow node itself and not a
            // process block.
            var process =
                new tProcessCtor()
                    .With(new tFlowNodeCtor(null).WithId("_1"))
                    .WithId("Name")
                    .WithName("Name")
                    .Create();

            var bpmnArgumentFactory = MockRepository.GenerateStub<BPMNArgumentFactory>();
            var bpmnModelFactoryParams = new BPMNModelFactoryParamsCtor()
                .With(bpmnArgumentFactory)
                .Create();
            var fncFactoryImpl = new BPMNFlowNodeFactoryImpl();
            IList<BPMNFlowNode> bpmnFlowNodes = fncFactoryImpl.CreateBPMNFlowNodes(process, new List<BPMNSequenceFlow>(), bpmnModelFactoryParams);
            // The generic flow node is expected to map to the custom user-task transformation.
            Assert.IsInstanceOfType(_sut.Get(bpmnFlowNodes[0]), typeof(BPMN2WFTransformationCustomWFUserTask));
        }
        [TestMethod]
        public void TestDefault()
        {
            // The process holds only a choreography task, a kind of element that none of the other
            // tests covers.
            var tProcess = new tProcessCtor().With(new tChoreographyTask()).WithId("_1").Create();

            var bpmnArgumentFactory = MockRepository.GenerateStub<BPMNArgumentFactory>();
            var bpmnModelFactoryParams = new BPMNModelFactoryParamsCtor()
                .With(bpmnArgumentFactory)
                .Create();
            var fncFactoryImpl = new BPMNFlowNodeFactoryImpl();
            IList<BPMNFlowNode> bpmnFlowNodes = fncFactoryImpl.CreateBPMNFlowNodes(tProcess, new List<BPMNSequenceFlow>(), bpmnModelFactoryParams);
            // The choreography task is expected to map to the write-line transformation, which the
            // test name treats as the default mapping.
            Assert.IsInstanceOfType(_sut.Get(bpmnFlowNodes[0]), typeof(BPMN2WFTransformationWriteLine));
        }
    }
}
