/*
 * Two-valued byte enum in the view namespace, with Sem stored as 0 and Com as 1.
 */
namespace Georeferencing.View
{
    public enum Perspectiva : byte
    {
        Sem = 0,
        Com = 1,
    }
}
