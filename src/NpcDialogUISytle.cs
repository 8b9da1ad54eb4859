/*
 * How a custom NPC dialog looks (ViewTiny_Dialog.Show_Custom): its style, how it takes input,
 * where its text sits, which NPC speaks and the black background's alpha.
 */
public class NpcDialogUISytle
{
    public Dialog_Style eType;
    public Dialog_InputType eInputType;
    public Dialog_ContentPlace eDescAlign;
    public Dialog_NpcType eNpcType;
    public float m_fBgAlpha;

    public NpcDialogUISytle(Dialog_Style type, Dialog_InputType inputType, Dialog_ContentPlace descAlign, Dialog_NpcType npcType, float fBgAlpha)
    {
        eType = type;
        eInputType = inputType;
        eDescAlign = descAlign;
        eNpcType = npcType;
        m_fBgAlpha = fBgAlpha;
    }
}
