/*
 * Drives BPMN2WFViewModel step by step as its window would. RunWizard sets the file name and
 * content, calls Next once to reach the options, picks the converter by name, and calls Next again
 * until CloseMe or ErrorActive. The tests check the XAML produced, the order of designer commands
 * raised when stepping back from the last step, and the error path for input that is not BPMN.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Evdatia.BPMN2WF.ConversionWizard
{
    /// <summary>
    /// The wizard's conversion, driven as its control drives it: content in, options, Next to the end.
    /// </summary>
    [TestClass]
    public class BPMN2WFViewModelTest
    {
        /// <summary>
        /// Gateway g has two conditioned flows, to a and to b, and a default flow to c; all three
        /// meet at j. Task b's name holds a non-ASCII letter, so the check on it shows that letter
        /// is kept. Only the end event has a shape, at 40,300. Scaled by 1.5, that gives 60,450 in
        /// the XAML.
        /// </summary>
        private const string Bpmn =
            @"<definitions xmlns='http://www.omg.org/spec/BPMN/20100524/MODEL' xmlns:bpmndi='http://www.omg.org/spec/BPMN/20100524/DI'
                           xmlns:dc='http://www.omg.org/spec/DD/20100524/DC' xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance'>
                <process id='test.process'>
                  <startEvent id='s' /><exclusiveGateway id='g' default='f3' />
                  <task id='a' name='A' /><task id='b' name='Bö' /><task id='c' name='C' />
                  <exclusiveGateway id='j' /><endEvent id='e' />
                  <sequenceFlow id='f0' sourceRef='s' targetRef='g' />
                  <sequenceFlow id='f1' sourceRef='g' targetRef='a'><conditionExpression xsi:type='tFormalExpression'>x &gt; 1</conditionExpression></sequenceFlow>
                  <sequenceFlow id='f2' sourceRef='g' targetRef='b'><conditionExpression xsi:type='tFormalExpression'>x &lt;= 1</conditionExpression></sequenceFlow>
                  <sequenceFlow id='f3' sourceRef='g' targetRef='c' />
                  <sequenceFlow id='f4' sourceRef='a' targetRef='j' /><sequenceFlow id='f5' sourceRef='b' targetRef='j' />
                  <sequenceFlow id='f6' sourceRef='c' targetRef='j' /><sequenceFlow id='f7' sourceRef='j' targetRef='e' />
                </process>
                <bpmndi:BPMNDiagram><bpmndi:BPMNPlane>
                  <bpmndi:BPMNShape bpmnElement='e'><dc:Bounds x='40' y='300' width='36' height='36' /></bpmndi:BPMNShape>
                </bpmndi:BPMNPlane></bpmndi:BPMNDiagram>
              </definitions>";

        private static BPMN2WFViewModel RunWizard(string bpmnContent)
        {
            var viewModel = new BPMN2WFViewModel { BpmnFileName = "test.bpmn", BpmnFileContent = bpmnContent };
            // The first Next leaves the content step. The options below are only set after that
            // step.
            viewModel.Next();
            // Single throws unless exactly one entry carries this name.
            viewModel.CurrentTransformator = viewModel.TransformatorList.Single(x => x.Name == "Advanced Converter");
            viewModel.Beautify = false;
            while (!viewModel.CloseMe && !viewModel.ErrorActive) viewModel.Next();
            return viewModel;
        }

        [TestMethod]
        public void Next_to_the_end_gives_the_workflow()
        {
            var viewModel = RunWizard(Bpmn);

            Assert.IsFalse(viewModel.ErrorActive, viewModel.ErrorText);
            StringAssert.Contains(viewModel.Wf4FileContent, "FlowSwitch");
            // Each task appears in the output as its name followed by "(id: …)".
            StringAssert.Contains(viewModel.Wf4FileContent, "A (id: a)");
            StringAssert.Contains(viewModel.Wf4FileContent, "Bö (id: b)");
            // The end event's shape, scaled by 1.5.
            StringAssert.Contains(viewModel.Wf4FileContent, "60,450");
        }

        [TestMethod]
        public void Previous_from_the_finished_step_cleans_the_designer_before_loading_anew()
        {
            var viewModel = new BPMN2WFViewModel { BpmnFileName = "test.bpmn", BpmnFileContent = Bpmn };
            // One Next reaches the options. After the converter is chosen, two more Nexts reach
            // ConversionFinished, which the assertion below confirms.
            viewModel.Next();
            viewModel.CurrentTransformator = viewModel.TransformatorList.Single(x => x.Name == "Advanced Converter");
            viewModel.Next();
            viewModel.Next();
            Assert.AreEqual(BPMN2WFViewModel.WizardStep.ConversionFinished, viewModel.CurrentStep);
            var commands = new List<string>();
            // The handler is subscribed only now, so the list holds only what Previous raises.
            viewModel.PropertyChanged += (sender, e) => commands.Add(e.PropertyName);

            viewModel.Previous();

            // The filter keeps only names ending in WorkflowDesigner. Clean must be raised before
            // Load.
            CollectionAssert.AreEqual(new[] { "CleanWorkflowDesigner", "LoadWorkflowDesigner" },
                commands.Where(x => x.EndsWith("WorkflowDesigner")).ToList());
        }

        [TestMethod]
        public void Content_that_is_not_BPMN_gives_ErrorText()
        {
            // The input is not XML, so RunWizard's loop stops on ErrorActive.
            var viewModel = RunWizard("this is not BPMN");

            Assert.IsTrue(viewModel.ErrorActive);
            // A failed conversion leaves no workflow content behind.
            Assert.IsNull(viewModel.Wf4FileContent);
        }
    }
}
