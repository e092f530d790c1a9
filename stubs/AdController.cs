// Ad service stand-in: there is no ad network here, so no ad is ready unless a test says so.
public class AdController : Singleton<AdController>
{
    public bool adReady;

    public bool IsAnyAdReady() => adReady;
}
