// Stand-in for the document engine host's API: empty, nothing in src/ calls a member of it.
namespace RalleTro.TTC.DocEngine.Certificate
{
    public interface ISignInfo
    {
    }
}
