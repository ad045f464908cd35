/*
 * Builds a test double for IBPMN2WFTransformations whose Get looks up a transformation in three
 * steps: an instance registered for that exact flow node, else a new instance of the type
 * registered for the node's TElement runtime type, else a new instance of the default type. The
 * builder methods return the builder so calls can be chained. Create hands over the builder's own
 * dictionaries, so With calls made after Create still change what an already created object
 * returns. The default type, by contrast, is fixed when Create runs.
 */
using System;
using System.Collections.Generic;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.Transformation;

namespace Evdatia.BPMN2WF.Testing.TestObjCtors
{
    public class BPMN2WFTransformations4TestingCtor :
        ITestObjCtor<IBPMN2WFTransformations>
    {
        private readonly IDictionary<BPMNFlowNode, IBPMN2WFTransformation> _dic;
        private readonly IDictionary<Type, Type> _dic2;

        private Type _default;

        public BPMN2WFTransformations4TestingCtor()
        {
            _dic = new Dictionary<BPMNFlowNode, IBPMN2WFTransformation>();
            _dic2 = new Dictionary<Type, Type>();
            // Used when neither dictionary matches, unless WithDefault replaces it.
            _default = typeof (BPMN2WFTransformation_4TestingAssign);
        }

        public IBPMN2WFTransformations Create()
        {
            return new BPMN2WFTransformations4Testing(_dic2, _dic, _default);
        }

        public BPMN2WFTransformations4TestingCtor With(Type tElementType, Type bpmn2WfTransformationType)
        {
            // Add throws on a second mapping for the same element type, while the flow-node
            // overload below overwrites instead.
            _dic2.Add(tElementType, bpmn2WfTransformationType);
            return this;
        }


        public BPMN2WFTransformations4TestingCtor WithDefault(Type type)
        {
            _default = type;
            return this;
        }

        public BPMN2WFTransformations4TestingCtor With(BPMNFlowNode flowNode, IBPMN2WFTransformation bpmn2WfTransformation)
        {
            // The indexer replaces any instance registered earlier for this node.
            _dic[flowNode] = bpmn2WfTransformation;
            return this;
        }

        private class BPMN2WFTransformations4Testing :
            IBPMN2WFTransformations
        {
            private readonly IDictionary<Type, Type> _dicTypes;
            private readonly IDictionary<BPMNFlowNode, IBPMN2WFTransformation> _dicInstances;
            private readonly Type _default;

            public BPMN2WFTransformations4Testing(IDictionary<Type, Type> dicTypes, IDictionary<BPMNFlowNode, IBPMN2WFTransformation> dicInstances, Type @default)
            {
                _dicTypes = dicTypes;
                _dicInstances = dicInstances;
                _default = @default;
            }

            public IBPMN2WFTransformation Get(BPMNFlowNode flowNode)
            {
                // A per-node instance takes priority over any type mapping, and the same instance
                // comes back on every call.
                if (_dicInstances.ContainsKey(flowNode))
                {
                    return _dicInstances[flowNode];
                }
                // Matches on the exact runtime type only, so a subclass of a mapped type falls
                // through to the default.
                if (_dicTypes.ContainsKey(flowNode.TElement.GetType()))
                {
                    // The mapped type needs a public parameterless constructor, and the cast
                    // throws if the type does not implement IBPMN2WFTransformation.
                    return (IBPMN2WFTransformation) Activator.CreateInstance(_dicTypes[flowNode.TElement.GetType()]);
                }
                return (IBPMN2WFTransformation) Activator.CreateInstance(_default);
            }
        }
    }
}
