/*
 * Where a tutorial arrow text (ArrowTextStyle) is placed: at a target object, at a world
 * position, or at an offset from the text's own place.
 */
public enum ATextPosStyle
{
    Target = 0,
    WorldPos,
    LocalOffset
}
