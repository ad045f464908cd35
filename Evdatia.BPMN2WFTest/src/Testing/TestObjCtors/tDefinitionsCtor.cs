/*
 * Test builder for a BPMN tDefinitions document. Root elements are queued as delegates and diagram
 * shapes are kept in a list. Create assembles them into Items and into a single BPMNDiagram
 * holding one plane with all the shapes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdatia.BPMN2WF.BPMN.Schemas;

namespace Evdatia.BPMN2WF.Testing.TestObjCtors
{
    public class tDefinitionsCtor : ITestObjCtor<tDefinitions>
    {
        /// <summary>
        /// Root elements are kept as delegates so that builders passed to With&lt;T&gt; run only
        /// when Create is called, picking up settings made on them after registration.
        /// </summary>
        private readonly IList<Func<tRootElement>> _tRootElems;
        private readonly IList<DiagramElement> _diagramElems;

        public tDefinitionsCtor()
        {
            _tRootElems = new List<Func<tRootElement>>();
            _diagramElems = new List<DiagramElement>();
        }

        public tDefinitions Create()
        {
            // Each Create call invokes every queued delegate again. Elements from sub-builders are
            // therefore rebuilt per call, while elements passed directly stay the same instances.
            var tDef = new tDefinitions()
            {
                Items = (from x in _tRootElems select x()).ToArray(),
                BPMNDiagram = new BPMNDiagram[]
                {
                    new BPMNDiagram()
                    {
                        BPMNPlane = new BPMNPlane()
                        {
                            DiagramElements = _diagramElems.ToArray()
                        }
                    }
                }
            };

            return tDef;
        }

        public tDefinitionsCtor With(params tRootElement[] tRootElements)
        {
            foreach (var tRootElement in tRootElements)
            {
                // The lambda just returns the given instance, and each lambda captures its own
                // iteration's element.
                _tRootElems.Add(() => tRootElement);
            }

            return this;
        }

        public tDefinitionsCtor WithDiagramElement(params BPMNShape[] bpmnShape)
        {
            foreach (var tRootElement in bpmnShape)
            {
                _diagramElems.Add(tRootElement);
            }

            return this;
        }

        public tDefinitionsCtor With<T>(ITestObjCtor<T> tRootElements) where T : tRootElement
        {
            // The builder's Create method is stored as a delegate, not called now.
            _tRootElems.Add(tRootElements.Create);
            return this;
        }
    }
}
