namespace AstrologyMe {
    /// <summary>
    /// Structure used to identify the planets for Yoga identification.
    /// </summary>
    public struct YogaPlanet {
        /// <summary>
        /// Id of theplanet from PlanetsID.
        /// </summary>
        public PlanetsID Name; //Planet Name
        /// <summary>
        /// Planet position counted from Aries 0 degree.
        /// </summary>
        public double Position; //Total Planet Position
        /// <summary>
        /// Rasi number of the planet between 1 to 12.
        /// </summary>
        public int RasiNumber; //Rasi Number of the Planet
        /// <summary>
        /// House number of the planet.
        /// </summary>
        public int HouseNo; //House Number from the Planet
        /// <summary>
        /// Planet Strength according to the PlnStrength.
        /// </summary>
        public PlnStrength Strength; //Planet Strength
    }
}
