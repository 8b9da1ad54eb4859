/*
 * What the aquarium remembers while it is open: the scene it was entered from, to which the
 * back key returns.
 */
public class AquaCurData
{
    public static SCENEType m_eLastType = SCENEType.UI_Main;
}
