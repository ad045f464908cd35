// Part of the WF4 designer stand-in (see WorkflowDesigner.cs): writes an object graph as XAML
// nodes into a System.Xaml writer. An object met more than once gets an x:Name and is referenced
// after; an item's view state is written as the attached WorkflowViewStateService.ViewState.
using System.Activities.Presentation.Model;
using System.Activities.Presentation.View;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Xaml;

namespace System.Activities.Presentation
{
    internal sealed class XamlModelWriter
    {
        private readonly XamlSchemaContext _schemaContext;
        private readonly XamlWriter _writer;
        private readonly IDictionary<object, Dictionary<string, object>> _viewStates;
        private readonly Dictionary<object, int> _uses = new Dictionary<object, int>(new ModelTreeManager.ReferenceComparer());
        private readonly Dictionary<object, string> _names = new Dictionary<object, string>(new ModelTreeManager.ReferenceComparer());
        private readonly XamlMember _viewStateMember;

        /// <summary>
        /// Mono's XamlXmlWriter writes an empty value as two quote marks, which read back as those
        /// two characters; an empty value is written as this mark, which the caller then removes.
        /// </summary>
        public readonly string EmptyValue = Guid.NewGuid().ToString("N");

        public XamlModelWriter(XamlSchemaContext schemaContext, XamlWriter writer, IDictionary<object, Dictionary<string, object>> viewStates)
        {
            _schemaContext = schemaContext;
            _writer = writer;
            _viewStates = viewStates;
            _viewStateMember = schemaContext.GetXamlType(typeof(WorkflowViewStateService)).GetAttachableMember("ViewState");
        }

        public void Write(object root)
        {
            Count(root);
            // Each XAML namespace is declared once, on the root.
            var types = _uses.Keys.Concat(_viewStates.Values.SelectMany(x => x.Values)).Select(x => x.GetType())
                .Concat(new[] { typeof(WorkflowViewStateService) });
            var namespaces = new[] { XamlLanguage.Xaml2006Namespace }
                .Concat(types.Select(x => _schemaContext.GetXamlType(x).PreferredXamlNamespace)).Distinct().ToList();
            var prefixes = new HashSet<string>();
            foreach (var each in namespaces)
            {
                var prefix = each == namespaces[1] ? string.Empty : _schemaContext.GetPreferredPrefix(each);
                for (var i = 1; !prefixes.Add(prefix); i++) prefix = _schemaContext.GetPreferredPrefix(each) + i;
                _writer.WriteNamespace(new NamespaceDeclaration(each, prefix));
            }
            WriteObject(root, null);
        }

        private void Count(object instance)
        {
            if (instance == null || IsValue(instance)) return;
            int uses;
            _uses.TryGetValue(instance, out uses);
            _uses[instance] = uses + 1;
            if (uses > 0) return;
            foreach (var each in Children(instance)) Count(each);
        }

        private IEnumerable<object> Children(object instance)
        {
            var dictionary = instance as IDictionary;
            if (dictionary != null) return dictionary.Values.Cast<object>();
            if (instance is IList) return ((IList) instance).Cast<object>();
            return Members(instance).Select(x => x.GetValue(instance, null));
        }

        /// <summary>
        /// Every public readable property that has a setter, or holds a collection other than a
        /// string, is written. DefaultValue and DesignerSerializationVisibility are not consulted,
        /// unlike the System.Xaml object reader.
        /// </summary>
        private static IEnumerable<PropertyInfo> Members(object instance)
        {
            return instance.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(x => x.CanRead && x.GetIndexParameters().Length == 0 &&
                            (x.CanWrite || (typeof(IEnumerable).IsAssignableFrom(x.PropertyType) && x.PropertyType != typeof(string))))
                .GroupBy(x => x.Name).Select(x => x.First());
        }

