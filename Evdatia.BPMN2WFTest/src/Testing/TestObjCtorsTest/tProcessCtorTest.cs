/*
 * Unit tests for the fluent tProcessCtor builder, which assembles a tProcess whose Items array
 * holds flow nodes and sequence flows. Each test starts from a fresh builder made in SetUp, chains
 * calls such as With, WithStartEvent, Flow and Branch, then calls Create and inspects the
 * resulting Items. The tests pin down the default id and name, that every configuring call returns
 * the same builder, the order of added items, and how Flow and Branch name edges "source_target"
 * and reuse nodes already referenced by id. Three private helpers find an element by id with First
 * and assert its type, endpoints or gateway condition.
 */
using System;
using System.Linq;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Rhino.Mocks;

namespace Evdatia.BPMN2WF.Testing.TestObjCtorsTest
{
    [TestClass]
    public class tProcessCtorTest
    {
        /// <summary>
        /// Rebuilt before every test by SetUp, so state accumulated by chained calls in one test
        /// never reaches another.
        /// </summary>
        private tProcessCtor _sut;
        /// <summary>
        /// Shared instances added through With, kept in fields so tests can check by reference with
        /// AreSame that the builder stores the same objects rather than new ones.
        /// </summary>
        private tFlowElement _tFlowElem;
        private tSequenceFlow _tSeqElem;

        [TestInitialize]
        public void SetUp()
        {
            // Both elements come from other builders in the same testing namespace.
            _tFlowElem = new tFlowNodeCtor(null).Create();
            _tSeqElem = new tSequenceFlowCtor().Create();

            _sut =
                new tProcessCtor();
        }

        [TestMethod]
        public void Create()
        {
            // With no configuring calls, Create is expected to produce an empty, non-null Items
            // array and fixed default id and name strings.
            tProcess actual =
                _sut.Create();

            Assert.IsNotNull(actual);
            Assert.IsInstanceOfType(actual, typeof(tProcess));

            Assert.IsNotNull(actual.Items);
            Assert.AreEqual(0, actual.Items.Length);
            Assert.AreEqual("tProcessId", actual.id);
            Assert.AreEqual("tProcessName", actual.name);
        }

        [TestMethod]
        public void WithId_is_chaining()
        {
            // AreSame checks that WithId returns the builder itself, not a copy, which is what
            // lets calls be chained.
            Assert.AreSame
            (
                _sut,
                _sut.WithId("**id**")
            );
        }

        [TestMethod]
        public void WithId_Create()
        {
            tProcess actual =
                _sut.WithId("**id**").Create();

            Assert.AreEqual("**id**", actual.id);
        }

        [TestMethod]
        public void WithName_is_chaining()
        {
            Assert.AreSame
            (
                _sut,
                _sut.WithName("**name**")
            );
        }

        [TestMethod]
        public void WithName_Create()
        {
            tProcess actual =
                _sut.WithName("**name**").Create();

            Assert.AreEqual("**name**", actual.name);
        }

        [TestMethod]
        public void With_tFlowElement_is_chaining()
        {
            Assert.AreSame
            (
                _sut,
                _sut.With
                    (
                        _tFlowElem,
                        _tSeqElem
                    )
            );
        }

        [TestMethod]
        public void With_tFlowElement()
        {
            // Calls accumulate across the chain: one element, then one more, then two more gives 4
            // items, in call order and with the same element objects allowed twice.
            tProcessCtor actual =
                _sut.With(_tFlowElem);

            tProcessCtor expected =
                actual.With(_tSeqElem);

            tProcess actualProcess =
                expected.With
                    (
                         _tFlowElem,
                         _tSeqElem
                    ).Create();

            Assert.AreEqual(4, actualProcess.Items.Length);

            Assert.AreSame(_tFlowElem, actualProcess.Items[0]);
            Assert.AreSame(_tSeqElem, actualProcess.Items[1]);
            Assert.AreSame(_tFlowElem, actualProcess.Items[2]);
            Assert.AreSame(_tSeqElem, actualProcess.Items[3]);
        }
        [TestMethod]
        public void With_tFlowElementTestObjCtor_is_chaining()
        {
            Assert.AreSame
            (
                _sut,
                _sut.With
                (
                    MockRepository.GenerateStub<ITestObjCtor<tUserTask>>()
                )
            );
        }

