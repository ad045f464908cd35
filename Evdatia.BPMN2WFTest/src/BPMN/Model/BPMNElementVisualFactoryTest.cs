/*
 * Tests that BPMNElementVisualFactory.Create turns the shapes under
 * tDefinitions.BPMNDiagram[].BPMNPlane.DiagramElements into a lookup keyed by the id each shape is
 * for. It also checks that the result is non-null and empty when the path is cut at any level,
 * whether the diagram array, the plane or the element array is null or empty. SetUp rebuilds two
 * shapes for ids "_1" and "_2" and a default tDefinitions before every test. The edge-case tests
 * change that shared default in place, while the lookup test builds its own definitions holding
 * both shapes.
 */
namespace Evdatia.BPMN2WF.BPMN.Model
{
    using System;
    using System.Linq;
    using Microsoft.VisualStudio.TestTools.UnitTesting;
    using Evdatia.BPMN2WF.Testing.TestObjCtors;
    using Evdatia.BPMN2WF.BPMN.Schemas;
    using System.Activities.Presentation.Model;

    [TestClass]
    public class BPMNElementVisualFactoryTest
    {
        tDefinitions _tDefinitions;
        BPMNShape _bpmnShape1;
        BPMNShape _bpmnShape2;
        BPMNElementVisualFactory _sut;

        [TestInitialize]
        public void SetUp()
        {
            _tDefinitions = new tDefinitionsCtor().Create();
            _bpmnShape1 = new BPMNShapeCtor().WithForBPMNElementHavingId("_1").Create();
            _bpmnShape2 = new BPMNShapeCtor().WithForBPMNElementHavingId("_2").Create();
            _sut = new BPMNElementVisualFactory();
        }

        [TestMethod]
        public void GetBPMNElementVisualById()
        {
            var tDefinitions = new tDefinitionsCtor()
                .WithDiagramElement(_bpmnShape1, _bpmnShape2).Create();

            var result = _sut.Create(tDefinitions);

            // AreSame demands reference identity, so the visual stored under "_1" must wrap the
            // exact shape instance given to the builder.
            Assert.AreSame(_bpmnShape1, result["_1"].TElement);
            Assert.AreSame(_bpmnShape2, result["_2"].TElement);
        }

        [TestMethod]
        public void GetBPMNElementVisualById_in_case_of_BPMNDiagram_null()
        {
            // Cuts the path at its top level; the factory must still hand back an empty collection
            // rather than null.
            _tDefinitions.BPMNDiagram = null;
            var result = _sut.Create(_tDefinitions);

            Assert.IsNotNull(result);
            Assert.AreEqual(0, result.Count);
        }

        [TestMethod]
        public void GetBPMNElementVisualById_in_case_of_BPMNDiagram_empty()
        {
            _tDefinitions.BPMNDiagram = new BPMNDiagram[] { };
            var result = _sut.Create(_tDefinitions);

            Assert.IsNotNull(result);
            Assert.AreEqual(0, result.Count);
        }

        [TestMethod]
        public void GetBPMNElementVisualById_in_case_of_BPMNDiagram_BPMNPlane_null()
        {
            // The diagram exists but has no plane, so the factory has to stop before reaching
            // DiagramElements.
            _tDefinitions.BPMNDiagram = new BPMNDiagram[] { new BPMNDiagram() };
            _tDefinitions.BPMNDiagram[0].BPMNPlane = null;
            var result = _sut.Create(_tDefinitions);

            Assert.IsNotNull(result);
            Assert.AreEqual(0, result.Count);
        }

        [TestMethod]
        public void GetBPMNElementVisualById_in_case_of_BPMNDiagram_BPMNPlane_DiagramElements_null()
        {
            _tDefinitions.BPMNDiagram = new BPMNDiagram[] { new BPMNDiagram() };
            _tDefinitions.BPMNDiagram[0].BPMNPlane = new BPMNPlane() { DiagramElements = null };
            var result = _sut.Create(_tDefinitions);

            Assert.IsNotNull(result);
            Assert.AreEqual(0, result.Count);
        }

        [TestMethod]
        public void GetBPMNElementVisualById_in_case_of_BPMNDiagram_BPMNPlane_DiagramElements_empty()
        {
            _tDefinitions.BPMNDiagram = new BPMNDiagram[] { new BPMNDiagram() };
            _tDefinitions.BPMNDiagram[0].BPMNPlane = new BPMNPlane() { DiagramElements = new DiagramElement[] { } };
            var result = _sut.Create(_tDefinitions);

            Assert.IsNotNull(result);
            Assert.AreEqual(0, result.Count);
        }
    }
}
