/// <summary>
/// Phase, distance unit, recognition state, reset mode and twist method enums for a touch gesture
/// recognizer.
/// </summary>
public enum ContinuousGesturePhase
{
    None = 0,
    Started = 1,
    Updated = 2,
    Ended = 3,
}

public enum DistanceUnit
{
    Pixels = 0,
    Inches = 1,
    Centimeters = 2,
}

public enum FingerHoverPhase
{
    None = 0,
    Enter = 1,
    Exit = 2,
}

public enum FingerMotionPhase
{
    None = 0,
    Started = 1,
    Updated = 2,
    Ended = 3,
}

public enum GestureRecognitionState
{
    Ready = 0,
    Started = 1,
    InProgress = 2,
    Failed = 3,
    Ended = 4,
    /// <summary>
    /// Recognized has the same value as Ended, 4, so the two compare equal and one switch cannot
    /// have a case label for each.
    /// </summary>
    Recognized = 4,
    FailAndRetry = 5,
}

public enum GestureResetMode
{
    Default = 0,
    NextFrame = 1,
    EndOfTouchSequence = 2,
}

public enum TwistMethod
{
    Standard = 0,
    Pivot = 1,
}
