/*
 * Where a tutorial arrow text (ArrowText.ePosStyle) is placed; nothing in the game sets or reads
 * a value of it.
 */
public enum ATextPosStyle
{
}
