namespace AstrologyMe
{
    /// <summary>
    /// Enums that indicate the different features of a rasi.
    /// </summary>
    public enum RasiTypeID
    {
        /// <summary>
        /// Feature of Trikona Rasi.
        /// </summary>
        Trikona = 0,
        /// <summary>
        /// Feature of Kendhra Rasi.
        /// </summary>
        Kendhra = 1,
        /// <summary>
        /// Feature of Panapara Rasi.
        /// </summary>
        Panapara = 2,
        /// <summary>
        /// Feature of Apaklama Rasi.
        /// </summary>
        Apaklama = 3,
        /// <summary>
        /// Feature of Chatura Rasi.
        /// </summary>
        Chatura = 4,
        /// <summary>
        /// Feature of Ubhaya Rasi.
        /// </summary>
        Ubhaya = 5,
        /// <summary>
        /// Feature of Apchaya Rasi.
        /// </summary>
        Apchaya = 6,
        /// <summary>
        /// Feature of Oja Ugma Rasi.
        /// </summary>
        OjaUgma = 7,
        /// <summary>
        /// Feature of Charam Rasi.
        /// </summary>
        Charam = 8,
        /// <summary>
        /// Feature of Sthiram Rasi.
        /// </summary>
        Sthiram = 9,
        /// <summary>
        /// Feature of Upachaya Rasi.
        /// </summary>
        Upachaya = 10,
        /// <summary>
        /// Feature of Sheershodaya Rasi.
        /// </summary>
        Sheershodaya = 11,
        /// <summary>
        /// Feature of Prishtodaka Rasi.
        /// </summary>
        Prishtodaya = 12,
        /// <summary>
        /// Feature of Ubhayodhaya Rasi.
        /// </summary>
        Ubhayodhaya = 13,
        /// <summary>
        /// Feature of Rathri Rasi.
        /// </summary>
        Rathri = 14,
        /// <summary>
        /// Feature of Pakal Rasi.
        /// </summary>
        Pakal = 15,
        /// <summary>
        /// Feature of Sthala Rasi.
        /// </summary>
        Sthala = 16,
        /// <summary>
        /// Feature of OorthaMugha Rasi.
        /// </summary>
        OorthaMugha = 17,
        /// <summary>
        /// Feature of AdhoMugha Rasi.
        /// </summary>
        AdhoMugha = 18,
        /// <summary>
        /// Feature of ThryangMugha Rasi.
        /// </summary>
        ThryangMugha = 19,
        /// <summary>
        /// Feature of Hrswa Rasi.
        /// </summary>
        Hrswa = 20,
        /// <summary>
        /// Feature of Dheergha Rasi.
        /// </summary>
        Dheergha = 21,
        /// <summary>
        /// Feature of Sama Rasi.
        /// </summary>
        Sama = 22,
        /// <summary>
        /// Feature of Nara Rasi.
        /// </summary>
        Nara = 23,
        /// <summary>
        /// Feature of Jala Rasi.
        /// </summary>
        Jala = 24,
        /// <summary>
        /// Feature of Jalashraya Rasi.
        /// </summary>
        Jalashraya = 25,
        /// <summary>
        /// Feature of Chatushpadasraya Rasi.
        /// </summary>
        Chatushpadasraya = 26
    };
}