        [TestMethod]
        public void With_tFlowElementTestObjCtor_Create()
        {
            // The stubs stand in for element builders; With is expected to call Create on each one
            // and place the returned object in Items.
            var tUserTaskCtor =
                MockRepository.GenerateStub<ITestObjCtor<tUserTask>>();
            var tExclusiveGatewayCtor =
                MockRepository.GenerateStub<ITestObjCtor<tExclusiveGateway>>();


            var tUserTask =
                new tUserTask();

            var tExclusiveGateway =
                new tExclusiveGateway();

            // Expect with Return makes each stub's Create hand back the prepared instance, so
            // AreSame below can prove the builder used exactly that object.
            tUserTaskCtor.Expect(x => x.Create()).Return(tUserTask);
            tExclusiveGatewayCtor.Expect(x => x.Create()).Return(tExclusiveGateway);

            tProcess actual =
                _sut
                    .With(tUserTaskCtor)
                    .With(tExclusiveGatewayCtor)
                    .Create();


            // Items follow the order of the With calls: the user task first, the gateway second.
            Assert.AreEqual(2, actual.Items.Length);
            Assert.AreSame(tUserTask, actual.Items[0]);
            Assert.AreSame(tExclusiveGateway, actual.Items[1]);
        }


        [TestMethod]
        public void WithStartEvent_is_chaining()
        {
            Assert.AreSame
            (
                _sut,
                _sut.WithStartEvent("startEvent")
            );
        }

        [TestMethod]
        public void WithStartEvent_create()
        {

            tProcess actual =
                _sut.WithStartEvent("startEvent").Create();
            
            object[] items =
                actual.Items;

            // The as cast yields null if the first item is not a tStartEvent, so the IsNotNull
            // check covers both a missing and a wrongly typed element.
            var startEvent =
                items[0] as tStartEvent;
            
            Assert.IsNotNull(startEvent);

            // The single argument to WithStartEvent is expected to serve as both id and name.
            Assert.AreEqual("startEvent", startEvent.id);
            Assert.AreEqual("startEvent", startEvent.name);
        }




        [TestMethod]
        public void Flow_is_chaining()
        {
            Assert.AreSame
            (
                _sut,
                _sut.Flow("from", "to")
            );
        }


        [TestMethod]
        public void Flow_id1_to_id2_Create()
        {
            // One Flow call should yield three items: a node for each endpoint plus one sequence
            // flow between them.
            tFlowElement[] actual =
                _sut.Flow("id1", "id2").Create().Items;

            Assert.AreEqual(3, actual.Length);

            // Items are split by type: anything assignable to tFlowNode counts as a node, anything
            // assignable to tSequenceFlow as an edge.
            var tFlowElems =
                actual.Where(x => typeof(tFlowNode).IsAssignableFrom(x.GetType()));
            var tSeqElems =
                actual.Where(x => typeof(tSequenceFlow).IsAssignableFrom(x.GetType())).Cast<tSequenceFlow>();


            Assert.AreEqual(2, tFlowElems.Count());
            Assert.AreEqual(1, tSeqElems.Count());


            Assert.IsNotNull
            (
                tFlowElems.FirstOrDefault(x => x.id == "id1")
            );
            Assert.IsNotNull
            (
                tFlowElems.FirstOrDefault(x => x.id == "id2")
            );

            // The sequence flow id is the source and target ids joined with an underscore, here
            // "id1_id2".
            Assert.IsNotNull
            (
                tSeqElems.FirstOrDefault(x =>
                   x.id == "id1_id2" &&
                   x.sourceRef == "id1" &&
                   x.targetRef == "id2"
                )
            );
        }

