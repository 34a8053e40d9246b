namespace AstrologyMe
{
    /// <summary>
    /// Defines the relation ship between planet and rasi.
    /// </summary>
    public enum PlnStrength {
        /// <summary>
        /// If the planets is deep enemital.
        /// </summary>
	    Neecham = 0,
        /// <summary>
        /// If the planet is enemical in nature
        /// </summary>
	    AthiSathru = 2,
        /// <summary>
        /// If the planet in some what enemical in nature
        /// </summary>
	    Satru  = 4,
        /// <summary>
        /// Some enemity, but some times friendly also.
        /// </summary>
	    Sama = 8,
        /// <summary>
        /// If the planet is some what friendly.
        /// </summary>
	    Bandhu = 16,
        /// <summary>
        /// If the planets is deep friendly.
        /// </summary>
	    AthiBhandhu = 24,
        /// <summary>
        /// If the planet is has ownership of the rasi.
        /// </summary>
	    SwaShethram = 32,
	    /// <summary>
	    /// The values rise with strength, so a numeric comparison orders them. They are not bit
	    /// flags: 24 and 48 overlap the bits of other members.
	    /// </summary>
	    MoolaTrikana = 48,
        /// <summary>
        /// If the planet is in uchcam.
        /// </summary>
	    Ucham = 64
    }
}
