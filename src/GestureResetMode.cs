/// <summary>
/// defines the behavior a gesture will take if it didn't recognized before the event, i.e. not at the end state.
/// </summary>
public enum GestureResetMode
{
    /// <summary> Resets the gesture at the end of the touch sequence.</summary>
    Default,

    /// <summary> Resets the gesture at the beginning of the next frame update. </summary>
    NextFrame,

    /// <summary> The gesture will not be reset until the end of the touch sequence</summary>
    EndOfTouchSequence,
}
