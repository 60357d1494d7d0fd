/*
 * An abstract base for chart elements, each of which reports the chart that contains it.
 */
namespace Base_Lib.Charts
{
public abstract class ChartObject
{
    #region Protected Constructor
    protected ChartObject()
    {
    }
    #endregion

    #region Public abstract functions
    public abstract ChartBase ParentChart
    {
        get;
    }
    #endregion
}
}