        [TestMethod]
        public void Flow_id1_to_id2_and_id3__id2_to_id1Create()
        {
            // Three flows among only three distinct ids: id1 appears in all three calls, id2 in
            // two.
            tFlowElement[] actual =
                _sut
                    .Flow("id1", "id2")
                    .Flow("id1", "id3")
                    .Flow("id2", "id1")
                    .Create().Items;

            // 6 = 3 nodes + 3 sequence flows, which shows a node referenced again by a later Flow
            // call is reused rather than added a second time.
            Assert.AreEqual(6, actual.Length);

            var tFlowElems =
                actual.Where(x => typeof(tFlowNode).IsAssignableFrom(x.GetType()));
            var tSeqElems =
                actual.Where(x => typeof(tSequenceFlow).IsAssignableFrom(x.GetType())).Cast<tSequenceFlow>();


            Assert.AreEqual(3, tFlowElems.Count());
            Assert.AreEqual(3, tSeqElems.Count());

            Assert.IsNotNull
            (
                tFlowElems.FirstOrDefault(x => x.id == "id1")
            );
            Assert.IsNotNull
            (
                tFlowElems.FirstOrDefault(x => x.id == "id2")
            );
            Assert.IsNotNull
            (
                tFlowElems.FirstOrDefault(x => x.id == "id3")
            );


            Assert.IsNotNull
            (
                tSeqElems.FirstOrDefault(x =>
                   x.id == "id1_id2" &&
                   x.sourceRef == "id1" &&
                   x.targetRef == "id2"
                )
            );
            Assert.IsNotNull
            (
                tSeqElems.FirstOrDefault(x =>
                   x.id == "id1_id3" &&
                   x.sourceRef == "id1" &&
                   x.targetRef == "id3"
                )
            );
            Assert.IsNotNull
            (
                tSeqElems.FirstOrDefault(x =>
                   x.id == "id2_id1" &&
                   x.sourceRef == "id2" &&
                   x.targetRef == "id1"
                )
            );
        }

        [TestMethod]
        public void Branch_is_chaining()
        {
            Assert.AreSame
            (
                _sut,
                _sut.Branch("id1", "id2")
            );
        }

        [TestMethod]
        public void Branch_inco_2_branches()
        {
            // Branch is expected to make the first id an exclusive gateway and the second a user
            // task, joined by a conditional flow.
            tFlowElement[] actual =
                _sut
                    .Branch("gateway_id", "branch_1_id")
                    .Branch("gateway_id", "branch_2_id")
                    .Create().Items;

            // 5 = 1 gateway + 2 user tasks + 2 flows; the gateway named in both Branch calls
            // appears once.
            Assert.AreEqual(5, actual.Length);

            Verify("gateway_id", typeof(tExclusiveGateway), actual);
            Verify("branch_1_id", typeof(tUserTask), actual);
            Verify("branch_2_id", typeof(tUserTask), actual);

            VerifyGatewayFlow("gateway_id", "branch_1_id", actual);
            VerifyGatewayFlow("gateway_id", "branch_2_id", actual);
        }

        [TestMethod]
        public void Branch_inco_2_branches_variation()
        {
            // Here gateway_id is first created by Flow, whose target node is otherwise a user
            // task, and then used as the gateway in Branch.
            tFlowElement[] actual =
                new tProcessCtor()
                    .Flow("start", "gateway_id")
                    .Branch("gateway_id", "branch_1_id")
                    .Branch("gateway_id", "branch_2_id")
                    .Create().Items;

            // 7 = start + gateway + 2 branch tasks + 3 flows, and the Verify call below expects
            // gateway_id to end up as a tExclusiveGateway, so the Branch calls affect the node
            // created earlier by Flow.
            Assert.AreEqual(7, actual.Length);
            
            Verify("start", typeof(tUserTask), actual);
            VerifyFlow("start", "gateway_id", actual);
            
            Verify("gateway_id", typeof(tExclusiveGateway), actual);
            Verify("branch_1_id", typeof(tUserTask), actual);
            Verify("branch_2_id", typeof(tUserTask), actual);

            VerifyGatewayFlow("gateway_id", "branch_1_id", actual);
            VerifyGatewayFlow("gateway_id", "branch_2_id", actual);
        }
        
        
        
