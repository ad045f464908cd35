// Stand-in for the WF4 designer's model tree (see WorkflowDesigner.cs): one ModelItem per object,
// its properties read and written through reflection.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;

namespace System.Activities.Presentation.Model
{
    public class ModelTreeManager
    {
        private readonly Dictionary<object, ModelItem> _items = new Dictionary<object, ModelItem>(new ReferenceComparer());

        /// <summary>
        /// The context argument is ignored in this stub, while the real ModelTreeManager keeps it
        /// and reaches the designer's services through it.
        /// </summary>
        public ModelTreeManager(EditingContext context)
        {
        }

        public ModelItem Root { get; private set; }

        public void Load(object rootInstance)
        {
            Root = CreateModelItem(null, rootInstance);
        }

        /// <summary>
        /// The same object always gives the same item.
        /// </summary>
        public ModelItem CreateModelItem(ModelItem parent, object instance)
        {
            // The parent argument is ignored here, so no item records where it was reached from;
            // the real designer adds the parent to the item's Parents.
            if (instance == null) return null;
            ModelItem result;
            if (!_items.TryGetValue(instance, out result)) _items[instance] = result = new ModelItemImpl(this, instance);
            return result;
        }

        /// <summary>Compares objects by identity.</summary>
        internal sealed class ReferenceComparer : IEqualityComparer<object>
        {
            bool IEqualityComparer<object>.Equals(object x, object y)
            {
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(object obj)
            {
                return RuntimeHelpers.GetHashCode(obj);
            }
        }
    }

    public abstract class ModelItem
    {
        public abstract object GetCurrentValue();

        public abstract Type ItemType { get; }

        public abstract ModelPropertyCollection Properties { get; }
    }

    public abstract class ModelProperty
    {
        public abstract ModelItem Value { get; }

        public abstract ModelItem SetValue(object value);

        public abstract ModelItemDictionary Dictionary { get; }

        public static bool operator ==(ModelProperty first, ModelProperty second)
        {
            return ReferenceEquals(first, null) ? ReferenceEquals(second, null) : first.Equals(second);
        }

        public static bool operator !=(ModelProperty first, ModelProperty second)
        {
            return !(first == second);
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public abstract class ModelItemDictionary : ModelItem
    {
        public abstract ModelItem Add(object key, object value);
    }

    public abstract class ModelMemberCollection<TItemType, TFindType>
    {
        internal ModelMemberCollection()
        {
        }

        /// <summary>Null where the object has no member of that name.</summary>
        public TItemType this[string name]
        {
            // A missing name gives null here because Find is called with throwOnError false,
            // unlike the real designer, whose indexer throws for a name the item does not have.
            get { return Find(name, false); }
        }

        protected abstract TItemType Find(string name, bool throwOnError);
    }

    public abstract class ModelPropertyCollection : ModelMemberCollection<ModelProperty, DependencyProperty>
    {
    }

    internal sealed class ModelItemImpl : ModelItem
    {
        private readonly ModelTreeManager _modelTreeManager;
        private readonly object _instance;

        public ModelItemImpl(ModelTreeManager modelTreeManager, object instance)
        {
            _modelTreeManager = modelTreeManager;
            _instance = instance;
        }

        public override object GetCurrentValue()
        {
            return _instance;
        }

        public override Type ItemType
        {
            get { return _instance.GetType(); }
        }

        public override ModelPropertyCollection Properties
        {
            get { return new PropertyCollection(this); }
        }

        private sealed class PropertyCollection : ModelPropertyCollection
        {
            private readonly ModelItemImpl _owner;

            public PropertyCollection(ModelItemImpl owner)
            {
                _owner = owner;
            }

            protected override ModelProperty Find(string name, bool throwOnError)
            {
                var property = _owner.ItemType.GetProperty(name);
                if (property == null && throwOnError) throw new ArgumentException(name);
                return property == null ? null : new Property(_owner, property);
            }
        }

        private sealed class Property : ModelProperty
        {
            private readonly ModelItemImpl _owner;
            private readonly System.Reflection.PropertyInfo _property;

            public Property(ModelItemImpl owner, System.Reflection.PropertyInfo property)
            {
                _owner = owner;
                _property = property;
            }

            public override ModelItem Value
            {
                get { return _owner._modelTreeManager.CreateModelItem(_owner, _property.GetValue(_owner._instance, null)); }
            }

            public override ModelItem SetValue(object value)
            {
                var item = value as ModelItem;
                // The value is set on the object directly through reflection, so no undo unit is
                // made and no change notification is raised, unlike the real
                // ModelProperty.SetValue, which edits through the model tree and does both.
                _property.SetValue(_owner._instance, item != null ? item.GetCurrentValue() : value, null);
                return Value;
            }

            public override ModelItemDictionary Dictionary
            {
                get { return new DictionaryItem(_owner._modelTreeManager, (Collections.IDictionary)_property.GetValue(_owner._instance, null)); }
            }
        }

        /// <summary>The dictionary value of a property; what is added goes into the dictionary itself.</summary>
        private sealed class DictionaryItem : ModelItemDictionary
        {
            private readonly ModelTreeManager _modelTreeManager;
            private readonly Collections.IDictionary _dictionary;

            public DictionaryItem(ModelTreeManager modelTreeManager, Collections.IDictionary dictionary)
            {
                _modelTreeManager = modelTreeManager;
                _dictionary = dictionary;
            }

            public override ModelItem Add(object key, object value)
            {
                var item = value as ModelItem;
                _dictionary.Add(key, item != null ? item.GetCurrentValue() : value);
                return _modelTreeManager.CreateModelItem(this, _dictionary[key]);
            }

            public override object GetCurrentValue()
            {
                return _dictionary;
            }

            public override Type ItemType
            {
                get { return _dictionary.GetType(); }
            }

            public override ModelPropertyCollection Properties
            {
                get { return _modelTreeManager.CreateModelItem(null, _dictionary).Properties; }
            }
        }
    }
}
