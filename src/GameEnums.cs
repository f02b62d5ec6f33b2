/// <summary>
/// Enums for the game's state machines and loading layer: animal, car and plane behaviour states,
/// camera modes, store build kinds, scene load styles, asset sources and resource folders.
/// </summary>
public enum AnimalState
{
    /// <summary>
    /// These members have no explicit values, so they count up from 0 in declaration order: Eat is
    /// 0 and Jump is 8. Inserting a member renumbers every member after it.
    /// </summary>
    Eat,
    DownFoot,
    Walk,
    Call,
    UpFoot,
    GotoRoom,
    Sleep,
    BackToPos,
    Jump,
}

public enum AssetType
{
    Resource,
    Bundle,
}

public enum CamreaType
{
    normal,
    LimitHight,
}

public enum CarState
{
    Idel,
    Normal,
    LeftMove,
    RightMove,
    DrafCar,
    AutoMove,
    LoseControl,
    Jump,
    GrowSeed,
    LeftBorderState,
    Accelerate,
    NoDrafCar,
}

public enum ExPlaneState
{
    PlaneIdel,
    Uping,
    LowFly,
    MiddleFly,
    HighFly,
    WatchPaste,
    Landing,
    controller,
    Stop,
}

public enum ExportType
{
    GoogleFree,
    GooglePaid,
    AmazonFree,
    AmazonPaid,
    HuaWeiFree,
    HuaWeiPaid,
    ApplePay,
}

public enum LoadType
{
    Default,
    FadeAsync,
    StreamAsync,
    StreamFadeAsync,
    LoadingFadeAsync,
    LoadingStreamFadeAsync,
    LoadingCacheStreamFadeAsync,
    LoadingCacheStreamFadeInAsync,
}

public enum PrefabFrom
{
    Auto,
    Resources,
    Bundle,
}

public enum ResourceRoot
{
    Root,
    JsonRoot,
    PrefabRoot,
    AnimationRoot,
    TextureRoot,
    AudioRoot,
}

public enum TargertType
{
    Car,
    Plane,
}
