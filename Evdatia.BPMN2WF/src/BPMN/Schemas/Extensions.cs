/*
 * Extension methods that pick either the flow nodes or the sequence flows out of a process's mixed
 * Items array by type.
 */
using System.Collections.Generic;
using System.Linq;

namespace Evdatia.BPMN2WF.BPMN.Schemas
{
    public static class Extensions
    {
        public static IEnumerable<tFlowNode> GetTFlowNodes(this tProcess self)
        {
            return GetInternal<tFlowNode>(self);
        }

        public static IEnumerable<tSequenceFlow> GetTSequenceFlows(this tProcess self)
        {
            return GetInternal<tSequenceFlow>(self);
        }

        private static IEnumerable<T> GetInternal<T>(this tProcess self)
            where T : tFlowElement
        {
            // A null or empty Items array yields an empty array, so callers can enumerate the
            // result without a check.
            if (self.Items == null || self.Items.Length == 0)
            {
                return new T[0];
            }

            // IsAssignableFrom keeps derived types too, so any subtype of T is returned. Where and
            // Cast run lazily, only when the result is enumerated.
            return self.Items
                .Where(x => typeof(T).IsAssignableFrom(x.GetType()))
                .Cast<T>();
        }
    }
}
