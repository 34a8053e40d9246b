namespace AstrologyMe
{
    /// <summary>
    /// Drawing style of the rasi chart.
    /// </summary>
    public enum RasiCharStyle
    {
        /// <summary>
        /// South indian style.
        /// </summary>
        SouthIndian = 1,
        /// <summary>
        /// North indian style.
        /// </summary>
        NorthIndian = 2
    }
    /// <summary>
    /// Footer shown below the rasi chart.
    /// </summary>
    public enum RasiChartFooter
    {
        /// <summary>
        /// No footer.
        /// </summary>
        NoHed = 0,
        /// <summary>
        /// Standard footer.
        /// </summary>
        SsHed = 1,
        /// <summary>
        /// Custom footer.
        /// </summary>
        CustHed = 2
    }
}
