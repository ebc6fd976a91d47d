// Stand-in for Ultimate Mobile's IOSNativeSettings: the store id the game reads.
public class IOSNativeSettings
{
    public static readonly IOSNativeSettings Instance = new IOSNativeSettings();

    public string AppleId = "0";
}
