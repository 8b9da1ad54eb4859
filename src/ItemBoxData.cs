/*
 * A treasure box item caught on the line (TargetFishInfo.m_boxData); no box table is read yet.
 */
public class ItemBoxData
{
}
