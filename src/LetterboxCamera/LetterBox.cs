/*
 * Groups three enumerations in one namespace; members take implicit values counting up from zero.
 */
namespace LetterboxCamera
{
    public enum Feed
    {
        Meat,
        Fruit
    }

    public enum UVMappingMode
    {
        STRETCH_MATCH,
        TILING
    }

    public enum rotAxis
    {
        xAxis,
        yAxis,
        zAxis
    }
}
