/*
 * Wraps a designer ModelItem in the matching AbstractModelItem subclass, chosen by the simple name
 * of its item type, and hands on the view-state and view services.
 */
using System;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.Services;
using System.Activities.Presentation.View;
using System.Activities.Statements;

namespace Evdatia.BPMN2WF.WF.Impl
{
    public static class ModelItemFactory
    {
        public static AbstractModelItem Create(ModelItem modelItem, ViewStateService viewStateService, ViewService viewService)
        {
            // Generic types report their name with a backtick and arity, so FlowSwitch<string>
            // arrives as "FlowSwitch`1". Any type not listed throws, so callers must pass only
            // flowchart elements.
            switch (modelItem.ItemType.Name)
            {
                case "Flowchart":
                    return new ModelItemFlowChart(modelItem, viewStateService, viewService);
                case "FlowDecision":
                    return new ModelItemFlowDecision(modelItem, viewStateService, viewService);
                case "FlowStep":
                    return new ModelItemFlowStep(modelItem, viewStateService, viewService);

                case "FlowSwitch`1":
                case "FlowSwitch":
                    return new ModelItemFlowSwitch(modelItem, viewStateService, viewService);
                default:
                    throw new Exception("Unknown ModelItem Type: " + modelItem.ItemType.Name);
            }
        }
    }
}
