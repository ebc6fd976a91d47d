/// <summary>
/// Holds only the notification kinds, as a nested enum.
/// </summary>
public class NotificationManager
{
    /// <summary>
    /// The notifications, named after the Notifications terms.
    /// </summary>
    public enum Type
    {
        /// <summary>
        /// The members are in alphabetical order, so inserting one shifts the integer value of
        /// every member after it.
        /// </summary>
        ColdOutside,
        ColdShelter,
        FeelsBad,
        IsCold,
        IsDead,
        IsFull,
        LeftEngineBroken,
        LeftEngineFixed,
        NeedFix,
        NeedFood,
        NeedRest,
        NoPower,
        PowerModuleBroken,
        PowerModuleFixed,
        PowerplantBroken,
        RightEngineBroken,
        RightEngineFixed,
        ShipReady,
        StormExpected
    }
}
