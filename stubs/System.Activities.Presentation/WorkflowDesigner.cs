// Stand-in for the WF4 designer (System.Activities.Presentation), which does not exist on Mono.
// It keeps the model tree and the view state of the loaded workflow and writes them as XAML
// through System.Xaml; it has no views.
using System.Activities.Presentation.Model;
using System.Activities.Presentation.Services;
using System.Activities.Presentation.View;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xaml;

namespace System.Activities.Presentation
{
    public class WorkflowDesigner
    {
        private readonly EditingContext _context = new EditingContext();

        public WorkflowDesigner()
        {
            var modelTreeManager = new ModelTreeManager(_context);
            _context.Services.Publish(typeof(ModelTreeManager), modelTreeManager);
            _context.Services.Publish(typeof(ModelService), new ModelServiceImpl(modelTreeManager));
            _context.Services.Publish(typeof(ViewStateService), new ViewStateServiceImpl());
        }

        public EditingContext Context
        {
            get { return _context; }
        }

        public string Text { get; set; }

        public void Load(object instance)
        {
            _context.Services.GetService<ModelTreeManager>().Load(instance);
        }

        /// <summary>
        /// Writes the model into Text as XAML, each item's stored view state attached to it.
        /// </summary>
        public void Flush()
        {
            var root = _context.Services.GetService<ModelTreeManager>().Root;
            var viewStates = ((ViewStateServiceImpl) _context.Services.GetService<ViewStateService>()).All
                .ToDictionary(x => x.Key.GetCurrentValue(), x => x.Value);
            // The default schema context of Mono's System.Xaml fails once WindowsBase is loaded, so
            // the context covers the loaded assemblies without it.
            var schemaContext = new XamlSchemaContext(AppDomain.CurrentDomain.GetAssemblies()
                .Where(x => x.GetName().Name != "WindowsBase" && !x.IsDynamic));
            var writer = new StringWriter();
            XamlModelWriter modelWriter;
            using (var xamlWriter = new XamlXmlWriter(System.Xml.XmlWriter.Create(writer, new System.Xml.XmlWriterSettings { Indent = true, OmitXmlDeclaration = true }), schemaContext))
            {
                modelWriter = new XamlModelWriter(schemaContext, xamlWriter, viewStates);
                modelWriter.Write(root.GetCurrentValue());
            }
            Text = writer.ToString().Replace(modelWriter.EmptyValue, string.Empty);
        }

        public void Save(string fileName)
        {
            Flush();
            File.WriteAllText(fileName, Text);
        }
    }

    public class EditingContext
    {
        private readonly ServiceManager _services = new ServiceManagerImpl();

        public ServiceManager Services
        {
            get { return _services; }
        }
    }

    public abstract class ServiceManager
    {
        public TServiceType GetService<TServiceType>()
        {
            return (TServiceType) GetService(typeof(TServiceType));
        }

        public abstract object GetService(Type serviceType);

        public abstract void Publish(Type serviceType, object serviceInstance);
    }

    internal sealed class ServiceManagerImpl : ServiceManager
    {
        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

        public override object GetService(Type serviceType)
        {
            object result;
            _services.TryGetValue(serviceType, out result);
            return result;
        }

        public override void Publish(Type serviceType, object serviceInstance)
        {
            _services[serviceType] = serviceInstance;
        }
    }
}

namespace System.Activities.Presentation.Services
{
    public abstract class ModelService
    {
        public abstract ModelItem Root { get; }
    }

    internal sealed class ModelServiceImpl : ModelService
    {
        private readonly ModelTreeManager _modelTreeManager;

        public ModelServiceImpl(ModelTreeManager modelTreeManager)
        {
            _modelTreeManager = modelTreeManager;
        }

        public override ModelItem Root
        {
            get { return _modelTreeManager.Root; }
        }
    }
}

namespace System.Activities.Presentation.View
{
    public abstract class ViewStateService
    {
        public abstract object RetrieveViewState(ModelItem modelItem, string key);

        public abstract void StoreViewState(ModelItem modelItem, string key, object value);

        public abstract void StoreViewStateWithUndo(ModelItem modelItem, string key, object value);

        public abstract Dictionary<string, object> RetrieveAllViewState(ModelItem modelItem);
    }

    internal sealed class ViewStateServiceImpl : ViewStateService
    {
        internal readonly Dictionary<ModelItem, Dictionary<string, object>> All = new Dictionary<ModelItem, Dictionary<string, object>>();

        public override object RetrieveViewState(ModelItem modelItem, string key)
        {
            var viewState = RetrieveAllViewState(modelItem);
            object result = null;
            if (viewState != null) viewState.TryGetValue(key, out result);
            return result;
        }

        public override void StoreViewState(ModelItem modelItem, string key, object value)
        {
            Dictionary<string, object> viewState;
            if (!All.TryGetValue(modelItem, out viewState)) All[modelItem] = viewState = new Dictionary<string, object>();
            viewState[key] = value;
        }

        public override void StoreViewStateWithUndo(ModelItem modelItem, string key, object value)
        {
            // Stores the value with no undo unit, unlike the real service, which also records the
            // change so it can be undone.
            StoreViewState(modelItem, key, value);
        }

        /// <summary>Null where nothing is stored for the item.</summary>
        public override Dictionary<string, object> RetrieveAllViewState(ModelItem modelItem)
        {
            Dictionary<string, object> result;
            All.TryGetValue(modelItem, out result);
            return result;
        }
    }

    /// <summary>
    /// Owner of the ViewState member that carries an item's view state in the XAML.
    /// </summary>
    public static class WorkflowViewStateService
    {
        internal static readonly AttachableMemberIdentifier ViewStateName =
            new AttachableMemberIdentifier(typeof(WorkflowViewStateService), "ViewState");

        public static Dictionary<string, object> GetViewState(object instance)
        {
            Dictionary<string, object> result;
            AttachablePropertyServices.TryGetProperty(instance, ViewStateName, out result);
            return result;
        }

        public static void SetViewState(object instance, Dictionary<string, object> value)
        {
            AttachablePropertyServices.SetProperty(instance, ViewStateName, value);
        }
    }
}
