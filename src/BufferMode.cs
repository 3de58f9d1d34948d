/// <summary>
/// The demosaicing method applied to raw frames; the values are the indexes of the settings
/// page's Bayer filter list.
/// </summary>
public enum BufferMode
{
    E_DBM_NONE = 0,
    E_DBM_2X2 = 1,
    E_DBM_3X3 = 2,
    E_DBM_LCAA = 3,
    E_DBM_LCAAV = 4,
    E_DBM_YUV422 = 5,
    E_DBM_2X2_MONO = 6
}
