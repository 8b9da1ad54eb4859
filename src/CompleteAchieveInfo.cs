/// <summary>
/// Pairs an achievement id with its completion date, both held as strings.
/// </summary>
public struct CompleteAchieveInfo
{
	public string m_strAchieveId;
	public string m_achieveDate;
}
