/*
 * One option of a rod or reel as the item holds it: the option's key (a RodOptionData row), its
 * own upgrade level (1 when drawn) and its display order. GameData.ParsingRodOption makes them.
 */
public class RodOptionValue
{
    public string key;
    public int upgrade;
    public int order;
}
