namespace AstrologyMe {
    /// <summary>
    /// Struct required to hold the values for yoga identification.
    /// </summary>
    public struct YogaData {
        /// <summary>
        /// ID of the Yoga in the Yoga Tabel.
        /// </summary>
        public string ID;
        /// <summary>
        /// Name of the yoga.
        /// </summary>
        public string Name;
        /// <summary>
        /// Type of the yoga. Included to handle the clearence of results.
        /// </summary>
        public string Type;
        /// <summary>
        /// Planets involved within the Yoga.
        /// </summary>
        public string Condition;
        /// <summary>
        /// Result of the Yoga - States about the influence of yoga on the horoscope.
        /// </summary>
        public string Result;
    }
}
