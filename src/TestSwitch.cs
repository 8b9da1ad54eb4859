/*
 * Developer switch for the fish to catch: while the fish picker of TestFishForTopBar is switched
 * on ("TestOpen"), GetFishID gives the fish picked there; otherwise null, and the map draws the
 * fish as usual.
 */
public class TestSwitch
{
    public static TestSwitch Instance
    {
        get { return Singleton<TestSwitch>.Instance; }
    }

    public string GetFishID()
    {
        if (TestFishForTopBar.bEnhanceTestFishId)
        {
            return TestFishForTopBar.GetFishId();
        }

        return null;
    }
}
