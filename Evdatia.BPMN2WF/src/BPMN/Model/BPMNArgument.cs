namespace Evdatia.BPMN2WF.BPMN.Model
{
    using System;
    using System.Linq;
    using System.Text;
    
    /// <summary>
    /// Represents a BPMN argument (parameter) object.
    /// </summary>
    public class BPMNArgument
    {
        /// <summary>
        /// Initializes a new instance of an argument object without an expression.
        /// </summary>
        /// <param name="id">The argument identifier.</param>
        /// <param name="type">The argument type.</param>
        public BPMNArgument(string id, Type type)
            : this(id, type, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of an argument object.
        /// </summary>
        /// <param name="id">The argument identifier.</param>
        /// <param name="type">The argument type.</param>
        /// <param name="expression">The argument expression.</param>
        public BPMNArgument(string id, Type type, string expression)
        {
            // No value is checked here, so null id, type or expression are stored as given.
            this.Id = id;
            this.Type = type;
            this.Expression = expression;
        }

        /// <summary>
        /// Gets the id of the argument object.
        /// </summary>
        public string Id { get; private set; }

        /// <summary>
        /// Gets the type of the argument object.
        /// </summary>
        public Type Type { get; private set; }

        /// <summary>
        /// Gets the associated expression.
        /// </summary>
        /// <remarks>
        /// For example, script code if required.
        /// </remarks>
        public string Expression { get; private set; }

        /// <summary>
        /// Returns a string representation of this instance.
        /// </summary>
        /// <returns>A string representation of this instance.</returns>
        public override string ToString()
        {
            StringBuilder result = new StringBuilder();
            // Uses the runtime type name, so a derived class reports its own name instead of
            // BPMNArgument.
            result.Append(this.GetType().Name);
            result.Append("[");
            result.Append("Id:").Append(this.Id);
            result.Append(",");
            // Append(object) writes Type.ToString(), the full type name. For example, new
            // BPMNArgument("count", typeof(int)) gives
            // "BPMNArgument[Id:count,Type:System.Int32,Expression:]".
            result.Append("Type:").Append(this.Type);
            result.Append(",");
            // A null value appends nothing, so a missing expression leaves the field empty instead
            // of throwing.
            result.Append("Expression:").Append(this.Expression);
            result.Append("]");
            return result.ToString();
        }
    }
}
