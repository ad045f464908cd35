/*
 * Reads a mapping file whose <mappings> root holds <mapping> and <default> elements and turns each
 * into a rule, in file order. On Get, it creates the transformation named by the first rule that
 * matches the node. Every attribute value is checked when the file is read, so a bad file fails in
 * the constructor rather than during conversion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Evdatia.BPMN2WF.BPMN.BlockModel;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Transformation.Transformers;

namespace Evdatia.BPMN2WF.Transformation.BPMN2TransformerMappings.Config
{
    /// <summary>
    /// Picks the transformation for a node by the rules of a mapping file (see MappingV2.xml):
    /// rules are read in order and the first match wins, as BPMN2WFTransformationVNext does in code.
    /// </summary>
    public class BPMN2WFTransformationConfig : IBPMN2WFTransformations
    {
        /// <summary>
        /// Rules are kept in file order, and Get depends on that order, so a &lt;default&gt; placed
        /// before a &lt;mapping&gt; hides it.
        /// </summary>
        private readonly IList<Rule> _rules = new List<Rule>();

        public BPMN2WFTransformationConfig(string path) : this(Load(path))
        {
        }

        public BPMN2WFTransformationConfig(XmlDocument configuration)
        {
            var root = configuration.DocumentElement;
            if (root == null || root.Name != "mappings")
                throw new Exception(string.Format("Not a mapping file: the root element is <{0}>, not <mappings>.",
                                                  root == null ? string.Empty : root.Name));
            // OfType skips comments, text and whitespace, so only elements are checked.
            foreach (XmlElement each in root.ChildNodes.OfType<XmlElement>())
            {
                if (each.Name != "mapping" && each.Name != "default")
                    throw new Exception(string.Format("Mapping file: unknown element <{0}>.", each.Name));
                // A <default> reads only its transformation attribute. GetAttribute returns an
                // empty string for a missing attribute, so a <mapping> with neither node nor
                // element matches every node, just as a default does.
                _rules.Add(each.Name == "default" ? new Rule(null, null, each.GetAttribute("transformation"))
                               : new Rule(each.GetAttribute("node"), each.GetAttribute("element"), each.GetAttribute("transformation")));
            }
        }

        public IBPMN2WFTransformation Get(BPMNFlowNode flowNode)
        {
            var rule = _rules.FirstOrDefault(x => x.Matches(flowNode));
            if (rule == null)
                throw new Exception(string.Format("Mapping file: no rule matches {0}.", flowNode));
            // Each call creates a new instance, which needs a public parameterless constructor.
            return (IBPMN2WFTransformation) Activator.CreateInstance(rule.Transformation);
        }

        private static XmlDocument Load(string path)
        {
            // With no resolver, any external DTDs and entities the file names are not fetched.
            var configuration = new XmlDocument { XmlResolver = null };
            configuration.Load(path);
            return configuration;
        }

        private class Rule
        {
            private readonly string _node;
            private readonly Type _element;

            public Rule(string node, string element, string transformation)
            {
                if (!string.IsNullOrEmpty(node) && node != "emptyBlock" && node != "block" && node != "node")
                    throw new Exception(string.Format("Mapping file: node=\"{0}\" is none of emptyBlock, block, node.", node));
                _node = node;
                if (!string.IsNullOrEmpty(element))
                {
                    // The element attribute names a schema class such as tTask, and abstract bases
                    // are allowed. IsAssignableFrom in Matches then also accepts subclasses, so
                    // element="tTask" matches a tUserTask node.
                    _element = typeof(tFlowNode).Assembly.GetType(typeof(tFlowNode).Namespace + "." + element);
                    if (_element == null || !typeof(tFlowNode).IsAssignableFrom(_element))
                        throw new Exception(string.Format("Mapping file: element=\"{0}\" names no known BPMN element type.", element));
                }
                // A missing transformation attribute yields the bare namespace plus a dot, which
                // resolves to no type and fails the check below.
                Transformation = typeof(BPMN2WFTransformationWriteLine).Assembly.GetType(
                    typeof(BPMN2WFTransformationWriteLine).Namespace + "." + transformation);
                if (Transformation == null || !typeof(IBPMN2WFTransformation).IsAssignableFrom(Transformation))
                    throw new Exception(string.Format("Mapping file: transformation=\"{0}\" names no known transformation class.", transformation));
            }

            public Type Transformation { get; private set; }

            public bool Matches(BPMNFlowNode flowNode)
            {
                // An empty node attribute skips all three of these checks.
                if (_node == "emptyBlock" && !(flowNode is BPMNFlowNodesBlockEmpty)) return false;
                if (_node == "block" && !(flowNode is BPMNFlowNodesBlock)) return false;
                if (_node == "node" && flowNode is BPMNFlowNodesBlock) return false;
                // For a block, the type comes from its entry node, as in BPMN2WFTransformationVNext.
                var node = flowNode is BPMNFlowNodesBlock ? ((BPMNFlowNodesBlock) flowNode).FlowNodeIn : flowNode;
                return _element == null || _element.IsAssignableFrom(node.TElement.GetType());
            }
        }
    }
}
