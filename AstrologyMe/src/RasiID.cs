namespace AstrologyMe
{
    /// <summary>
    /// Number of the rasi that starts from 1 to 12
    /// </summary>
    public enum RasiID
    {
        /// <summary>
        /// The first rasi.
        /// </summary>
        Medam = 1,
        /// <summary>
        /// The second rasi.
        /// </summary>
        Idavam = 2,
        /// <summary>
        /// The third rasi.
        /// </summary>
        Midhunam = 3,
        /// <summary>
        /// The fourth rasi.
        /// </summary>
        Karkkidakam = 4,
        /// <summary>
        /// The fifth rasi.
        /// </summary>
        Chingam = 5,
        /// <summary>
        /// The sixth rasi.
        /// </summary>
        Kanni = 6,
        /// <summary>
        /// The seventh rasi.
        /// </summary>
        Thulam = 7,
        /// <summary>
        /// The eight rasi.
        /// </summary>
        Vrschikam = 8,
        /// <summary>
        /// The ninth rasi.
        /// </summary>
        Dhanu = 9,
        /// <summary>
        /// The tenth rasi.
        /// </summary>
        Makaram = 10,
        /// <summary>
        /// The eleventh rasi.
        /// </summary>
        Kumbham = 11,
        /// <summary>
        /// The twelfth rasi.
        /// </summary>
        Meenam = 12
    }
}
