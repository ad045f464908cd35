namespace Evdatia.BPMN2WF.Transformation
{
    /// <summary>
    /// The outcome of a conversion; Model holds the workflow designer with the converted workflow.
    /// </summary>
    public interface IBPMN2WFResult
    {
        object Model { get; }
    }
}
