/// <summary>
/// File version sources, and a pair holding an MD5 string with its file list.
/// </summary>
public enum EFileVersion
{
	Local = 0,
	Packet,
	Web
}

public struct CompareContent
{
	public string m_strMD5;
	public string m_strFileList;
}
