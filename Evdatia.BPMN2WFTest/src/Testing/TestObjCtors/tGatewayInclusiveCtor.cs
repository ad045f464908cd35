/*
 * Mirrors the exclusive gateway builder but produces a tInclusiveGateway. Each IfExpression or
 * Default call adds one more outgoing flow to the parent. Only the most recent one stays current
 * for ThenTask. Calling Default twice leaves the gateway's default pointing at the second flow,
 * while the first remains registered with the parent.
 */
namespace Evdatia.BPMN2WF.Testing.TestObjCtors
{
    using Evdatia.BPMN2WF.BPMN.Schemas;

    public class tGatewayInclusiveCtor : ITestObjCtor<tInclusiveGateway>
    {
        readonly ItProcessCtor _parent;
        readonly string _id;
        tSequenceFlow _seqFlow;
        string _name;
        tSequenceFlow _seqFlowDefault;

        public tGatewayInclusiveCtor(ItProcessCtor tProcessCtor, string id)
        {
            _parent = tProcessCtor;
            _id = id;
        }

        public tGatewayInclusiveCtor WithName(string name)
        {
            _name = name;
            return this;
        }

        public tGatewayInclusiveCtor IfExpression(string expression)
        {
            // The condition text is wrapped as a single-element array in the formal expression.
            var seqFlow = new tSequenceFlow() { id = System.Guid.NewGuid().ToString(), sourceRef = _id, conditionExpression = new tFormalExpression() { Text = new string[] { expression } } };
            _parent.With(seqFlow);
            _seqFlow = seqFlow;
            return this;
        }

        public tGatewayInclusiveCtor ThenTask(System.Type type, string id2, string name2)
        {
            var tTask = (tTask)System.Activator.CreateInstance(type);
            tTask.id = id2;
            tTask.name = name2;

            // Throws NullReferenceException if neither IfExpression nor Default ran first.
            _seqFlow.targetRef = tTask.id;
            _parent.With(tTask);
            return this;
        }

        public tInclusiveGateway Create()
        {
            var tInclusiveGateway = new tInclusiveGateway() { id = _id, name = _name };
            // Without Default the default attribute stays unset, so no branch is marked as the
            // fallback.
            if (_seqFlowDefault != null)
                tInclusiveGateway.@default = _seqFlowDefault.id;
            return tInclusiveGateway;
        }


        public tGatewayInclusiveCtor Default()
        {
            var seqFlow = new tSequenceFlow() { id = System.Guid.NewGuid().ToString(), sourceRef = _id };

            _parent.With(seqFlow);
            _seqFlow = _seqFlowDefault = seqFlow;

            return this;
        }
    }
}
