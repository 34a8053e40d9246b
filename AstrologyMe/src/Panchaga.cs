namespace AstrologyMe
{
    /// <summary>
    /// Host for a structure that contains Panchaga
    /// </summary>
    public struct Panchaga
    {
        /// <summary>
        /// Star 
        /// </summary>
        public int Star;
        /// <summary>
        /// Star Pada
        /// </summary>
        public int StarPada;
        /// <summary>
        /// Thithi
        /// </summary>
        public int Thithi;
        /// <summary>
        /// Karanam
        /// </summary>
        public int Karanam;
        /// <summary>
        /// Nithay Yogam Numberv
        /// </summary>
        public int NithayYoga;
        /// <summary>
        /// Week day
        /// </summary>
        public int Day;
        /// <summary>
        /// Ganam
        /// </summary>
        public int Ganam;
        /// <summary>
        /// Yoni
        /// </summary>
        public int Yoni;

    }   
}
