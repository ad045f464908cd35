/*
 * Builds Windows Workflow Flowchart models through a WorkflowDesigner's ModelService, so tests get
 * nodes as ModelItems the way a designer edits them. The constructor loads an ActivityBuilder and
 * sets a new Flowchart as its Implementation. The Create methods then grow a single chain from an
 * insertion point. CreateStartNode must be called first, and each later call fills the current
 * node's Next and moves the insertion point. After a decision or a switch, the insertion point
 * moves onto one of its branch steps.
 */
using System;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.Services;
using System.Activities.Statements;
using System.Windows;

namespace Evdatia.BPMN2WF.Testing
{
    public class Flowchart4TestHelper
    {
        private readonly WorkflowDesigner _wfDesginer;
        private readonly ModelService _mSrv;
        /// <summary>
        /// Insertion point: the node whose Next the following Create call fills. It stays null
        /// until CreateStartNode runs, so calling another Create method first dereferences null.
        /// </summary>
        private ModelItem _lastNode;

        public Flowchart4TestHelper()
        {
            _wfDesginer = new WorkflowDesigner();
            var ab = new ActivityBuilder() { Name = String.Format("Evdatia.BPMN2WF.TestObjCtors.{0}", typeof(Flowchart4TestHelper).Name) };
            _wfDesginer.Load(ab);
            _mSrv = _wfDesginer.Context.Services.GetService<ModelService>();

            var root = _mSrv.Root;
            // Every node is reached through this Implementation property, so it must be set before
            // any node is created.
            root.Properties["Implementation"].SetValue(new Flowchart());
        }

        public ModelItem Root { get { return _mSrv.Root; } }

        public ModelItem Implementation { get { return _mSrv.Root.Properties["Implementation"].Value; } }

        public ModelItem CreateStartNode()
        {
            var implementation = _mSrv.Root.Properties["Implementation"].Value;
            implementation.Properties["StartNode"].SetValue(new FlowStep());
            // Reading the value back gives the ModelItem that wraps the new FlowStep, and that
            // item becomes the insertion point.
            return _lastNode = implementation.Properties["StartNode"].Value;
        }

        public ModelItem CreateNextNode()
        {
            // The insertion point must expose a Next property. For this reason the gateway methods
            // leave it on a FlowStep rather than on the decision or the switch.
            _lastNode.Properties["Next"].SetValue(new FlowStep());
            return _lastNode = _lastNode.Properties["Next"].Value;
        }

        /// <summary>
        /// Returns the decision, its True step and its False step, in that order. Later
        /// CreateNextNode calls chain after the False step and leave the True step with no
        /// successor.
        /// </summary>
        public ModelItem[] CreateTrueAndFalse()
        {
            ModelItem[] nodes = new ModelItem[3];
            _lastNode.Properties["Next"].SetValue(new FlowDecision(true));
            nodes[0] = _lastNode = _lastNode.Properties["Next"].Value;
            
            _lastNode.Properties["True"].SetValue(new FlowStep());
            _lastNode.Properties["False"].SetValue(new FlowStep());
            
            nodes[1] = _lastNode.Properties["True"].Value;
            nodes[2] = _lastNode.Properties["False"].Value;

            // set the insertion point to the False
            _lastNode = nodes[2];

            return nodes;
        }

        /// <summary>
        /// Returns the switch, its default step, and the step added to Cases under "Case", in that
        /// order.
        /// </summary>
        public ModelItem[] CreateExclusiveGateway()
        {
            ModelItem[] nodes = new ModelItem[3];
            // Like CreateTrueAndFalse, this can follow any method that leaves a FlowStep as the
            // insertion point.
            _lastNode.Properties["Next"].SetValue(new FlowSwitch<string>());
            nodes[0] = _lastNode = _lastNode.Properties["Next"].Value;

            _lastNode.Properties["Default"].SetValue(new FlowStep());

            nodes[1] = _lastNode.Properties["Default"].Value;
            // Adding to the Cases dictionary model item returns the ModelItem for the added step,
            // which is stored directly under the key "Case".
            nodes[2] = _lastNode.Properties["Cases"].Dictionary.Add("Case", new FlowStep());

            // set the insertion point to the Case-Node
            _lastNode = nodes[2];

            return nodes;
        }
    }
}
