// Stand-in for the WF4 runtime types of System.Activities that this product runs (WF4 does not
// exist on Mono). Members are shaped as the real ones; WorkflowInvoker runs code activities,
// WriteLine, Sequence and the steps of a Flowchart, and does not evaluate VB expressions.
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/netfx/2009/xaml/activities", "System.Activities")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/netfx/2009/xaml/activities", "System.Activities.Statements")]
[assembly: XmlnsPrefix("http://schemas.microsoft.com/netfx/2009/xaml/activities", "")]

namespace System.Activities
{
    public abstract class Activity
    {
        public string DisplayName { get; set; }

        /// <summary>Runs the activity in the stand-in's invoker.</summary>
        internal virtual void Run(ActivityContext context)
        {
            throw new NotSupportedException(GetType().Name + " is not run by the WF4 stand-in.");
        }

        /// <summary>Gives each argument property left unset an empty argument, as the runtime does.</summary>
        internal void SetEmptyArguments()
        {
            foreach (var property in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                if (typeof(Argument).IsAssignableFrom(property.PropertyType) && property.CanWrite && property.GetValue(this, null) == null)
                    property.SetValue(this, Activator.CreateInstance(property.PropertyType), null);
        }
    }

    public abstract class ActivityWithResult : Activity
    {
    }

    public abstract class Activity<TResult> : ActivityWithResult
    {
        public static implicit operator Activity<TResult>(TResult constValue)
        {
            return new Expressions.Literal<TResult> { Value = constValue };
        }
    }

    public abstract class CodeActivity : Activity
    {
        protected abstract void Execute(CodeActivityContext context);

        internal override void Run(ActivityContext context)
        {
            SetEmptyArguments();
            Execute(new CodeActivityContext(context));
        }
    }

    public abstract class CodeActivity<TResult> : Activity<TResult>
    {
        protected abstract TResult Execute(CodeActivityContext context);
    }

    public class ActivityContext
    {
        internal readonly Dictionary<Argument, object> Values;

        internal ActivityContext(Dictionary<Argument, object> values)
        {
            Values = values;
        }
    }

    public class CodeActivityContext : ActivityContext
    {
        internal CodeActivityContext(ActivityContext parent) : base(parent.Values)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class RequiredArgumentAttribute : Attribute
    {
    }

    /// <summary>
    /// Written to XAML as its value: a constant as itself, an expression as [expression text].
    /// </summary>
    [TypeConverter(typeof(ArgumentConverter))]
    public abstract class Argument
    {
        internal bool HasConstant;
        internal object Constant;

        public ActivityWithResult Expression { get; set; }

        internal object Evaluate(ActivityContext context)
        {
            object value;
            if (context.Values.TryGetValue(this, out value)) return value;
            if (HasConstant) return Constant;
            if (Expression == null) return null;
            var text = Expression as Expressions.ITextExpression;
            throw new NotSupportedException("The WF4 stand-in does not evaluate expressions: " +
                                            (text != null ? text.ExpressionText : Expression.GetType().Name));
        }

        /// <summary>Null when the argument has no value; its member is then left out.</summary>
        internal string ToXamlString()
        {
            if (HasConstant) return Constant == null ? null : Convert.ToString(Constant, CultureInfo.InvariantCulture);
            var text = Expression as Expressions.ITextExpression;
            return text != null ? "[" + text.ExpressionText + "]" : null;
        }
    }

    internal sealed class ArgumentConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            return ((Argument) value).ToXamlString();
        }
    }

    public abstract class InArgument : Argument
    {
    }

    public abstract class OutArgument : Argument
    {
    }

    public sealed class InArgument<T> : InArgument
    {
        public InArgument()
        {
        }

        public InArgument(Activity<T> expression)
        {
            Expression = expression;
        }

        public InArgument(T constValue)
        {
            HasConstant = true;
            Constant = constValue;
        }

        public new Activity<T> Expression
        {
            get { return (Activity<T>) base.Expression; }
            set { base.Expression = value; }
        }

        public T Get(ActivityContext context)
        {
            return (T) Evaluate(context);
        }

        public static implicit operator InArgument<T>(T constValue)
        {
            return new InArgument<T>(constValue);
        }

        public static implicit operator InArgument<T>(Activity<T> expression)
        {
            return new InArgument<T> { Expression = expression };
        }
    }

    public sealed class OutArgument<T> : OutArgument
    {
        public new Activity<Location<T>> Expression
        {
            get { return (Activity<Location<T>>) base.Expression; }
            set { base.Expression = value; }
        }
    }

    public abstract class Location
    {
    }

    public class Location<T> : Location
    {
    }

    public abstract class Variable
    {
        public string Name { get; set; }
    }

    public sealed class Variable<T> : Variable
    {
    }

    /// <summary>
    /// The root of a workflow definition loaded into the designer; Implementation holds the
    /// workflow.
    /// </summary>
    public sealed class ActivityBuilder
    {
        public string Name { get; set; }

        public Activity Implementation { get; set; }
    }

    public sealed class WorkflowInvoker
    {
        public static IDictionary<string, object> Invoke(Activity workflow)
        {
            return Invoke(workflow, new Dictionary<string, object>());
        }

        /// <summary>
        /// Binds each input to the activity's argument of that name, then runs the activity.
        /// </summary>
        public static IDictionary<string, object> Invoke(Activity workflow, IDictionary<string, object> inputs)
        {
            var values = new Dictionary<Argument, object>();
            workflow.SetEmptyArguments();
            foreach (var property in workflow.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (typeof(Argument).IsAssignableFrom(property.PropertyType) && property.CanWrite && inputs.ContainsKey(property.Name))
                    values[(Argument) property.GetValue(workflow, null)] = inputs[property.Name];
            }
            foreach (var name in inputs.Keys)
            {
                var property = workflow.GetType().GetProperty(name);
                if (property == null || !typeof(InArgument).IsAssignableFrom(property.PropertyType))
                    throw new ArgumentException("The activity " + workflow.GetType().Name + " has no input argument named " + name + ".");
            }
            workflow.Run(new ActivityContext(values));
            return new Dictionary<string, object>();
        }
    }
}

namespace System.Activities.Expressions
{
    public sealed class Literal<T> : CodeActivity<T>
    {
        public T Value { get; set; }

        protected override T Execute(CodeActivityContext context)
        {
            return Value;
        }
    }

    public interface ITextExpression
    {
        string ExpressionText { get; }
    }
}
