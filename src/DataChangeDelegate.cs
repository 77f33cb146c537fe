/*
 * Callback signature carrying only the sender of a data change.
 */
namespace AnalyzerInterface
{
    public delegate void DataChangeDelegate(object sender);
}
