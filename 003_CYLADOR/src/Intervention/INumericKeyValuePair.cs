/*
 * Gives sorted-list entries a numeric lookup key and a separate ordering value.
 */
namespace CYLADOR.Intervention
{

    public interface INumericKeyValuePair
    {
        long Key { get; }
        long OrderingValue { get; }
    }
}
