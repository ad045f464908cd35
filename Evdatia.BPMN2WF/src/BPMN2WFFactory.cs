/*
 * Assembles a BPMN-to-WF converter by wrapping a transformation registry in decorator layers and
 * handing the outermost layer to BPMN2WFImpl.
 */
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Transformation;
using Evdatia.BPMN2WF.Transformation.BPMN2TransformerMappings.Additions;
using Evdatia.BPMN2WF.WF.Simplification;

namespace Evdatia.BPMN2WF
{

public static class BPMN2WFFactory
{

    public static IBPMN2WF Create(
        IBPMN2WFTransformations registry, 
        bool simplifyWFModel = true, 
        tDefinitions tDefinitions = null
        )
    {
        // Wrapping order runs from the cache innermost to the result collector, then the layouter
        // (only when definitions are given), then the simplifier (only when requested), with the
        // exception handler outermost so it wraps every layer beneath it.
        IBPMN2WFTransformations bpmn2WFTransformations = new BPMN2WFTransformationsCacheWrapper(registry);
        bpmn2WFTransformations = new BPMN2WFTransformationsResultsCollectorWrapper(bpmn2WFTransformations);
        if (tDefinitions != null)
        {
            bpmn2WFTransformations = new BPMN2WFTransformationsLayouterWrapper(bpmn2WFTransformations, 
                new BPMNElementVisualFactory().Create(tDefinitions));
        }
        if (simplifyWFModel)
        {
            bpmn2WFTransformations = new BPMN2WFTransformationsSimplifierWrapper(bpmn2WFTransformations);
        }
        bpmn2WFTransformations = new BPMN2WFTransformationsExceptionHandlerWrapper(bpmn2WFTransformations);
        return new BPMN2WFImpl(bpmn2WFTransformations);
    }

}

}
