/*
 * Gives read-only access to a model item's children and view using only the item and a view
 * service, with no view-state service. ModelBeautifier uses it for these lookups, which match
 * those in AbstractModelItem.
 */
using System;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.Services;
using System.Activities.Presentation.View;
using System.Collections.Generic;
using System.Windows;
using Evdatia.BPMN2WF.WF.Activities;

namespace Evdatia.BPMN2WF.WF.Impl
{
	public class ModelItemUtils
	{
		private readonly ModelItem _modelItem;
		private readonly ViewService _viewService;

		public ModelItemUtils(ModelItem modelItem, ViewService viewService)
		{
			_modelItem = modelItem;
			_viewService = viewService;
		}

		public ModelItem InnerItem
		{
			get { return _modelItem; }
		}

		private static ModelItem GetValue(ModelItem modelItem, string propertiesKey)
		{
			ModelItem result = null;

			ModelProperty prop;
			if ((prop = modelItem.Properties[propertiesKey]) != null)
			{
				result = prop.Value;
			}

			return result;
		}

		/// <summary>
		/// Children come in this fixed order, so True comes before False. A new list is built on
		/// each read.
		/// </summary>
		public IList<ModelItem> ImmediateChildren
		{
			get
			{
				var result = new List<ModelItem>();

				Action<string> add = x =>
				{
					ModelItem element = GetValue(_modelItem, x);
					if (element != null)
					{
						result.Add(element);
					}
				};

				add("Implementation");
				add("StartNode");
				add("Next");
				add("True");
				add("False");

				return result;
			}
		}

		/// <summary>
		/// Uses the Action value's view when there is one, and otherwise the item's own view from
		/// the view service.
		/// </summary>
		public FrameworkElement View
		{
			get
			{
				ModelItem mdlActionProperty = GetValue(_modelItem, "Action");

				return mdlActionProperty != null && mdlActionProperty.View != null
					 ? (FrameworkElement)mdlActionProperty.View
					 : (FrameworkElement)_viewService.GetView(_modelItem);
			}
		}
	}
}
