/// <summary>
/// Static class holding one compile-time string constant, read by name without instantiation.
/// </summary>
public static class GPGSIds {
    public const string acheivement_welcome = "YOUR_ACHIEVEMENT_ID";

}
