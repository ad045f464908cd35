using System.Linq;
using Evdatia.BPMN2WF.BPMN.Schemas;

namespace Evdatia.BPMN2WF.BPMN.Model
{
    public class BPMNElementVisualFactory
    {
        public System.Collections.Generic.IDictionary<string, BPMNElementVisual> Create(tDefinitions tDefinitions)
        {
            var output = new System.Collections.Generic.Dictionary<string, BPMNElementVisual>();
            // An empty result means no element has layout data; callers get an empty map, never
            // null.
            if (tDefinitions.BPMNDiagram == null || tDefinitions.BPMNDiagram.Length == 0)
            {
                // Without information about the position of the element in the visual BPMN model
                return output;
            }

            // Only the first diagram is read; shapes in any further diagrams are ignored.
            var bpmnDiagram = tDefinitions.BPMNDiagram[0];

            if (bpmnDiagram.BPMNPlane == null || bpmnDiagram.BPMNPlane.DiagramElements == null)
            {
                // Without information about the position of the element in the visual BPMN model
                return output;
            }

            var diagramElements = bpmnDiagram.BPMNPlane.DiagramElements;
            foreach (var diagramElement in diagramElements.OfType<BPMNShape>())
            {
                // Keyed by the referenced element's name; a repeated name keeps the last shape.
                output[diagramElement.bpmnElement.Name] = new BPMNElementVisual(diagramElement);
            }
            return output;
        }
    }
}
