/*
 * Holds the shared state of one transformation run: the designer, its model tree manager, the
 * process block, the transformer lookup, and the results recorded per flow node.
 */
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Transformation;

namespace Evdatia.BPMN2WF.Transformation.Transformers.Additions
{
    public class BPMN2WFTransformationContext : IBPMN2WFTransformationContext
    {
        public BPMN2WFTransformationContext()
        {
            // The results map is created here and its setter is private, so callers fill the same
            // dictionary but cannot swap it. The other properties stay null until set.
            BPMNTransformationResults = new Dictionary<BPMNFlowNode, BPMNTransformationResult>();
        }

        public ModelTreeManager ModelTreeManager { get; set; }

        public WorkflowDesigner WorkflowDesigner { get; set; }

        public BPMNFlowNodesBlock BPMNProcess { get; set; }

        public IBPMN2WFTransformations BPMN2WFTransformations { get; set; }

        public IDictionary<BPMNFlowNode, BPMNTransformationResult> BPMNTransformationResults { get; private set; }
    }
}
