/*
 * Text direction values: left-to-right or right-to-left.
 */
namespace VelreBex.Upload
{
    public enum LanguageDirection
    {
        LeftToRight,
        RightToLeft
    }
}
