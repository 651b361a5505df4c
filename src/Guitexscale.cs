public static class Guitexscale
{
    public static float ydashval, zval;

    /// <summary>
    /// Both sides scale with the screen width, so refHeight is not used.
    /// </summary>
    public static void buttoncalculations(float w, float h, float refWidth, float refHeight)
    {
        ydashval = refWidth / w;
        zval = refWidth / h;
    }
}
