/*
 * Lists two glow modes: Selective as 0 and Fullscreen as 1.
 */
namespace MKGlowSystem
{
    public enum MKGlowType
    {
        Selective = 0,
        Fullscreen = 1,
    }
}
