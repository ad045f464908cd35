/*
 * Tests tGatewayExclusiveCtor: the gateway's id and name, chaining, and what each builder call
 * pushes into the parent process builder. Tests that inspect the pushed elements swap in
 * tProcessCtorStub with a lambda that records the array it receives into withParams. Because each
 * new call overwrites withParams, a test must grab the sequence flow before calling ThenTask,
 * whose task then appears in slot 0. The last test also checks that Create takes the gateway's
 * default from the flow made by Default.
 */
namespace Evdatia.BPMN2WF.Testing.TestObjCtorsTest
{
    using Evdatia.BPMN2WF.Testing.TestObjCtors;
    using Evdatia.BPMN2WF.BPMN.Schemas;
    using Microsoft.VisualStudio.TestTools.UnitTesting;


    [TestClass]
    public class tGatewayExclusiveCtorTest
    {
        tGatewayExclusiveCtor _sut;

        [TestInitialize]
        public void SetUp()
        {
            _sut = new tGatewayExclusiveCtor(new tProcessCtor(), "**id**");
        }


        [TestMethod]
        public void Create()
        {
            var actual = _sut.Create();
            Assert.AreEqual("**id**", actual.id);
        }

        [TestMethod]
        public void WithName_is_chaining()
        {
            Assert.AreSame(_sut, _sut.WithName("**name**"));
        }

        [TestMethod]
        public void WithName_Create()
        {
            var actual = _sut.WithName("**name**").Create();
            Assert.AreEqual("**name**", actual.name);
        }



        [TestMethod]
        public void IfExpression_is_chaining()
        {
            Assert.AreSame(_sut, _sut.IfExpression("**expression**"));
        }


        [TestMethod]
        public void IfExpression_add_tSequenceFlow_to_tProcessCtor()
        {
            tFlowElement[] withParams = null;
            // The lambda keeps only the latest array received, so later assertions see the most
            // recent push.
            _sut = new tGatewayExclusiveCtor(new tProcessCtorStub((x) => withParams = x), "id");

            _sut.IfExpression("expression");

            Assert.IsNotNull(withParams);

            Assert.IsNotNull(withParams[0].id);
            tSequenceFlow seqFlow = (tSequenceFlow)withParams[0];
            Assert.AreEqual("id", seqFlow.sourceRef);
            Assert.IsNotNull(seqFlow.conditionExpression);
            Assert.AreEqual("expression", seqFlow.conditionExpression.Text[0]);
        }

        [TestMethod]
        public void ThenTask_is_chaining()
        {
            // IfExpression must come first because ThenTask writes into the current flow and fails
            // without one.
            Assert.AreSame(_sut, _sut.IfExpression("").ThenTask(typeof(tUserTask), "id", "name"));
        }

        [TestMethod]
        public void ThenTask_add_tTask_to_tProcessCtor_and_sets_previouss_tSequenceFlow_to_respective_tTask()
        {
            tFlowElement[] withParams = null;
            _sut = new tGatewayExclusiveCtor(new tProcessCtorStub((x) => withParams = x), "id");
            _sut.IfExpression("");

            // Captured now because ThenTask's push replaces withParams with the task.
            tSequenceFlow seqFlow = (tSequenceFlow)withParams[0];

            _sut.ThenTask(typeof(tUserTask), "id1", "name2");

            tUserTask tTask = (tUserTask)withParams[0];
            Assert.AreEqual("id1", tTask.id);
            Assert.AreEqual("name2", tTask.name);
            // Checks that ThenTask has changed the earlier flow object to point at the task's id
            // "id1".
            Assert.AreEqual(tTask.id, seqFlow.targetRef);
        }


        [TestMethod]
        public void Default_is_chaining()
        {
            Assert.AreSame(_sut, _sut.Default());
        }

        [TestMethod]
        public void Default_add_tSequenceFlow_to_tProcessCtor_ThenTask_Create()
        {
            tFlowElement[] withParams = null;
            _sut = new tGatewayExclusiveCtor(new tProcessCtorStub((x) => withParams = x), "id");
            _sut.Default();

            var seqFlow = (tSequenceFlow)withParams[0];
            _sut.ThenTask(typeof(tUserTask), "id1", "name2");
            var tTask = (tUserTask)withParams[0];
            Assert.AreEqual("id1", tTask.id);
            Assert.AreEqual("name2", tTask.name);
            Assert.AreEqual(tTask.id, seqFlow.targetRef);

            var tExclusiveGateway = _sut.Create();
            // The gateway's default must equal the GUID id generated for the flow created by
            // Default.
            Assert.AreEqual(seqFlow.id, tExclusiveGateway.@default);
        }
    }
}
