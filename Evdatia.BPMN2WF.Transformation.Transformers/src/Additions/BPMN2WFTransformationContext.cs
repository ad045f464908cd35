/*
 * Holds the state shared by all transformations while a BPMN process is converted: the workflow
 * designer, its model tree manager, the process block, the registry of transformations, and a
 * result dictionary. The constructor creates that dictionary empty; the caller sets every other
 * property after construction.
 */
using System.Collections.Generic;
using System.Activities;
using Evdatia.BPMN2WF.BPMN;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.WF.Activities;
using System.Activities.Statements;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;

namespace Evdatia.BPMN2WF.Transformation.Transformers.Additions
{
    public class BPMN2WFTransformationContext : IBPMN2WFTransformationContext
    {
        public BPMN2WFTransformationContext() {
            BPMNTransformationResults = new Dictionary<BPMNFlowNode, BPMNTransformationResult>();
        }

        public ModelTreeManager ModelTreeManager { get; set; }
        public WorkflowDesigner WorkflowDesigner { get; set; }
        public BPMNFlowNodesBlock BPMNProcess { get; set; }
        public IBPMN2WFTransformations BPMN2WFTransformations { get; set; }
        /// <summary>
        /// Only this class can replace the dictionary, but callers can still add and change entries
        /// in it.
        /// </summary>
        public IDictionary<BPMNFlowNode, BPMNTransformationResult> BPMNTransformationResults { get; private set; }
    }
}
