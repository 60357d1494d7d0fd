namespace CYLADOR.Charts
{
    // A SpirolaChart is an interface by which a form can store the current state of a chart on the object.
    public interface SpirolaChart
    {
        /// <summary>
        /// Set only for charts that evaluate a group rather than one participant.
        /// </summary>
        bool IsGroupEvaluationChart { get; }      // TRUE if a group chart
        object ChartStateObject { get; set; }     // Stateless if 'null'
    }
}