        private void WriteObject(object instance, object key)
        {
            string name;
            if (_names.TryGetValue(instance, out name))
            {
                _writer.WriteStartObject(XamlLanguage.Reference);
                WriteKey(key);
                WriteMember(XamlLanguage.PositionalParameters, name);
                _writer.WriteEndObject();
                return;
            }
            _writer.WriteStartObject(_schemaContext.GetXamlType(instance.GetType()));
            WriteKey(key);
            if (IsValue(instance))
            {
                WriteMember(XamlLanguage.Initialization, ToText(instance));
                _writer.WriteEndObject();
                return;
            }
            int uses;
            if (_uses.TryGetValue(instance, out uses) && uses > 1)
            {
                _names[instance] = name = "__ReferenceID" + _names.Count;
                WriteMember(XamlLanguage.Name, name);
            }
            if (instance is IDictionary || instance is IList)
            {
                WriteItems(instance);
                _writer.WriteEndObject();
                return;
            }
            // Values first, so they are written as attributes.
            var members = Members(instance).Select(x => new { Property = x, Value = x.GetValue(instance, null) })
                .Where(x => x.Value != null && !(x.Value is ICollection && ((ICollection) x.Value).Count == 0) &&
                            !(IsValue(x.Value) && ToText(x.Value) == null))
                .OrderBy(x => IsValue(x.Value) ? 0 : 1).ToList();
            foreach (var each in members)
            {
                var member = _schemaContext.GetXamlType(instance.GetType()).GetMember(each.Property.Name);
                if (member == null) continue;
                _writer.WriteStartMember(member);
                if (IsValue(each.Value))
                {
                    WriteValue(ToText(each.Value));
                }
                else if (!each.Property.CanWrite && member.Type.IsCollection)
                {
                    _writer.WriteGetObject();
                    WriteItems(each.Value);
                    _writer.WriteEndObject();
                }
                else
                {
                    WriteObject(each.Value, null);
                }
                _writer.WriteEndMember();
            }
            Dictionary<string, object> viewState;
            if (_viewStates.TryGetValue(instance, out viewState))
            {
                _writer.WriteStartMember(_viewStateMember);
                WriteObject(viewState, null);
                _writer.WriteEndMember();
            }
            _writer.WriteEndObject();
        }

        private void WriteItems(object collection)
        {
            var items = collection as IEnumerable;
            if (items == null || !items.Cast<object>().Any()) return;
            _writer.WriteStartMember(XamlLanguage.Items);
            var dictionary = collection as IDictionary;
            if (dictionary != null)
                foreach (DictionaryEntry each in dictionary) WriteObject(each.Value, each.Key);
            else
                foreach (var each in items) WriteObject(each, null);
            _writer.WriteEndMember();
        }

        private void WriteKey(object key)
        {
            if (key != null) WriteMember(XamlLanguage.Key, ToText(key));
        }

        private void WriteMember(XamlMember member, string value)
        {
            _writer.WriteStartMember(member);
            WriteValue(value);
            _writer.WriteEndMember();
        }

        private void WriteValue(string value)
        {
            _writer.WriteValue(value.Length == 0 ? EmptyValue : value);
        }

        /// <summary>
        /// Strings, primitives, enums and types that name a converter are written as text.
        /// </summary>
        private static bool IsValue(object value)
        {
            var type = value.GetType();
            return value is string || type.IsPrimitive || type.IsEnum ||
                   type.GetCustomAttributes(typeof(TypeConverterAttribute), true).Length > 0;
        }

        private static string ToText(object value)
        {
            var type = value.GetType();
            if (value is string || type.IsPrimitive || type.IsEnum) return Convert.ToString(value, Globalization.CultureInfo.InvariantCulture);
            var attribute = (TypeConverterAttribute) type.GetCustomAttributes(typeof(TypeConverterAttribute), true)[0];
            var converter = (TypeConverter) Activator.CreateInstance(Type.GetType(attribute.ConverterTypeName, true));
            return converter.ConvertToInvariantString(value);
        }
    }
}
