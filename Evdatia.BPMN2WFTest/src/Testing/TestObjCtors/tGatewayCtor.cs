/*
 * Test builder for a tGateway that also registers outgoing sequence flows and their target tasks
 * with a parent process builder. IfExpression or Default adds a flow that starts at the gateway,
 * has a random GUID id, and is remembered by the builder. ThenTask then creates a task and points
 * the most recently added flow at it. Create returns only the gateway, with its id and name.
 */
using System;
using Evdatia.BPMN2WF.BPMN.Schemas;

namespace Evdatia.BPMN2WF.Testing.TestObjCtors
{
    public class tGatewayCtor : ITestObjCtor<tGateway>
    {
        private readonly ItProcessCtor _parent;
        private readonly string _id;
        /// <summary>
        /// The flow that the next ThenTask completes. It stays null until IfExpression or Default
        /// runs, so ThenTask must follow one of them.
        /// </summary>
        private tSequenceFlow _seqFlow;
        private string _name;

        public tGatewayCtor(ItProcessCtor tProcessCtor, string id)
        {
            _parent = tProcessCtor;
            _id = id;
        }

        public tGatewayCtor WithName(string name)
        {
            _name = name;
            return this;
        }

        public tGatewayCtor IfExpression(string expression)
        {
            tSequenceFlow seqFlow;
            seqFlow = new tSequenceFlow()
            {
                id = Guid.NewGuid().ToString(),
                sourceRef = _id,
                conditionExpression = new tFormalExpression()
                {
                    Text = new string[]{ expression }
                }
            };

            // The flow is registered before its target is known, and ThenTask later fills in
            // targetRef on this same object.
            _parent.With(seqFlow);
            _seqFlow = seqFlow;

            return this;
        }

        public tGatewayCtor ThenTask(Type type, string id2, string name2)
        {
            // type must be tTask or a subtype with a public parameterless constructor; otherwise
            // creation or the cast throws.
            var task = (tTask)Activator.CreateInstance(type);
            task.id = id2;
            task.name = name2;
            _seqFlow.targetRef = task.id;
            _parent.With(task);
            return this;
        }

        public tGateway Create()
        {
            tGateway tgw;
            tgw = new tGateway()
            {
                id = _id,
                name = _name
            };

            return tgw;
        }

        /// <summary>
        /// Adds a flow with no conditionExpression, which is what sets it apart from IfExpression.
        /// </summary>
        public tGatewayCtor Default()
        {
            tSequenceFlow seqFlow;
            seqFlow = new tSequenceFlow()
            {
                id = Guid.NewGuid().ToString(),
                sourceRef = _id
            };

            _parent.With(seqFlow);
            _seqFlow = seqFlow;

            return this;
        }
    }
}
