/*
 * Builds a tExclusiveGateway for tests and, along the way, pushes the gateway's outgoing sequence
 * flows and their target tasks into the parent process builder. IfExpression and Default each
 * create a flow whose sourceRef is this gateway, register it with the parent and make it the
 * current flow. ThenTask creates a task and points the current flow at it, so it must follow one
 * of those two calls. Create builds only the gateway node itself.
 */
namespace Evdatia.BPMN2WF.Testing.TestObjCtors
{
    using Evdatia.BPMN2WF.BPMN.Schemas;

    public class tGatewayExclusiveCtor : ITestObjCtor<tExclusiveGateway>
    {
        readonly ItProcessCtor _parent;
        readonly string _id;
        tSequenceFlow _seqFlow;
        string _name;
        /// <summary>
        /// Set only by Default; Create copies its id into the gateway's default attribute.
        /// </summary>
        tSequenceFlow _seqFlowDefault;

        public tGatewayExclusiveCtor(ItProcessCtor tProcessCtor, string id)
        {
            _parent = tProcessCtor;
            _id = id;
        }

        public tGatewayExclusiveCtor WithName(string name)
        {
            _name = name;
            return this;
        }

        public tGatewayExclusiveCtor IfExpression(string expression)
        {
            tSequenceFlow seqFlow = new tSequenceFlow()
            {
                id = System.Guid.NewGuid().ToString(),
                sourceRef = _id,
                conditionExpression = new tFormalExpression() { Text = new string[] { expression } }
            };
            _parent.With(seqFlow);
            _seqFlow = seqFlow;
            return this;
        }

        public tGatewayExclusiveCtor ThenTask(System.Type type, string id2, string name2)
        {
            // The type must be tTask or derive from it and have a parameterless constructor,
            // otherwise CreateInstance or the cast throws.
            var tTask = (tTask)System.Activator.CreateInstance(type);
            tTask.id = id2;
            tTask.name = name2;

            // This flow object was already handed to the parent, so setting its target here
            // changes the flow the parent holds.
            _seqFlow.targetRef = tTask.id;
            _parent.With(tTask);
            return this;
        }

        public tExclusiveGateway Create()
        {
            var tExclusiveGateway = new tExclusiveGateway() { id = _id, name = _name };
            if (_seqFlowDefault != null)
                tExclusiveGateway.@default = _seqFlowDefault.id;
            return tExclusiveGateway;
        }

        public tGatewayExclusiveCtor Default()
        {
            tSequenceFlow seqFlow = new tSequenceFlow()
            {
                id = System.Guid.NewGuid().ToString(),
                sourceRef = _id,
            };

            _parent.With(seqFlow);
            // The default flow also becomes the current one, so a following ThenTask targets it.
            _seqFlow = _seqFlowDefault = seqFlow;

            return this;
        }
    }
}
