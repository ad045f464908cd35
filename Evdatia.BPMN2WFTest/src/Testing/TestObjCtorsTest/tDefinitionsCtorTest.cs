/*
 * Checks the tDefinitions constructor. Root elements added through repeated With calls, and shapes
 * added through repeated WithDiagramElement calls, accumulate in call order with duplicates kept.
 * A root-element constructor passed to With is asked for its element only when Create runs. SetUp
 * supplies two distinct root elements so assertions can tell items apart by reference.
 */
using System.Activities;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Evdatia.BPMN2WF.Transformation;
using Evdatia.BPMN2WF.Transformation.Transformers;
using Evdatia.BPMN2WF.WF.Activities;
using Rhino.Mocks;

namespace Evdatia.BPMN2WF.Testing.TestObjCtorsTest
{
    [TestClass]
    public class tDefinitionsCtorTest
    {
        tDefinitionsCtor _sut;
        tRootElement _tRootElem1;
        tRootElement _tRootElem2;

        [TestInitialize]
        public void SetUp()
        {
            _sut = new tDefinitionsCtor();
            _tRootElem1 = new tRootElementCtor().Create();
            _tRootElem2 = new tRootElementCtor().Create();
        }

        [TestMethod]
        public void Create()
        {
            var create = _sut.Create();
            Assert.IsNotNull(create);
        }

        [TestMethod]
        public void With_tRootElement_is_chaining()
        {
            Assert.AreSame(_sut, _sut.With(_tRootElem1));
        }

        [TestMethod]
        public void With_tRootElement_Create()
        {
            var tDefinitionsCtorIf1 = _sut.With(_tRootElem1);
            // _tRootElem1 is added twice and both copies are kept, giving the order 1, 2, 1
            // asserted below.
            var create = tDefinitionsCtorIf1.With(_tRootElem2, _tRootElem1).Create();

            Assert.IsNotNull(create.Items);
            Assert.AreEqual(3, create.Items.Length);
            Assert.AreSame(_tRootElem1, create.Items[0]);
            Assert.AreSame(_tRootElem2, create.Items[1]);
            Assert.AreSame(_tRootElem1, create.Items[2]);
        }

        [TestMethod]
        public void WithDiagramElement_is_chaining()
        {
            Assert.AreSame(_sut, _sut.WithDiagramElement(new BPMNShapeCtor().Create()));
        }
        
        [TestMethod]
        public void WithDiagramElement_Create()
        {
            var bpmnShape1 = new BPMNShapeCtor().Create();
            var bpmnShape2 = new BPMNShapeCtor().Create();

            var tDefinitionsCtorIf1 = _sut.WithDiagramElement(bpmnShape1);
            var tDefinitions = tDefinitionsCtorIf1.WithDiagramElement(bpmnShape2, bpmnShape1).Create();
            
            Assert.IsNotNull(tDefinitions.BPMNDiagram);
            // All shapes end up in one diagram with one plane, no matter how many are added.
            Assert.AreEqual(1, tDefinitions.BPMNDiagram.Length);
            Assert.IsNotNull(tDefinitions.BPMNDiagram[0]);
            Assert.IsNotNull(tDefinitions.BPMNDiagram[0].BPMNPlane);
            Assert.IsNotNull(tDefinitions.BPMNDiagram[0].BPMNPlane.DiagramElements);
            Assert.AreEqual(3, tDefinitions.BPMNDiagram[0].BPMNPlane.DiagramElements.Length);
            Assert.AreSame(bpmnShape1, tDefinitions.BPMNDiagram[0].BPMNPlane.DiagramElements[0]);
            Assert.AreSame(bpmnShape2, tDefinitions.BPMNDiagram[0].BPMNPlane.DiagramElements[1]);
            Assert.AreSame(bpmnShape1, tDefinitions.BPMNDiagram[0].BPMNPlane.DiagramElements[2]);
        }

        [TestMethod]
        public void With_tRootElement_ITestObjectCtortRootElement_is_chaining()
        {
            var tRootElementCtorIf = MockRepository.GenerateStub<ITestObjCtor<tRootElement>>();
            // The stub throws if Create is called on it, so this test fails unless With waits
            // before calling the inner constructor.
            tRootElementCtorIf.Expect(x=>x.Create()).Throw(new AssertFailedException());

            Assert.AreSame(_sut, _sut.With(tRootElementCtorIf));
        }

        [TestMethod]
        public void With_tRootElement_ITestObjectCtortRootElement_Create()
        {
            var tRootElementCtorIf = MockRepository.GenerateStub<ITestObjCtor<tRootElement>>();
            tRootElementCtorIf.Expect(x => x.Create()).Return(_tRootElem1);
            // Calling Create on the outer constructor is what pulls the element from the stub,
            // placing it at index 0 as the only item added.
            var create = _sut.With(tRootElementCtorIf).Create();

            Assert.AreSame(_tRootElem1, create.Items[0]);
        }
    }
}
