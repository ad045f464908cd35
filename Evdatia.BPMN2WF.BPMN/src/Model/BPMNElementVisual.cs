/*
 * Wraps a diagram shape, keyed by the shape's own id, and exposes its bounds as a WPF Rect.
 */
#region using

using System.Windows;

using Evdatia.BPMN2WF.BPMN.Schemas;

#endregion

namespace Evdatia.BPMN2WF.BPMN.Model
{
    public class BPMNElementVisual : BPMNBaseElement<BPMNShape>
    {
        public BPMNElementVisual(BPMNShape bpmnShape)
            : base(bpmnShape, bpmnShape.id)
        {
        }

        public Rect Bounds
        {
            get
            {
                // A new Rect is built on every read. The WPF Rect constructor throws when width or
                // height is negative.
                return new Rect(TElement.Bounds.x,
                    TElement.Bounds.y,
                    TElement.Bounds.width,
                    TElement.Bounds.height);
            }
        }
    }
}
