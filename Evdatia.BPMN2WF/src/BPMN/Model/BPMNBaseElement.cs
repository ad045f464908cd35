/*
 * Generic base that pairs a schema element of type T with an id. Equality and hashing use only the
 * id, so two wrappers with the same id are equal even when their elements differ.
 */
namespace Evdatia.BPMN2WF.BPMN.Model
{

public abstract class BPMNBaseElement<T>
{


    private T _tNode;
    private string _id;

    protected BPMNBaseElement(T tNode, string id)
    {
        TElement = tNode;
        Id = id;
    }

    public T TElement
    {
        get { return _tNode; }
        protected set { _tNode = value; }
    }

    public string Id
    {
        get { return _id; }
        protected set { _id = value; }
    }

    #region Overrides of Object

    public override bool Equals(object obj)
    {
        // An object that is a different closed generic type, such as
        // BPMNBaseElement<tSequenceFlow> compared with one for tFlowNode, is never equal.
        var that = obj as BPMNBaseElement<T>;
        if (that == null) return false;

        return Id == that.Id;
    }

    public override int GetHashCode()
    {
        // A null id hashes to 0, which matches Equals treating two null ids as equal.
        return Id == null ? 0 : Id.GetHashCode();
    }

    public override string ToString()
    {
        return string.Format("{0}[Id: {1}]", GetType().Name, Id);
    }

    #endregion
}

}
