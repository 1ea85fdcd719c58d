/// <summary>
/// defines the state a continuous gesture can be in.
/// </summary>
public enum ContinuousGesturePhase
{   
  /// <summary>The gesture is in waiting.</summary>
  None,

  /// <summary>The gesture has just started.</summary>
  Started,

  /// <summary>The gesture is being performed.</summary>
  Updated,

  /// <summary>The gesture is complete.</summary>
  Ended
};
