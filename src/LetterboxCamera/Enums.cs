/*
 * Declares three enums, each with explicit values numbered from zero in order.
 */
namespace LetterboxCamera
{
    public enum Feed
    {
        Meat = 0,
        Fruit = 1,
    }

    public enum UVMappingMode
    {
        STRETCH_MATCH = 0,
        TILING = 1,
    }

    public enum rotAxis
    {
        xAxis = 0,
        yAxis = 1,
        zAxis = 2,
    }
}
