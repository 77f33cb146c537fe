/*
 * Callback signature that receives only a DataTickEventArgs, with no sender argument.
 */
namespace AnalyzerInterface
{
    public delegate void DataTickEventHandler(DataTickEventArgs e);
}
