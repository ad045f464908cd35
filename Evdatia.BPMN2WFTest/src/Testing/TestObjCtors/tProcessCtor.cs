/*
 * A fluent builder for a tProcess test object that draws elements from two stores. With fills a
 * list of producers, which run only when Create is called. Flow, Branch and WithStartEvent fill a
 * dictionary keyed by id, which holds each node and sequence flow once. Create puts the producer
 * results first and the dictionary values after them into Items, and it defaults the id and name
 * when they are unset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdatia.BPMN2WF.BPMN.Schemas;

namespace Evdatia.BPMN2WF.Testing.TestObjCtors
{
	public class tProcessCtor : ItProcessCtor, ITestObjCtor<tProcess>
	{
		private string _id;

		private string _name;

		/// <summary>
		/// With&lt;T&gt; stores a builder's Create method here, so each Create of the process calls
		/// that builder again.
		/// </summary>
		private readonly IList<Func<tFlowElement>> _tFlowElements;

		/// <summary>
		/// Nodes are keyed by their id and sequence flows by "source_target", so repeating a Flow
		/// or Branch call adds nothing.
		/// </summary>
		private readonly IDictionary<string, tFlowElement> _tFlowElems;

		public tProcessCtor()
		{
			_tFlowElements = new List<Func<tFlowElement>>();
			_tFlowElems = new Dictionary<string, tFlowElement>();
		}

		public tProcess Create()
		{
			List<tFlowElement> list = _tFlowElements.Select(x => x()).ToList();

			// Dictionary elements follow the producer results, in the dictionary's enumeration
			// order.
			list.AddRange(_tFlowElems.Values);
			return new tProcess
			{
				id = (_id ?? "tProcessId"),
				name = (_name ?? "tProcessName"),
				Items = list.ToArray()
			};
		}

		public tProcessCtor WithId(string id)
		{
			_id = id;
			return this;
		}

		public tProcessCtor WithName(string name)
		{
			_name = name;
			return this;
		}

		public tProcessCtor With(params tFlowElement[] tFlowElements)
		{
			foreach (tFlowElement f in tFlowElements)
			{
				// The copy gives each lambda its own element to capture.
				tFlowElement f2 = f;

				_tFlowElements.Add(() => f2);
			}
			return this;
		}

		public tProcessCtor With<T>(ITestObjCtor<T> tFlowElementTestObjCtor) where T : tFlowElement
		{
			_tFlowElements.Add(tFlowElementTestObjCtor.Create);
			return this;
		}

		/// <summary>
		/// Creates a plain flow node named "Name: " plus the id for each id that is missing. It
		/// then adds a sequence flow with id "id1_id2" from id1 to id2. For example, Flow("a","b")
		/// followed by Flow("b","c") gives nodes a, b and c and flows a_b and b_c. An element
		/// already under an id, such as a start event, is kept.
		/// </summary>
		public tProcessCtor Flow(string id1, string id2)
		{
			if (!_tFlowElems.ContainsKey(id1))
			{
				tFlowNode tFlowNode = new tFlowNodeCtor(null).WithId(id1).Create();

				tFlowNode.name = "Name: " + id1;
				_tFlowElems[id1] = tFlowNode;
			}
			if (!_tFlowElems.ContainsKey(id2))
			{
				tFlowNode tFlowNode2 = new tFlowNodeCtor(null).WithId(id2).Create();

				tFlowNode2.name = "Name: " + id2;
				_tFlowElems[id2] = tFlowNode2;
			}
			string key = $"{id1}_{id2}";

			if (!_tFlowElems.ContainsKey(key))
			{
				tSequenceFlow tSequenceFlow = new tSequenceFlowCtor().WithId(key).Create();

				tSequenceFlow.sourceRef = id1;
				tSequenceFlow.targetRef = id2;
				_tFlowElems[key] = tSequenceFlow;
			}
			return this;
		}

		/// <summary>
		/// Works like Flow, except that id1 must be an exclusive gateway. Any other element under
		/// that id is replaced by a new gateway that has only its id set. Branch("g","x") followed
		/// by Branch("g","y") reuses one gateway for both outgoing flows, and each of those flows
		/// gets the condition text "True = False".
		/// </summary>
		public tProcessCtor Branch(string id1, string id2)
		{
			if (!_tFlowElems.ContainsKey(id1) || !(_tFlowElems[id1] is tExclusiveGateway))
			{
				if (_tFlowElems.ContainsKey(id1))
				{
					_tFlowElems.Remove(id1);
				}
				IDictionary<string, tFlowElement> tFlowElems = _tFlowElems;
				string key = id1;
				tExclusiveGateway tExclusiveGateway = new tExclusiveGateway();

				tExclusiveGateway.id = id1;
				tFlowElems[key] = tExclusiveGateway;
			}
			if (!_tFlowElems.ContainsKey(id2))
			{
				tFlowNode tFlowNode = new tFlowNodeCtor(null).WithId(id2).Create();

				tFlowNode.name = "Name: " + id2;
				_tFlowElems[id2] = tFlowNode;
			}
			string text = $"{id1}_{id2}";

			// If Flow already created this id1_id2 flow, it is kept and stays without a condition.
			if (!_tFlowElems.ContainsKey(text))
			{
				tSequenceFlow tSequenceFlow = new tSequenceFlowCtor().WithId(text).Create();

				tSequenceFlow.sourceRef = id1;
				tSequenceFlow.targetRef = id2;
				tSequenceFlow tSequenceFlow2 = tSequenceFlow;

				tSequenceFlow2.conditionExpression = new tExpression
				{
					Text = new string[1] { "True = False" }
				};
				_tFlowElems[text] = tSequenceFlow2;
			}
			return this;
		}

		/// <summary>
		/// Unlike Flow, this overwrites any element already under the id, and it uses the id as the
		/// name too.
		/// </summary>
		public tProcessCtor WithStartEvent(string startEvent)
		{
			IDictionary<string, tFlowElement> tFlowElems = _tFlowElems;
			string key = startEvent;
			tStartEvent tStartEvent = new tStartEvent();

			tStartEvent.id = startEvent;
			tStartEvent.name = startEvent;
			tFlowElems[key] = tStartEvent;
			return this;
		}
	}
}
