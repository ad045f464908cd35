/*
 * Wraps a flow-step model item; it adds no members and takes all of its layout behavior from
 * AbstractModelItem.
 */
using System.Activities.Presentation.Model;
using System.Activities.Presentation.Services;
using System.Activities.Presentation.View;
using System.Windows;
using System.Activities.Presentation;

namespace Evdatia.BPMN2WF.WF.Impl
{
	public class ModelItemFlowStep : AbstractModelItem
	{
		public ModelItemFlowStep(ModelItem modelItem, ViewStateService viewStateService, ViewService viewService)
			: base(modelItem, viewStateService, viewService)
		{ }
	}
}