        [TestMethod]
        public void WithStartEvent_Flow_Create()
        {
            // Flow names the id already registered by WithStartEvent as its source, so that event
            // should be reused as the flow's source node.
            tProcess actual =
                _sut
                    .WithStartEvent("startEvent")
                    .Flow("startEvent", "a")
                    .Create();
            
            tFlowElement[] flowElements =
                actual.Items;

            // 3 = start event + user task "a" + one flow; the start event stays at index 0, ahead
            // of the node Flow creates.
            Assert.AreEqual(3, flowElements.Length);
            Assert.IsInstanceOfType(flowElements[0], typeof(tStartEvent));
            Assert.IsInstanceOfType(flowElements[1], typeof(tUserTask));
        }

        [TestMethod]
        public void WithStartEvent_Branch_Create()
        {
            tProcess actual =
                _sut
                    .WithStartEvent("startEvent")
                    .Flow("startEvent", "g")
                    .Branch("g", "b1")
                    .Branch("g", "b2")
                    .Create();
            
            tFlowElement[] flowElements =
                actual.Items;

            // 7 = start event + gateway g + tasks b1 and b2 + 3 flows.
            Assert.AreEqual(7, flowElements.Length);

            Verify("startEvent", typeof(tStartEvent),       flowElements);
            Verify("g", typeof(tExclusiveGateway), flowElements);
            Verify("b1", typeof(tUserTask),       flowElements);
            Verify("b2", typeof(tUserTask),       flowElements);

            // The plain Flow edge is checked with VerifyFlow, which does not look at
            // conditionExpression; only the two Branch edges are checked for a condition.
            VerifyFlow("startEvent", "g", flowElements);
            VerifyGatewayFlow("g", "b1", flowElements);
            VerifyGatewayFlow("g", "b2", flowElements);
        }


        /// <summary>
        /// First throws if no element carries the expected "id1_id2" id, and the cast throws if
        /// that element is not a tSequenceFlow; either way the calling test fails.
        /// </summary>
        private static void VerifyFlow(string id1, string id2, System.Collections.Generic.IEnumerable<tFlowElement> actual)
        {
            string expectedSeqFlowId = id1 + "_" + id2;

            var actualSeqFlow =
                (tSequenceFlow)actual.First(x => x.id == expectedSeqFlowId);

            Assert.AreEqual(id1, actualSeqFlow.sourceRef);
            Assert.AreEqual(id2, actualSeqFlow.targetRef);
        }

        /// <summary>
        /// Works like VerifyFlow, then also requires exactly one condition text line equal to "True
        /// = False", the condition the tests expect Branch to put on each branch edge.
        /// </summary>
        private static void VerifyGatewayFlow(string id1, string id2, System.Collections.Generic.IEnumerable<tFlowElement> actual)
        {
            string expectedSeqFlowId = id1 + "_" + id2;

            var actualSeqFlow =
                (tSequenceFlow)actual.First(x => x.id == expectedSeqFlowId);
            
            Assert.AreEqual(id1, actualSeqFlow.sourceRef);
            Assert.AreEqual(id2, actualSeqFlow.targetRef);
            
            Assert.IsNotNull ( actualSeqFlow.conditionExpression);
            Assert.AreEqual(1, actualSeqFlow.conditionExpression.Text.Length);
            Assert.AreEqual("True = False", actualSeqFlow.conditionExpression.Text[0]);
        }

        /// <summary>
        /// Finds the element by id with First, so a missing id fails the test by exception before
        /// the type check runs.
        /// </summary>
        private static void Verify(string id, Type expectedElementType, System.Collections.Generic.IEnumerable<tFlowElement> actual)
        {
            var exactualSeqFlow =
                actual.First(x => x.id == id);

            Assert.IsInstanceOfType(exactualSeqFlow, expectedElementType);
        }
    }
}
