/*
 * A fish book table row (FishBookDataParam.m_data). No code reads its columns, so it has no
 * fields yet.
 */
public class FishBookData
{
}
